// Stand-in for GrapeCity InputMan's Edit (GrapeCity.Win.Input), which can't be had here: a TextBox with the members
// that 008's SelriniaTextBox and 001's dialogs call, written from those callers. It is also the base of Number and Date,
// which keep a value and show it through their formats (FormatValue, ReadText).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GrapeCity.Win.Input
{
    /// <summary>A text box.</summary>
    public class Edit : TextBox, ISupportInitialize
    {
        private AlignHorizontal _textHAlign;
        private bool _editing;
        private bool _showing;

        public bool CountWrappedLine { get; set; }

        public bool DropDownShadow { get; set; }

        /// <summary>Whether the whole text is selected when the control gets focus.</summary>
        public bool HighlightText { get; set; }

        public AlignHorizontal TextHAlign
        {
            get { return _textHAlign; }
            set
            {
                _textHAlign = value;
                TextAlign = value == AlignHorizontal.Right ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            }
        }

        public AlignVertical TextVAlign { get; set; }

        public WrapMode WrapMode { get; set; }

        /// <summary>The stand-in has no drop-down list of its own.</summary>
        public bool DroppedDown
        {
            get { return false; }
        }

        public bool ExitOnLastChar { get; set; }

        public DropDown DropDown { get; set; }

        public Spin Spin { get; set; } = new Spin();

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

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }

        /// <summary>The value as text in the edit format (editing) or the display format; null where there is no value to show.</summary>
        protected virtual string FormatValue(bool editing)
        {
            return null;
        }

        /// <summary>Reads a text (typed or set) into the value; text that is no value leaves it as it was.</summary>
        protected virtual void ReadText(string text)
        {
        }

        /// <summary>Shows the value in the format that fits the focus; the user's Modified flag stays as it is.</summary>
        protected void ShowValue()
        {
            string text = FormatValue(_editing);
            if (text == null || text == base.Text) return;
            bool modified = Modified;
            _showing = true;
            base.Text = text;
            _showing = false;
            Modified = modified;
        }

        /// <summary>What the user types becomes the value at once.</summary>
        protected override void OnTextChanged(EventArgs e)
        {
            if (!_showing) ReadText(base.Text);
            base.OnTextChanged(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            _editing = true;
            ShowValue();
            if (HighlightText) SelectAll();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            _editing = false;
            ShowValue();
            base.OnLostFocus(e);
        }
    }
}
