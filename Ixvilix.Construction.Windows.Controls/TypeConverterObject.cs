using System;
using System.ComponentModel;
using System.Globalization;

namespace Ixvilix.Construction.Windows.Controls
{
    /// <summary>
    /// <see cref="object"/> の変換処理を行います。
    /// </summary>
    class TypeConverterObject : TypeConverter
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
            // A null value is shown as "(Null)". Other values go to the base TypeConverter with
            // TextAdjuster.Culture.
            return (value == null) ? "(Null)" : base.ConvertTo(context, TextAdjuster.Culture, value, destinationType);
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
            // An empty string gives null. A value that is not a string throws InvalidCastException
            // before the base converter is reached.
            return (((string)value) == String.Empty) ? null : base.ConvertFrom(context, TextAdjuster.Culture, value);
        }
    }
}
