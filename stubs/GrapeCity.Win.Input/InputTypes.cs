// Stand-in for GrapeCity InputMan (GrapeCity.Win.Input), which can't be had here: the small types that go with its
// Edit, Number, Date and Combo controls, with the members and values that the tree's callers use (008's Selrinia*Box
// controls, 001's dialogs), written from those callers.
using System;
using System.Windows.Forms;

namespace GrapeCity.Win.Input
{
    public enum AlignHorizontal { Left, Right }

    public enum AlignVertical { Middle, Bottom }

    /// <summary>Whether the text is selected when the control gets focus.</summary>
    public enum HighlightText { False, All }

    public enum WrapMode { Word }

    public enum ClearAction { SelectionSelected }

    public enum SpinIncrementMode { Default }

    public enum DateCursorPosition { Year }

    public enum ButtonPosition { Inside, Right }

    public enum Visibility { NotShown, Auto }

    /// <summary>A number format: its first argument is a .NET custom pattern such as "#####0".</summary>
    public class NumberFormat
    {
        /// <summary>
        /// Only the pattern is kept: the callers pass "" and "-" for the rest (signs, prefixes and suffixes), which the
        /// pattern's own formatting gives already.
        /// </summary>
        public NumberFormat(string digit, string a2, string a3, string a4, string a5, string a6, string a7)
        {
            Digit = digit;
        }

        /// <summary>The pattern.</summary>
        public string Digit { get; private set; }
    }

    /// <summary>The format that a Number shows while it doesn't have focus.</summary>
    public class NumberDisplayFormat : NumberFormat
    {
        public NumberDisplayFormat(string digit, string a2, string a3, string a4, string a5, string a6, string a7)
            : base(digit, a2, a3, a4, a5, a6, a7)
        {
        }
    }

    /// <summary>A date format: a .NET custom pattern such as "yyyy年MM月dd日" and the text shown for no value.</summary>
    public class DateFormat
    {
        /// <summary>The third argument, empty in every caller, is not used.</summary>
        public DateFormat(string pattern, string nullText, string a3)
        {
            Pattern = pattern;
            NullText = nullText;
        }

        internal string Pattern { get; private set; }

        internal string NullText { get; private set; }
    }

    /// <summary>The format that a Date shows while it doesn't have focus.</summary>
    public class DateDisplayFormat : DateFormat
    {
        public DateDisplayFormat(string pattern, string nullText, string a3) : base(pattern, nullText, a3)
        {
        }
    }

    /// <summary>
    /// An input mask for Combo: each \W takes a letter or digit, {n} after it repeats it n times, and other characters
    /// stand as they are (the product key's is "\W{4}-\W{4}-\W{4}-\W{4}"). The other arguments, empty in the caller,
    /// are not used.
    /// </summary>
    public class MaskFormat
    {
        public MaskFormat(string pattern, string a2, string a3)
        {
            Pattern = pattern;
        }

        internal string Pattern { get; private set; }
    }

    /// <summary>A date value (Date's type): it converts both ways with DateTime.</summary>
    public class DateTimeEx
    {
        private readonly DateTime _value;

        public DateTimeEx(DateTime value)
        {
            _value = value;
        }

        public static explicit operator DateTime(DateTimeEx value)
        {
            return value._value;
        }

        public static explicit operator DateTimeEx(DateTime value)
        {
            return new DateTimeEx(value);
        }
    }

    /// <summary>An item of a Combo's list; the list shows its value.</summary>
    public class ComboItem
    {
        public ComboItem(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public override string ToString()
        {
            return Convert.ToString(Value);
        }
    }

    /// <summary>Date's drop-down closing: the value from before it opened, and whether it was closed without a pick.</summary>
    public class DropDownCloseEventArgs : EventArgs
    {
        public DropDownCloseEventArgs(object value, bool cancel)
        {
            Value = value;
            Cancel = cancel;
        }

        public object Value { get; private set; }

        public bool Cancel { get; set; }
    }

    /// <summary>The drop-down button's settings. The stand-in draws no button (Date opens its calendar with Alt+Down or F4).</summary>
    public class DropDown
    {
        public DropDown(ButtonPosition position, bool a2, Visibility visibility, FlatStyle flatStyle)
        {
        }
    }

    /// <summary>
    /// The spin button's settings. The stand-in draws no button; of the arguments (whose meanings the callers don't
    /// show) the third is taken as Enabled, the only member read.
    /// </summary>
    public class Spin
    {
        internal Spin()
        {
            Enabled = true;
        }

        public Spin(int a1, int a2, bool enabled, bool a4, ButtonPosition position, bool a6, Visibility visibility, FlatStyle flatStyle)
        {
            Enabled = enabled;
        }

        public bool Enabled { get; private set; }
    }
}
