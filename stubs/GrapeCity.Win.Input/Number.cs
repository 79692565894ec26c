// Stand-in for GrapeCity InputMan's Number (GrapeCity.Win.Input), which can't be had here: a number box with the
// members that 008's SelriniaNumberBox and 001's dialogs call, written from those callers. Value and Text stay
// together: the value, held within MinValue and MaxValue, shows in Format while focused and in DisplayFormat otherwise,
// and text set or typed is read back into it.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace GrapeCity.Win.Input
{
    /// <summary>A number box; no value is null.</summary>
    public class Number : Edit
    {
        private decimal? _value;
        private decimal _minValue = decimal.MinValue;
        private decimal _maxValue = decimal.MaxValue;
        private NumberDisplayFormat _displayFormat = new NumberDisplayFormat("0", "", "", "-", "", "", "");
        private NumberFormat _format = new NumberFormat("0", "", "", "-", "", "", "");

        /// <summary>When the value is cleared by a key (SelriniaNumberBox does the clearing).</summary>
        public ClearAction ClearAction { get; set; }

        public NumberDisplayFormat DisplayFormat
        {
            get { return _displayFormat; }
            set { _displayFormat = value; ShowValue(); }
        }

        /// <summary>The edit format.</summary>
        public NumberFormat Format
        {
            get { return _format; }
            set { _format = value; ShowValue(); }
        }

        public decimal MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; Value = _value; }
        }

        public decimal MinValue
        {
            get { return _minValue; }
            set { _minValue = value; Value = _value; }
        }

        /// <summary>The value, brought within MinValue and MaxValue.</summary>
        public decimal? Value
        {
            get { return _value; }
            set
            {
                _value = Limit(value);
                ShowValue();
            }
        }

        /// <summary>Setting it sets the value: blank is null; text that is no number leaves the value as it was.</summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                ReadText(value);
                ShowValue();
            }
        }

        protected override string FormatValue(bool editing)
        {
            if (!_value.HasValue) return string.Empty;
            return _value.Value.ToString((editing ? _format : _displayFormat).Digit, CultureInfo.InvariantCulture);
        }

        protected override void ReadText(string text)
        {
            decimal number;
            if (string.IsNullOrWhiteSpace(text)) _value = null;
            else if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out number)) _value = Limit(number);
        }

        private decimal? Limit(decimal? value)
        {
            return value.HasValue ? Math.Min(Math.Max(value.Value, _minValue), _maxValue) : value;
        }

        /// <summary>Only digits, the sign and the decimal point can be typed.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '-' && e.KeyChar != '.') e.Handled = true;
            base.OnKeyPress(e);
        }
    }
}
