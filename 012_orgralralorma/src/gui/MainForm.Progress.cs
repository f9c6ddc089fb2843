namespace org.ralralor.ma.gui
{
    public partial class MainForm
    {
        /// <summary>
        /// Shows the marquee progress bar, as StartProgressBar(statusMessage, 0) does.
        /// </summary>
        public void StartProgressBar(string statusMessage)
        {
            this.StartProgressBar(statusMessage, 0);
        }

        /// <summary>
        /// Shows the marquee progress bar and repaints while it runs.
        /// </summary>
        public void StartProgressBarWithRefresh(string statusMessage)
        {
            this.StartProgressBarWithRefresh(statusMessage, 0);
        }
    }
}
