/*
 * Draws random decimals from one System.Random created once and shared by the whole class.
 * GetByRange and GetFraction both reduce to GetByBound, which does the draw, and null inputs give
 * null.
 */
using System;

namespace Ixvilix.Construction.Systems.Utility
{
    public static class SelriniaRandom
    {
        /// <summary>
        /// 乱数
        /// </summary>
        private static Random _random = new Random();

        /// <summary>
        /// 指定範囲内の乱数値を返す
        /// </summary>
        /// <param name="lower">下限</param>
        /// <param name="upper">上限</param>
        /// <returns>乱数値</returns>
        public static decimal? GetByBound(decimal? lower, decimal? upper)
        {
            decimal? ret = null;

            if (lower != null && upper != null)
            {
                double l, u;
                // Bounds may come in either order. Equal bounds take the else branch and always
                // yield that value.
                if (lower < upper)
                {
                    l = (double)lower;
                    u = (double)upper;
                }
                else
                {
                    l = (double)upper;
                    u = (double)lower;
                }

                // NextDouble lies in [0, 1), so the draw runs from l toward u. The checks below
                // clamp any floating-point drift back inside the bounds.
                double retVal = ((u - l) * SelriniaRandom._random.NextDouble() + l);
                if (retVal < l)
                {
                    ret = (decimal)l;
                }
                else if (retVal > u)
                {
                    ret = (decimal)u;
                }
                else
                {
                    ret = (decimal)retVal;
                }
            }

            return (ret);
        }

        /// <summary>
        /// 中央値と範囲量を指定し、その範囲内の乱数値を返す
        /// </summary>
        /// <param name="median">中央値</param>
        /// <param name="range">範囲量</param>
        /// <returns>乱数値</returns>
        public static decimal? GetByRange(decimal? median, decimal? range)
        {
            decimal? ret = null;

            if (median != null && range != null)
            {
                // A negative range only swaps the bounds, which GetByBound accepts.
                decimal lower = (decimal)(median - range);
                decimal upper = (decimal)(median + range);

                ret = SelriniaRandom.GetByBound(lower, upper);
            }

            return (ret);
        }

        /// <summary>
        /// 指定した精度で乱数値一の位を返す
        /// </summary>
        /// <param name="precisionDigit"></param>
        /// <returns></returns>
        public static decimal GetFraction(int precisionDigit)
        {
            decimal ret = 0;
            decimal scale = (decimal)Math.Pow(10, precisionDigit);
            // With 2 digits the bounds are ±5/100, so the result lies between -0.05 and 0.05. Both
            // bounds are set, so Value never meets null.
            decimal halfFractionMin = -5 / scale;
            decimal halfFractionMax = 5 / scale;

            ret = GetByBound(halfFractionMin, halfFractionMax).Value;

            return (ret);
        }
    }
}
