// Stand-in for GrapeCity InputMan's Date (GrapeCity.Win.Input), which can't be had here: a date box with the members
// that 008's SelriniaDateBox and 001's dialogs call, written from those callers. Value and Text stay together: the
// value, held within MinDate and MaxDate, shows in Format while focused and in DisplayFormat otherwise (a .NET pattern
// such as yyyy/MM/dd or yyyy年MM月dd日, ja-JP), and text set or typed is read back into it. Up and Down spin the field
// at the caret, Alt+Down or F4 opens the drop-down calendar.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace GrapeCity.Win.Input
{
    /// <summary>A date box; no value is null.</summary>
    public class Date : Edit
    {
        private static readonly CultureInfo Japanese = new CultureInfo("ja-JP", false);
        private DateTimeEx _value;
        private DateTimeEx _minDate = new DateTimeEx(DateTime.MinValue);
        private DateTimeEx _maxDate = new DateTimeEx(DateTime.MaxValue);
        private DateDisplayFormat _displayFormat = new DateDisplayFormat("yyyy/MM/dd", "", "");
        private DateFormat _format = new DateFormat("yyyy/MM/dd", "", "");
        private HighlightText _highlightText;

        public Date()
        {
            DefaultValue = new DateTimeEx(DateTime.MinValue);
            UseDefaultValue = true;
            DropDownCalendar = new DropDownCalendar(this);
        }

        /// <summary>Gives the fields that the format doesn't show (the time of day) when UseDefaultValue is set.</summary>
        public DateTimeEx DefaultValue { get; set; }

        public bool UseDefaultValue { get; set; }

        public DateDisplayFormat DisplayFormat
        {
            get { return _displayFormat; }
            set { _displayFormat = value; ShowValue(); }
        }

        /// <summary>The edit format.</summary>
        public DateFormat Format
        {
            get { return _format; }
            set { _format = value; ShowValue(); }
        }

        public new HighlightText HighlightText
        {
            get { return _highlightText; }
            set { _highlightText = value; base.HighlightText = value == HighlightText.All; }
        }

        public DateTimeEx MaxDate
        {
            get { return _maxDate; }
            set { _maxDate = value; Value = _value; }
        }

        public DateTimeEx MinDate
        {
            get { return _minDate; }
            set { _minDate = value; Value = _value; }
        }

        /// <summary>The value, brought within MinDate and MaxDate.</summary>
        public DateTimeEx Value
        {
            get { return _value; }
            set
            {
                _value = value == null ? null : Limit((DateTime)value);
                ShowValue();
            }
        }

        /// <summary>The value as the number yyyyMMddHHmmss; 0 is no value.</summary>
        public long Number
        {
            get { return _value == null ? 0 : long.Parse(((DateTime)_value).ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)); }
            set { Value = value == 0 ? null : new DateTimeEx(DateTime.ParseExact(value.ToString(), "yyyyMMddHHmmss", CultureInfo.InvariantCulture)); }
        }

        /// <summary>Setting it sets the value: blank or the format's text for no value is null; text that is no date leaves the value as it was.</summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                ReadText(value);
                ShowValue();
            }
        }

        /// <summary>Up and Down change the field at the caret.</summary>
        public SpinIncrementMode SpinIncrementMode { get; set; }

        public DropDownCalendar DropDownCalendar { get; private set; }

        /// <summary>Spins the year (the one position there is) up, as the Up key does on it.</summary>
        public void DoSpinUp(DateCursorPosition position)
        {
            SpinField('y', 1);
            OnSpinUp(EventArgs.Empty);
        }

        /// <summary>Spins the year down, as the Down key does on it.</summary>
        public void DoSpinDown(DateCursorPosition position)
        {
            SpinField('y', -1);
            OnSpinDown(EventArgs.Empty);
        }

        /// <summary>Called after a spin up has changed the value.</summary>
        protected virtual void OnSpinUp(EventArgs e)
        {
        }

        /// <summary>Called after a spin down has changed the value.</summary>
        protected virtual void OnSpinDown(EventArgs e)
        {
        }

        /// <summary>Called when the calendar closes, after a picked date has become the value.</summary>
        protected virtual void OnDropDownClose(DropDownCloseEventArgs e)
        {
        }

        protected override string FormatValue(bool editing)
        {
            DateFormat format = editing ? _format : _displayFormat;
            return _value == null ? format.NullText : ((DateTime)_value).ToString(format.Pattern, Japanese);
        }

        protected override void ReadText(string text)
        {
            DateTime date;
            if (string.IsNullOrWhiteSpace(text) || text == _displayFormat.NullText || text == _format.NullText) _value = null;
            else if (DateTime.TryParseExact(text, _format.Pattern, Japanese, DateTimeStyles.None, out date)
                || DateTime.TryParseExact(text, _displayFormat.Pattern, Japanese, DateTimeStyles.None, out date)) _value = Limit(WithDefault(date));
        }

        private DateTimeEx Limit(DateTime date)
        {
            return new DateTimeEx(new DateTime(Math.Min(Math.Max(date.Ticks, ((DateTime)_minDate).Ticks), ((DateTime)_maxDate).Ticks)));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!ReadOnly && (e.KeyData == Keys.F4 || e.KeyData == (Keys.Alt | Keys.Down)))
            {
                DropDownCalendar.Show();
                e.Handled = true;
            }
            else if (!ReadOnly && (e.KeyData == Keys.Up || e.KeyData == Keys.Down))
            {
                string pattern = Focused ? _format.Pattern : _displayFormat.Pattern;
                int at = Math.Min(SelectionStart, pattern.Length - 1);
                while (at > 0 && "yMd".IndexOf(pattern[at]) < 0) at--;
                SpinField(pattern[at], e.KeyData == Keys.Up ? 1 : -1);
                if (e.KeyData == Keys.Up) OnSpinUp(EventArgs.Empty); else OnSpinDown(EventArgs.Empty);
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        /// <summary>Takes the time of day from DefaultValue where the formats show none.</summary>
        private DateTime WithDefault(DateTime date)
        {
            if (!UseDefaultValue || DefaultValue == null || (_format.Pattern + _displayFormat.Pattern).IndexOfAny("Hhms".ToCharArray()) >= 0) return date;
            return date.Date + ((DateTime)DefaultValue).TimeOfDay;
        }

        /// <summary>Adds years ('y'), months ('M') or days to the value (today when there is none); the caret stays.</summary>
        private void SpinField(char field, int step)
        {
            DateTime date = _value == null ? WithDefault(DateTime.Today) : (DateTime)_value;
            int caret = SelectionStart;
            try
            {
                Value = new DateTimeEx(field == 'y' ? date.AddYears(step) : field == 'M' ? date.AddMonths(step) : date.AddDays(step));
            }
            catch (ArgumentOutOfRangeException)
            {
                // Past DateTime's own range: the value stays.
            }
            SelectionStart = caret;
            Modified = true;
        }

        /// <summary>Called by the calendar when it closes: a picked date becomes the value and marks the box modified.</summary>
        internal void CloseDropDown(DateTime? picked)
        {
            DateTimeEx before = _value;
            if (picked.HasValue) Value = new DateTimeEx(WithDefault(picked.Value));
            OnDropDownClose(new DropDownCloseEventArgs(before, !picked.HasValue));
            if (picked.HasValue) Modified = true;
        }
    }

    /// <summary>Date's drop-down calendar: a MonthCalendar in a ToolStripDropDown below the box.</summary>
    public class DropDownCalendar
    {
        private readonly Date _owner;
        private readonly MonthCalendar _calendar = new MonthCalendar { MaxSelectionCount = 1 };
        private readonly ToolStripDropDown _dropDown = new ToolStripDropDown { Padding = Padding.Empty };
        private DateTime? _picked;

        internal DropDownCalendar(Date owner)
        {
            _owner = owner;
            _dropDown.Items.Add(new ToolStripControlHost(_calendar) { Margin = Padding.Empty, Padding = Padding.Empty });
            _calendar.DateSelected += (sender, e) => { _picked = e.Start; _dropDown.Close(); };
            _dropDown.Closed += (sender, e) => _owner.CloseDropDown(_picked);
        }

        /// <summary>The month shown first.</summary>
        public DateTimeEx FocusDate
        {
            set { _calendar.SetDate((DateTime)value); }
        }

        public DateTimeEx SelectedDate
        {
            set { _calendar.SelectionStart = (DateTime)value; }
        }

        public Size Size
        {
            set { _calendar.Size = value; }
        }

        /// <summary>Opens on the box's value; a date clicked closes it with that date, Escape or a click elsewhere without one.</summary>
        internal void Show()
        {
            if (_owner.Value != null) _calendar.SetDate((DateTime)_owner.Value);
            _picked = null;
            _dropDown.Show(_owner, 0, _owner.Height);
        }
    }
}
