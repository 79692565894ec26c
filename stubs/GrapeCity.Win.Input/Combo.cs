// Stand-in for GrapeCity InputMan's Combo (GrapeCity.Win.Input), which can't be had here: a ComboBox with the members
// that 008's SelriniaComboBox and 001's dialogs call, written from those callers. Its list holds ComboItems; Value is
// its text. With a MaskFormat (001's product-key box) typing fills the mask's places one by one, and unfilled places
// show PromptChar, so an incomplete key shows the prompt where a character is missing.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace GrapeCity.Win.Input
{
    /// <summary>A combo box.</summary>
    public class Combo : ComboBox, ISupportInitialize
    {
        private bool _modified;
        private bool _settingText;
        private MaskFormat _format;
        private MaskedTextProvider _mask;
        private char _promptChar = '_';

        public Combo()
        {
            Spin = new Spin();
        }

        /// <summary>Kept only: the list box draws its own border.</summary>
        public BorderStyle BorderStyle { get; set; }

        public bool DropDownShadow { get; set; }

        public HighlightText HighlightText { get; set; }

        public AlignHorizontal TextHAlign { get; set; }

        public AlignVertical TextVAlign { get; set; }

        public new DropDown DropDown { get; set; }

        public Spin Spin { get; set; }

        /// <summary>Typing is refused while set.</summary>
        public bool ReadOnly { get; set; }

        /// <summary>The background while disabled (Color.Empty: the usual one).</summary>
        public Color DisabledBackColor { get; set; }

        /// <summary>The text colour while disabled (Color.Empty: the usual one).</summary>
        public Color DisabledForeColor { get; set; }

        public override Color BackColor
        {
            get { return Enabled || DisabledBackColor.IsEmpty ? base.BackColor : DisabledBackColor; }
            set { base.BackColor = value; }
        }

        public override Color ForeColor
        {
            get { return Enabled || DisabledForeColor.IsEmpty ? base.ForeColor : DisabledForeColor; }
            set { base.ForeColor = value; }
        }

        /// <summary>The input mask (null: free text).</summary>
        public new MaskFormat Format
        {
            get { return _format; }
            set
            {
                _format = value;
                _mask = value == null ? null : new MaskedTextProvider(ToMask(value.Pattern));
                Text = base.Text;
            }
        }

        /// <summary>What unfilled places of the mask show.</summary>
        public char PromptChar
        {
            get { return _promptChar; }
            set
            {
                _promptChar = value;
                if (_mask != null) ShowMask();
            }
        }

        /// <summary>The text; with a mask, empty while no place is filled.</summary>
        public string Value
        {
            get { return _mask != null && _mask.AssignedEditPositionCount == 0 ? string.Empty : Text; }
            set { Text = value; }
        }

        public new ComboItem SelectedItem
        {
            get { return (ComboItem)base.SelectedItem; }
            set { base.SelectedItem = value; }
        }

        /// <summary>The selected item's value; setting it selects the first item with an equal value.</summary>
        public new object SelectedValue
        {
            get { return SelectedItem == null ? null : SelectedItem.Value; }
            set
            {
                foreach (ComboItem item in Items)
                {
                    if (Equals(item.Value, value))
                    {
                        SelectedItem = item;
                        return;
                    }
                }
            }
        }

        /// <summary>Set by the user's typing and by every change of the selection; code sets it back.</summary>
        public bool Modified
        {
            get { return _modified; }
            set
            {
                if (_modified == value) return;
                _modified = value;
                OnModifiedChanged(EventArgs.Empty);
            }
        }

        /// <summary>Set by code it leaves Modified alone; with a mask it fills the mask from the start (literals in it are skipped).</summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                if (_mask == null)
                {
                    _settingText = true;
                    base.Text = value;
                    _settingText = false;
                }
                else
                {
                    _mask.Clear();
                    _mask.Set(value ?? string.Empty);
                    ShowMask();
                }
            }
        }

        public event EventHandler DropDownClose;

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }

        protected virtual void OnModifiedChanged(EventArgs e)
        {
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!_settingText) Modified = true;
            base.OnTextChanged(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            Modified = true;
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            if (DropDownClose != null) DropDownClose(this, e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back) && (ReadOnly || _mask != null))
            {
                if (!ReadOnly) EditMask(e.KeyCode == Keys.Back ? '\b' : '\0');
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled && (ReadOnly || _mask != null))
            {
                if (!ReadOnly && !char.IsControl(e.KeyChar)) EditMask(e.KeyChar);
                e.Handled = true;
            }
        }

        /// <summary>Shows the mask: filled places and literals as they are, unfilled places as PromptChar.</summary>
        private void ShowMask()
        {
            var text = new StringBuilder(_mask.Length);
            for (int i = 0; i < _mask.Length; i++) text.Append(_mask.IsAvailablePosition(i) ? _promptChar : _mask[i]);
            _settingText = true;
            base.Text = text.ToString();
            _settingText = false;
        }

        /// <summary>
        /// A key at the caret, as a masked text box takes it: a selection is removed first; Backspace removes the place
        /// before the caret, Delete ('\0') the one at it, the places after moving up; a character fills the next place.
        /// </summary>
        private void EditMask(char key)
        {
            int start = SelectionStart;
            int end = start + SelectionLength - 1;
            if (end < start && (key == '\b' || key == '\0'))
            {
                start = end = _mask.FindEditPositionFrom(key == '\b' ? start - 1 : start, key == '\0');
                if (start < 0) return;
            }
            if (end >= start) _mask.RemoveAt(start, Math.Min(end, _mask.Length - 1));
            int caret = start;
            if (key != '\b' && key != '\0')
            {
                int at = _mask.FindEditPositionFrom(start, true);
                if (at >= 0 && _mask.Replace(key, at))
                {
                    int next = _mask.FindEditPositionFrom(at + 1, true);
                    caret = next < 0 ? _mask.Length : next;
                }
            }
            ShowMask();
            SelectionStart = caret;
            Modified = true;
        }

        /// <summary>The mask in MaskedTextProvider's terms: \W (any \ class) is 'a', {n} repeats it, other characters are literals.</summary>
        private static string ToMask(string pattern)
        {
            var mask = new StringBuilder();
            for (int i = 0; i < pattern.Length; i++)
            {
                if (pattern[i] != '\\' || i + 1 == pattern.Length)
                {
                    mask.Append('\\').Append(pattern[i]);
                    continue;
                }
                i++;
                int count = 1;
                if (i + 1 < pattern.Length && pattern[i + 1] == '{')
                {
                    int close = pattern.IndexOf('}', i);
                    count = int.Parse(pattern.Substring(i + 2, close - i - 2));
                    i = close;
                }
                mask.Append('a', count);
            }
            return mask.ToString();
        }
    }
}
