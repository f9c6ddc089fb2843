namespace Ralralor.Ma.Ui
{
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Base form of the program's windows: shows the icon of the running executable.
    /// </summary>
    public class BaseFormWithIcon : Form
    {
        /// <summary>
        /// The icon of the entry executable, read once; null when there is no entry assembly.
        /// </summary>
        private static readonly Icon AppIcon = GetAppIcon();

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseFormWithIcon"/> class.
        /// </summary>
        public BaseFormWithIcon()
        {
            if (AppIcon != null)
            {
                this.Icon = AppIcon;
            }
        }

        private static Icon GetAppIcon()
        {
            var entry = Assembly.GetEntryAssembly();
            return entry == null ? null : Icon.ExtractAssociatedIcon(entry.Location);
        }
    }
}
