namespace Ralralor.Ma.Ui.Properties
{
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// Shared toolbar and grid images. Each is a blank, transparent 16x16 placeholder made
    /// once per name.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Bitmap> Images = new Dictionary<string, Bitmap>();

        /// <summary>Gets the down arrow image.</summary>
        public static Bitmap arrow_down
        {
            get { return Get("arrow_down"); }
        }

        /// <summary>Gets the up arrow image.</summary>
        public static Bitmap arrow_up
        {
            get { return Get("arrow_up"); }
        }

        /// <summary>Gets the database view image.</summary>
        public static Bitmap databaseView
        {
            get { return Get("databaseView"); }
        }

        /// <summary>Gets the table (grid) image.</summary>
        public static Bitmap grid
        {
            get { return Get("grid"); }
        }

        /// <summary>Gets the link image.</summary>
        public static Bitmap link
        {
            get { return Get("link"); }
        }

        /// <summary>Gets the merged columns image.</summary>
        public static Bitmap merged
        {
            get { return Get("merged"); }
        }

        /// <summary>Gets the merged columns down arrow image.</summary>
        public static Bitmap merged_arrow_down
        {
            get { return Get("merged_arrow_down"); }
        }

        /// <summary>Gets the merged columns up arrow image.</summary>
        public static Bitmap merged_arrow_up
        {
            get { return Get("merged_arrow_up"); }
        }

        /// <summary>Gets the preview (view) image.</summary>
        public static Bitmap view
        {
            get { return Get("view"); }
        }

        private static Bitmap Get(string name)
        {
            lock (Images)
            {
                Bitmap image;
                if (!Images.TryGetValue(name, out image))
                {
                    // A new 32bpp ARGB bitmap starts fully transparent.
                    image = new Bitmap(16, 16);
                    Images.Add(name, image);
                }

                return image;
            }
        }
    }
}
