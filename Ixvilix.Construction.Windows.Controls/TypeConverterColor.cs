using System;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;

namespace Ixvilix.Construction.Windows.Controls
{
    /// <summary>
    /// 色の変換処理を行います。
    /// </summary>
    class TypeConverterColor : ColorConverter
    {
        /// <summary>
        /// <paramref name="value"/> のデータ型を他のデータ型に変換します。
        /// </summary>
        /// <param name="context">書式情報を制御するコンテキスト情報。</param>
        /// <param name="culture">カルチャ情報。</param>
        /// <param name="value">変換されるデータ。</param>
        /// <param name="destinationType">変換後のデータ型。</param>
        /// <returns>変換後のデータ。<paramref name="value"/> が <c>Color.Empty</c> の場合は "(Empty)"。</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Color is a value type, so a null value throws on the unboxing cast. Color.Empty is
            // shown as "(Empty)" instead of the base converter's text.
            return (((Color)value) == Color.Empty) ? "(Empty)" : base.ConvertTo(context, TextAdjuster.Culture, value, destinationType);
        }

        /// <summary>
        /// 指定した値をこのコンバータが変換するデータ型の値に変換します。
        /// </summary>
        /// <param name="context">書式情報を制御するコンテキスト情報。</param>
        /// <param name="culture">カルチャ情報。</param>
        /// <param name="value">変換されるデータ。</param>
        /// <returns>変換後のデータ。<paramref name="value"/> が空文字列の場合は <c>Color.Empty</c>。</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // An empty string maps back to Color.Empty, matching the "(Empty)" display. Names and
            // values are parsed with TextAdjuster.Culture.
            return (((string)value) == String.Empty) ? Color.Empty : base.ConvertFrom(context, TextAdjuster.Culture, value);
        }
    }
}
