using System;
using System.Collections.Generic;
using System.Text;

namespace org.ralralor.ma.helpers
{
    /// <summary>
    /// The VersionEntity; this entity is used for comparing versions.
    /// </summary>
    public class VersionEntity : IComparable<VersionEntity>
    {
        #region Fields

        /// <summary>
        /// One entry per dotted part, in order. "1.10.2" gives [1, 10, 2].
        /// </summary>
        private readonly List<int> _versionList = new List<int>();

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="VersionEntity"/> class.
        ///  </summary>
        /// <param name="versionString">
        /// The version string.
        /// </param>
        public VersionEntity(string versionString)
        {
            SetVersion(versionString);
        }

        #region Public Properties

        /// <summary>
        /// Gets Version.
        /// </summary>
        public List<int> Version
        {
            get
            {
                // This returns the internal list itself, so a caller that changes it changes later
                // comparisons.
                return _versionList;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The compare.
        /// </summary>
        /// <param name="x">
        /// The x.
        /// </param>
        /// <param name="y">
        /// The y.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public static int Compare(VersionEntity x, VersionEntity y)
        {
            // Two nulls compare equal. A null sorts before any instance.
            if (ReferenceEquals(x, y))
            {
                return 0;
            }

            if (ReferenceEquals(x, null))
            {
                return -1;
            }

            if (ReferenceEquals(y, null))
            {
                return 1;
            }

            int result;
            // Parts are compared as numbers, up to the shorter length. "1.10" is greater than
            // "1.9" because 10 - 9 = 1.
            int length = Math.Min(x.Version.Count, y.Version.Count);

            int i = 0;
            while (i < length && x.Version[i] == y.Version[i])
            {
                i++;
            }

            if (i < length)
            {
                // The result is a difference, not -1/0/1, so callers must test only its sign.
                result = x.Version[i] - y.Version[i];
            }
            else
            {
                // When one list is a prefix of the other, the longer one is greater. "1.2" is less
                // than "1.2.0".
                result = x.Version.Count - y.Version.Count;
            }

            return result;
        }

        /// <summary>
        /// The ==.
        /// </summary>
        /// <param name="left">
        /// The left.
        /// </param>
        /// <param name="right">
        /// The right.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool operator ==(VersionEntity left, VersionEntity right)
        {
            return Compare(left, right) == 0;
        }

        /// <summary>
        /// The >.
        /// </summary>
        /// <param name="left">
        /// The left.
        /// </param>
        /// <param name="right">
        /// The right.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool operator >(VersionEntity left, VersionEntity right)
        {
            return Compare(left, right) > 0;
        }

        /// <summary>
        /// The >=.
        /// </summary>
        /// <param name="left">
        /// The left.
        /// </param>
        /// <param name="right">
        /// The right.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool operator >=(VersionEntity left, VersionEntity right)
        {
            return Compare(left, right) >= 0;
        }

        /// <summary>
        /// The !=.
        /// </summary>
        /// <param name="left">
        /// The left.
        /// </param>
        /// <param name="right">
        /// The right.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool operator !=(VersionEntity left, VersionEntity right)
        {
            return !(left == right);
        }

        /// <summary>
        /// The &lt;.
        /// </summary>
        /// <param name="left">
        /// The left.
        /// </param>
        /// <param name="right">
        /// The right.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool operator <(VersionEntity left, VersionEntity right)
        {
            // The less-than operators swap their operands and reuse the greater-than operators, so
            // every comparison goes through Compare.
            return right > left;
        }

        /// <summary>
        /// The &lt;=.
        /// </summary>
        /// <param name="left">
        /// The left.
        /// </param>
        /// <param name="right">
        /// The right.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool operator <=(VersionEntity left, VersionEntity right)
        {
            return right >= left;
        }

        /// <summary>
        /// The compare to.
        /// </summary>
        /// <param name="y">
        /// The y.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int CompareTo(VersionEntity y)
        {
            return Compare(this, y);
        }

        /// <summary>
        /// The equals.
        /// </summary>
        /// <param name="obj">
        /// The obj.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj != null)
            {
                VersionEntity objAsVersion = obj as VersionEntity;
                // Equality means equal parts, not the same instance. Objects of other types are
                // never equal.
                return objAsVersion != null && CompareTo(objAsVersion) == 0;
            }

            return false;
        }

        /// <summary>
        /// The get hash code.
        /// </summary>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public override int GetHashCode()
        {
            int hash = 17;
            foreach (int part in _versionList)
            {
                hash = unchecked(hash * 31 + part);
            }

            return hash;
        }

        /// <summary>
        /// The to string.
        /// </summary>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public override string ToString()
        {
            StringBuilder retBuilder = new StringBuilder();

            for (int i = 0; i < _versionList.Count; i++)
            {
                retBuilder.AppendFormat("{0}.", _versionList[i]);
            }

            if (retBuilder.Length > 0)
            {
                // Drops the trailing dot. An empty list gives an empty string.
                retBuilder.Length--;
            }

            return retBuilder.ToString();
        }

        #endregion

        #region Methods

        private void SetVersion(string value)
        {
            // An empty string leaves the list empty. A null string throws on Length.
            if (value.Length > 0)
            {
                string[] value_ss = value.Split('.');
                int num;

                // Parsing stops at the first part that is not an int. "1.2a.3" gives [1], which
                // then compares equal to "1".
                for (int i = 0; i < value_ss.Length && int.TryParse(value_ss[i], out num); i++)
                {
                    _versionList.Add(num);
                }
            }
        }

        #endregion
    }
}
