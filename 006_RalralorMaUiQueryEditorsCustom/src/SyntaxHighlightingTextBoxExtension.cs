namespace Ralralor.Ma.Ui.QueryEditors.Custom
{
    using System.Drawing;

    using UrielGuy.SyntaxHighlightingTextBox;

    /// <summary>
    /// Sets up a <see cref="SyntaxHighlightingTextBox"/> as a SQL editor.
    /// </summary>
    internal static class SyntaxHighlightingTextBoxExtension
    {
        private static readonly string[] Keywords =
            {
                "all", "and", "as", "asc", "between", "by", "case", "cross", "desc", "distinct", "else", "end", "exists", "from", "full",
                "group", "having", "in", "inner", "is", "join", "left", "like", "not", "null", "on", "or", "order", "outer", "right",
                "select", "then", "union", "when", "where"
            };

        /// <summary>
        /// Colours the SQL keywords (any case) and splits words at the SQL operators and punctuation.
        /// </summary>
        public static void InitializeForSQL(this SyntaxHighlightingTextBox textBox)
        {
            textBox.CaseSensitive = false;
            foreach (var keyword in Keywords)
            {
                textBox.HighlightDescriptors.Add(new HighlightDescriptor(keyword, Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            }

            textBox.Seperators.AddRange("(),;.=<>+-*/%'".ToCharArray());
        }
    }
}
