namespace org.ralralor.ma.gui.userControls.mappingSet.util
{
    /// <summary>
    /// An item of a list box: a system id and the text shown.
    /// </summary>
    public class ListItemVO
    {
        public long Id { get; set; }

        public string Text { get; set; }

        public override string ToString()
        {
            return this.Text;
        }
    }
}
