// Stand-in for the UrielGuy SyntaxHighlightingTextBox control: only the members this program calls.
namespace UrielGuy.SyntaxHighlightingTextBox
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// A RichTextBox that colours the words named by <see cref="HighlightDescriptors"/> whenever
    /// its text changes. Words are split at white space and at <see cref="Seperators"/>. Ctrl+Z
    /// and Ctrl+Y undo and redo whole text changes.
    /// </summary>
    public class SyntaxHighlightingTextBox : RichTextBox
    {
        private readonly List<string> _undo = new List<string>();

        private readonly List<string> _redo = new List<string>();

        private string _lastText = string.Empty;

        private bool _highlighting;

        private bool _restoring;

        public bool CaseSensitive { get; set; }

        /// <summary>Kept for the designer code; this stand-in shows no auto-complete list.</summary>
        public bool FilterAutoComplete { get; set; }

        public int MaxUndoRedoSteps { get; set; } = 50;

        public List<HighlightDescriptor> HighlightDescriptors { get; } = new List<HighlightDescriptor>();

        public List<char> Seperators { get; } = new List<char>();

        /// <summary>Colours the whole text again; the selection is kept.</summary>
        public void HighlightText()
        {
            if (this._highlighting)
            {
                return;
            }

            this._highlighting = true;
            int selectionStart = this.SelectionStart;
            int selectionLength = this.SelectionLength;
            string text = this.Text;
            StringComparison comparison = this.CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            this.SelectAll();
            this.SelectionColor = this.ForeColor;
            this.SelectionFont = this.Font;
            int end;
            for (int start = 0; start < text.Length; start = end + 1)
            {
                end = start;
                while (end < text.Length && !char.IsWhiteSpace(text[end]) && !this.Seperators.Contains(text[end]))
                {
                    end++;
                }

                string word = text.Substring(start, end - start);
                HighlightDescriptor descriptor = word.Length == 0 ? null : this.HighlightDescriptors.Find(d => string.Equals(d.Token, word, comparison));
                if (descriptor != null)
                {
                    this.Select(start, word.Length);
                    this.SelectionColor = descriptor.Color;
                    if (descriptor.Font != null)
                    {
                        this.SelectionFont = descriptor.Font;
                    }
                }
            }

            this.Select(selectionStart, selectionLength);
            this._highlighting = false;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (this._highlighting)
            {
                return;
            }

            string text = this.Text;
            if (text != this._lastText)
            {
                if (!this._restoring)
                {
                    this.Push(this._undo, this._lastText);
                    this._redo.Clear();
                }

                this._lastText = text;
            }

            this.HighlightText();
            base.OnTextChanged(e);
        }

        /// <summary>
        /// Mono gives a clicked control the keyboard only while its form is active, and after a dialog
        /// no form is active until one is clicked elsewhere (without a window manager): a click here
        /// takes the keyboard, so that the keys do not go to the control that had it before.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!this.Focused)
            {
                this.Focus();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Control && (e.KeyCode == Keys.Z || e.KeyCode == Keys.Y))
            {
                List<string> from = e.KeyCode == Keys.Z ? this._undo : this._redo;
                if (from.Count > 0)
                {
                    this.Push(e.KeyCode == Keys.Z ? this._redo : this._undo, this.Text);
                    string text = from[from.Count - 1];
                    from.RemoveAt(from.Count - 1);
                    this._restoring = true;
                    this.Text = text;
                    this.SelectionStart = text.Length;
                    this._restoring = false;
                }

                e.Handled = e.SuppressKeyPress = true;
            }

            base.OnKeyDown(e);
        }

        private void Push(List<string> steps, string text)
        {
            steps.Add(text);
            if (steps.Count > this.MaxUndoRedoSteps)
            {
                steps.RemoveAt(0);
            }
        }
    }
}
