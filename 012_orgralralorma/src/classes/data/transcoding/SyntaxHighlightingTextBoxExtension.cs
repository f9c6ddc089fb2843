using System.Drawing;
using UrielGuy.SyntaxHighlightingTextBox;

namespace org.ralralor.ma.classes.data.transcoding
{
    /// <summary>
    /// Sets up a <see cref="SyntaxHighlightingTextBox"/> as a JScript editor.
    /// </summary>
    public static class SyntaxHighlightingTextBoxExtension
    {
        private static readonly string[] _keywords =
            {
                "break", "case", "catch", "class", "const", "continue", "debugger", "default", "delete", "do", "else", "false",
                "finally", "for", "function", "if", "in", "instanceof", "new", "null", "return", "switch", "this", "throw",
                "true", "try", "typeof", "undefined", "var", "void", "while", "with"
            };

        /// <summary>
        /// Colours the JScript keywords (case-sensitive) and splits words at the JScript operators
        /// and punctuation.
        /// </summary>
        public static void InitializeForJScript(this SyntaxHighlightingTextBox textBox)
        {
            textBox.CaseSensitive = true;
            foreach (var keyword in _keywords)
            {
                textBox.HighlightDescriptors.Add(new HighlightDescriptor(keyword, Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            }

            textBox.Seperators.AddRange("(){}[];,.+-*/%=<>!&|^~?:\"'".ToCharArray());
        }
    }
}
