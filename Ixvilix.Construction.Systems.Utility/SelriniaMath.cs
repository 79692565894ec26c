/*
 * Provides decimal rounding, powers, regression fits and null-aware aggregates for decimal?
 * values, plus two decimal point and size structs. The rounding methods share one pattern: shift
 * the decimal point by a power of ten, round to a whole number, then shift back. RoundExp turns a
 * significant-digit count into a place count and hands it to Round. Null single values come back
 * as null, and the aggregates treat a null or all-null array as no value. The regressions take
 * PointM arrays and return coefficient arrays, or null when the points cannot define a fit.
 */
using System;
using System.Collections.Generic;
 using System.Linq;

namespace Ixvilix.Construction.Systems.Utility
{
    /// <summary>
    /// 数学処理を提供するクラス
    /// </summary>
    public static class SelriniaMath
    {
        #region 丸め処理

        /// <summary>
        /// 値を指定した少数以下の桁で切り上げる
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="precisionDigit">少数以下の桁数</param>
        /// <returns>作成した値</returns>
        public static decimal? Raise(decimal? value, int precisionDigit)
        {
            decimal? ret = null;

            if (value.HasValue)
            {
                // The scale comes from a double power of ten. A negative digit count gives a scale
                // below one, so -1 rounds to tens. Example: 1.231 with 2 digits becomes 123.1,
                // rounds up to 124, and ends as 1.24.
                decimal scale = (decimal)Math.Pow(10, precisionDigit);

                // 指定した桁まで表現できるように小数点を移動する
                ret = value * scale;

                // 少数処理
                // 0 以上は切り上げ、0 未満は切り捨て
                if (ret >= 0 && ret.HasValue)
                {
                    ret = Math.Ceiling(ret.Value);
                }
                else
                {
                    // Negative values go down, so -1.231 with 2 digits becomes -124 and then
                    // -1.24. Any value that is not already exact moves away from zero.
                    ret = Math.Floor(ret.Value);
                }

                // 小数点を戻す
                ret = ret / scale;
            }

            return ret;
        }

        /// <summary>
        /// 値を指定した少数以下の桁で切り捨てる
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="precisionDigit">少数以下の桁数</param>
        /// <returns>作成した値</returns>
        public static decimal? Truncate(decimal? value, int precisionDigit)
        {
            decimal? ret = null;

            if (value.HasValue)
            {
                decimal scale = (decimal)Math.Pow(10, precisionDigit);

                // 指定した桁まで表現できるように小数点を移動する
                ret = value * scale;

                // Math.Truncate drops the fraction toward zero, so 1.239 and -1.239 with 2 digits
                // give 1.23 and -1.23.
                ret = Math.Truncate(ret.Value);
                ret = ret / scale;
            }

            return ret;
        }

        /// <summary>
        /// 値を指定した少数以下の桁で四捨五入する
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="precisionDigit">少数以下の桁数</param>
        /// <returns>作成した値</returns>
        public static decimal? Round(decimal? value, int precisionDigit)
        {
            decimal? ret = null;

            if (value.HasValue)
            {
                decimal scale = (decimal)Math.Pow(10, precisionDigit);

                // 指定した桁まで表現できるように小数点を移動する
                ret = value * scale;

                // AwayFromZero sends halves outward. Example: 2.345 with 2 digits is 234.5, which
                // rounds to 235 and gives 2.35, where banker's rounding would give 2.34.
                ret = Math.Round(ret.Value, MidpointRounding.AwayFromZero);
                ret = ret / scale;
            }

            return ret;
        }

        /// <summary>
        /// 値を指定した有効桁数で四捨五入する
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="digits">有効桁数</param>
        /// <returns>作成した値</returns>
        public static decimal? RoundExp(decimal? value, int digits)
        {
            decimal? ret = null;

            if (value.HasValue)
            {
                // "0." padded to 28 characters is "0." followed by 26 zeros, so the absolute value
                // is written with a fixed 26-place fraction and every leading zero after the point
                // is spelled out.
                string valueText = Math.Abs(value.Value).ToString("0.".PadRight(28, '0'), SelriniaCultureInfo.Culture);

                int pointIndex = valueText.IndexOf(".");
                valueText = valueText.Replace(".", string.Empty);
                int firstSignificantDigitIndex = valueText.IndexOfAny("123456789".ToCharArray());
                // The gap between the first nonzero digit and the point gives the place count. For
                // 123.456 with 2 digits, the point is at 3 and the first digit at 0, giving -1 and
                // a result of 120. For 0.004567, the point is at 1 and the first digit at 3,
                // giving 4 and a result of 0.0046. For zero no digit is found, the index is -1,
                // and rounding zero still gives zero.
                int precisionDigit = firstSignificantDigitIndex - pointIndex + digits;
                ret = SelriniaMath.Round(value, precisionDigit);
            }

            return ret;
        }

        #endregion

        #region 演算処理

        /// <summary>
        /// 値を乗乗する
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="power">累乗数</param>
        /// <returns>作成した値</returns>
        public static decimal? Pow(decimal? value, int power)
        {
            decimal? ret = null;

            if (value.HasValue)
            {
                // The sign of power picks multiplying or dividing. A zero power runs no iterations
                // and returns 1, so 0 to the power 0 is 1. Example: 2 to the -2 is 1 / 2 / 2 =
                // 0.25.
                int signe = Math.Sign(power);
                int count = Math.Abs(power);

                ret = 1;
                for (int i = 0; i < count; i++)
                {
                    switch (signe)
                    {
                        case 1:
                            ret = ret * value;
                            break;
                        case -1:
                            ret = ret / value;
                            break;
                        default:
                            continue;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// 値の平方根を取得する
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>作成した値</returns>
        public static decimal? Sqrt(decimal? value)
        {
            decimal? ret = null;

            if (value.HasValue)
            {
                // The root is taken through double, so it carries double precision. A negative
                // value gives NaN there, and the cast to decimal throws OverflowException.
                ret = (decimal)Math.Sqrt((double)value.Value);
            }

            return ret;
        }

        /// <summary>
        /// 1次回帰分析を行いリニア近似値を計算する
        /// </summary>
        /// <param name="values">各座標</param>
        /// <returns>回帰係数 (回帰係数, 切片)</returns>
        public static decimal[] GetLinearRegression(PointM[] values)
        {
            // A null array, fewer than two points, or points that all share one X or all share one
            // Y give null. Otherwise the result is { slope, intercept } of the least-squares line
            // y = b x + a.
            decimal[] ret = null;
            if (values == null)
            {
                return ret;
            }

            if (values.Length < 2)
            {
                return ret;
            }

            bool differenceX = false;
            bool differenceY = false;

            // Comparing each point with the first is enough to learn whether any two X values or
            // any two Y values differ.
            for (int i = 1; i < values.Length; i++)
            {
                if (values[0].X != values[i].X)
                {
                    differenceX = true;
                }

                if (values[0].Y != values[i].Y)
                {
                    differenceY = true;
                }
            }

            if (!differenceX || !differenceY)
            {
                return ret;
            }

            decimal sigmaX = 0;
            decimal sigmaY = 0;
            decimal sigmaXX = 0;
            decimal sigmaYY = 0;
            decimal sigmaXY = 0;

            for (int i = 0; i < values.Length; i++)
            {
                sigmaX = sigmaX + values[i].X;
                sigmaY = sigmaY + values[i].Y;
                // Squares are taken through double and cast back, so they carry double rather than
                // full decimal precision.
                sigmaXX = sigmaXX + (decimal)Math.Pow((double)values[i].X, 2);
                sigmaYY = sigmaYY + (decimal)Math.Pow((double)values[i].Y, 2);
                sigmaXY = sigmaXY + (values[i].X * values[i].Y);
            }

            decimal x = (sigmaX / values.Length);
            decimal y = (sigmaY / values.Length);
            decimal Vxx = (sigmaXX / values.Length) - (decimal)Math.Pow((double)x, 2);
            decimal Vyy = (sigmaYY / values.Length) - (decimal)Math.Pow((double)y, 2);
            decimal Vxy = (sigmaXY / values.Length) - (x * y);
            // The slope is the covariance over the variance of X, and the line passes through the
            // means. Example (1,2), (2,4), (3,6): the means are 2 and 4, Vxx is about 0.667 and
            // Vxy about 1.333, so b is about 2 and a about 0.
            decimal b = (Vxy / Vxx);
            decimal a = (y - b * x);

            ret = new decimal[] { b, a };

            return ret;
        }

        /// <summary>
        /// 2次回帰分析を行い2次近似値を計算する
        /// </summary>
        /// <param name="values">各座標</param>
        /// <returns>回帰係数 (回帰係数(2乗), 回帰係数, 切片)</returns>
        public static decimal[] GetQuadraticRegression(PointM[] values)
        {
            // Needs at least three points with varied X and varied Y. The result is { x²
            // coefficient, x coefficient, intercept } of y = b1 x² + b2 x + a.
            decimal[] ret = null;
            if (values == null)
            {
                return ret;
            }

            if (values.Length < 3)
            {
                return ret;
            }

            bool differenceX = false;
            bool differenceY = false;

            for (int i = 1; i < values.Length; i++)
            {
                if (values[0].X != values[i].X)
                {
                    differenceX = true;
                }

                if (values[0].Y != values[i].Y)
                {
                    differenceY = true;
                }
            }

            if (!differenceX || !differenceY)
            {
                return ret;
            }


            decimal sigmaX = 0;
            decimal sigmaY = 0;
            decimal sigmaXX = 0;
            decimal sigmaYY = 0;
            decimal sigmaXY = 0;
            decimal sigmaXXX = 0;
            decimal sigmaXXXX = 0;
            decimal sigmaXXY = 0;

            for (int i = 0; i < values.Length; i++)
            {
                sigmaX = sigmaX + values[i].X;
                sigmaY = sigmaY + values[i].Y;
                sigmaXX = sigmaXX + (decimal)Math.Pow((double)values[i].X, 2);
                sigmaYY = sigmaYY + (decimal)Math.Pow((double)values[i].Y, 2);
                sigmaXY = sigmaXY + (values[i].X * values[i].Y);
                sigmaXXX = sigmaXXX + (decimal)Math.Pow((double)values[i].X, 3);
                sigmaXXXX = sigmaXXXX + (decimal)Math.Pow((double)values[i].X, 4);
                sigmaXXY = sigmaXXY + (decimal)Math.Pow((double)values[i].X, 2) * values[i].Y;
            }

            // Each L term is a sum of products centred on the means, such as Lxx = Σx² − (Σx)²/n.
            // b1 and b2 solve the two normal equations by Cramer's rule, and a then follows from
            // the sums.
            decimal Lxx = sigmaXX - (decimal)Math.Pow((double)sigmaX, 2) / values.Length;
            decimal Lyy = sigmaYY - (decimal)Math.Pow((double)sigmaY, 2) / values.Length;
            decimal Lxy = sigmaXY - sigmaX * sigmaY / values.Length;
            decimal Lxxx = sigmaXXX - sigmaX * sigmaXX / values.Length;
            decimal Lxxxx = sigmaXXXX - (decimal)Math.Pow((double)sigmaXX, 2) / values.Length;
            decimal Lxxy = sigmaXXY - sigmaXX * sigmaY / values.Length;
            // Example (0,0), (1,1), (2,4): Lxx is 2, Lxy 4, Lxxx 4, and Lxxxx and Lxxy are both 17
            // − 25/3. The shared denominator is then about 4/3, so b1 is about 1 and b2 and a
            // about 0, which is y = x².
            decimal b1 = (Lxxy * Lxx - Lxy * Lxxx) / (Lxx * Lxxxx - (decimal)Math.Pow((double)Lxxx, 2));
            decimal b2 = (Lxy * Lxxxx - Lxxy * Lxxx) / (Lxx * Lxxxx - (decimal)Math.Pow((double)Lxxx, 2));
            decimal a = (sigmaY - b2 * sigmaX - b1 * sigmaXX) / values.Length;

            ret = new decimal[] { b1, b2, a };

            return ret;
        }

        #endregion

        #region 集計処理

        /// <summary>
        /// LINQ Sum skips nulls. The count check makes an empty or all-null array give null instead
        /// of the 0 that Sum would return.
        /// </summary>
        public static decimal? GetSummary(decimal?[] values)
        {
            decimal? ret = null;

            if (values == null)
            {
                return ret;
            }

            // すべての要素が null か否か
            int count = values.Where(v => v.HasValue).Count();
            if (count > 0)
            {
                ret = values.Sum();
            }

            return ret;
        }


        public static decimal? GetSummary(IEnumerable<decimal?> values)
        {
            // The sequence is copied to an array and then handled by the array overload.
            return SelriniaMath.GetSummary(values.ToArray());
        }


        public static decimal? GetAverage(decimal?[] values)
        {
            decimal? ret = null;

            if (values == null)
            {
                return ret;
            }

            // すべての要素が null か否か
            int count = values.Where(v => v.HasValue).Count();
            if (count > 0)
            {
                // Nulls are left out of both the sum and the divisor, so {2, null, 4} gives 6 / 2
                // = 3.
                ret = values.Sum() / count;
            }

            return ret;
        }


        public static decimal? GetAverage(IEnumerable<decimal?> values)
        {
            return SelriniaMath.GetAverage(values.ToArray());
        }


        public static decimal? GetMinimum(decimal?[] values)
        {
            decimal? ret = null;

            if (values == null)
            {
                return ret;
            }

            // すべての要素が null か否か
            int count = values.Where(v => v.HasValue).Count();
            if (count > 0)
            {
                // LINQ Min skips nulls, so this is the smallest value present.
                ret = values.Min();
            }

            return ret;
        }


        public static decimal? GetMinimum(IEnumerable<decimal?> values)
        {
            return SelriniaMath.GetMinimum(values.ToArray());
        }


        public static decimal? GetMaximum(decimal?[] values)
        {
            decimal? ret = null;

            if (values == null)
            {
                return ret;
            }

            // すべての要素が null か否か
            int count = values.Where(v => v.HasValue).Count();
            if (count > 0)
            {
                ret = values.Max();
            }

            return ret;
        }


        public static decimal? GetMaximum(IEnumerable<decimal?> values)
        {
            return SelriniaMath.GetMaximum(values.ToArray());
        }


        public static int GetCount(decimal?[] values)
        {
            int ret = 0;

            if (values == null)
            {
                return ret;
            }

            // Counts only values present; a null array gives 0.
            ret = values.Where(v => v.HasValue).Count();

            return ret;
        }


        public static int GetCount(IEnumerable<decimal?> values)
        {
            return SelriniaMath.GetCount(values.ToArray());
        }

        #endregion
    }

    /// <summary>
    /// A point with decimal coordinates, used as input to the regressions.
    /// </summary>
    public struct PointM
    {
        private decimal _x;
        private decimal _y;

        public PointM(decimal x, decimal y)
        {
            _x = x;
            _y = y;
        }

        public decimal X
        {
            get { return _x; }
            set { _x = value; }
        }

        public decimal Y
        {
            get { return _y; }
            set { _y = value; }
        }

        public System.Drawing.PointF ToPointF()
        {
            // Convert.ToSingle narrows each coordinate to float, so digits beyond float precision
            // are lost.
            return new System.Drawing.PointF()
            {
                X = Convert.ToSingle(_x),
                Y = Convert.ToSingle(_y)
            };
        }
    }

    /// <summary>
    /// A decimal width and height, converted to SizeF by the same narrowing as PointM.
    /// </summary>
    public struct SizeM
    {
        private decimal _width;
        private decimal _height;

        public SizeM(decimal width, decimal height)
        {
            _width = width;
            _height = height;
        }

        public decimal Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public decimal Height
        {
            get { return _height; }
            set { _height = value; }
        }

        public System.Drawing.SizeF ToSizeF()
        {
            return new System.Drawing.SizeF()
            {
                Width = Convert.ToSingle(_width),
                Height = Convert.ToSingle(_height)
            };
        }
    }
}
