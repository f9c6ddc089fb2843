namespace org.ralralor.ma.gui.userControls.userManagement
{
    /// <summary>
    /// A combo box item: the name shown and its value.
    /// </summary>
    public class NameValue
    {
        public string Name { get; set; }

        public int Value { get; set; }
    }
}
