namespace Ralralor.Ma.Ui.Controls
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// A list view that reports when a vertical scroll starts and ends.
    /// </summary>
    public class ScrollEventListView : ListView
    {
        /// <summary>
        /// The WM_VSCROLL window message.
        /// </summary>
        private const int WmVScroll = 0x0115;

        /// <summary>
        /// The SB_ENDSCROLL scroll bar command, in the low word of WM_VSCROLL's WParam.
        /// </summary>
        private const int SbEndScroll = 8;

        private bool _scrolling;

        /// <summary>
        /// Occurs on the first vertical scroll message of a scroll.
        /// </summary>
        public event EventHandler StartVerticalScroll;

        /// <summary>
        /// Occurs when a vertical scroll ends.
        /// </summary>
        public event EventHandler EndVerticalScroll;

        /// <summary>
        /// Paints through an off-screen buffer, which stops flicker while items change.
        /// </summary>
        public void EnableDoubleBuffering()
        {
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        /// <summary>
        /// Watches WM_VSCROLL, which both Windows and Mono's scroll bars send to the list.
        /// </summary>
        /// <param name="m">The message.</param>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg != WmVScroll)
            {
                return;
            }

            if ((m.WParam.ToInt64() & 0xFFFF) == SbEndScroll)
            {
                this._scrolling = false;
                var handler = this.EndVerticalScroll;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
            else if (!this._scrolling)
            {
                this._scrolling = true;
                var handler = this.StartVerticalScroll;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }
    }
}
