// Stand-in for the UrielGuy SyntaxHighlightingTextBox highlight rules: only the members this program calls.
namespace UrielGuy.SyntaxHighlightingTextBox
{
    using System.Drawing;

    /// <summary>What a descriptor colours.</summary>
    public enum DescriptorType
    {
        /// <summary>The token alone.</summary>
        Word
    }

    /// <summary>How a word matches a descriptor's token.</summary>
    public enum DescriptorRecognition
    {
        /// <summary>The whole word equals the token.</summary>
        WholeWord
    }

    /// <summary>A word to colour, with its colour and, if not null, its font.</summary>
    public class HighlightDescriptor
    {
        public readonly string Token;

        public readonly Color Color;

        public readonly Font Font;

        public HighlightDescriptor(string token, Color color, Font font, DescriptorType descriptorType, DescriptorRecognition descriptorRecognition, bool useForAutoComplete)
        {
            this.Token = token;
            this.Color = color;
            this.Font = font;
        }
    }
}
