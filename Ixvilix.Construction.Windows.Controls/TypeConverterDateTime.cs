using System;
using System.ComponentModel;
using System.Globalization;

namespace Ixvilix.Construction.Windows.Controls
{
    /// <summary>
    /// 日付の変換処理を行います。
    /// </summary>
    class TypeConverterDateTime : DateTimeConverter
    {
        /// <summary>
        /// <paramref name="value"/> のデータ型を他のデータ型に変換します。
        /// </summary>
        /// <param name="context">書式情報を制御するコンテキスト情報。</param>
        /// <param name="culture">カルチャ情報。</param>
        /// <param name="value">変換されるデータ。</param>
        /// <param name="destinationType">変換後のデータ型。</param>
        /// <returns>変換後のデータ。<paramref name="value"/> が <c>null</c> の場合は "(Null)"。</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // destinationType is ignored and the result is always a string in a fixed 24-hour
            // format, for example "2020/04/20 13:05:00". A non-DateTime value throws on the cast.
            return (value == null) ? "(Null)" : ((DateTime)value).ToString("yyyy/MM/dd HH:mm:ss", TextAdjuster.Culture);
        }

        /// <summary>
        /// 指定した値をこのコンバータが変換するデータ型の値に変換します。
        /// </summary>
        /// <param name="context">書式情報を制御するコンテキスト情報。</param>
        /// <param name="culture">カルチャ情報。</param>
        /// <param name="value">変換されるデータ。</param>
        /// <returns>変換後のデータ。<paramref name="value"/> が空文字列の場合は <c>null</c>。</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // An empty string gives null. Other strings are parsed with TextAdjuster.Culture, so
            // they must match that culture's date format.
            return (((string)value) == String.Empty) ? null : base.ConvertFrom(context, TextAdjuster.Culture, value);
        }
    }
}
