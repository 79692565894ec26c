using System;

namespace Ixvilix.Construction.Systems.Utility
{
    /// <summary>
    /// 色情報を抱えるクラス
    /// </summary>
    public class SelriniaColor
    {
        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SelriniaColor()
        {
            this.Value = System.Drawing.Color.Empty;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="value">プロパティ Value に使用する値</param>
        public SelriniaColor(System.Drawing.Color value)
        {
            this.Value = value;
        }

        #endregion

        /// <summary>
        /// 値
        /// </summary>
        public System.Drawing.Color Value { get; set; }

        #region 拡張カラー プロパティ

        /// <summary>
        /// 色相値
        /// </summary>
        public float H
        {
            get
            {
                return this.Value.GetHue();
            }
            set
            {
                // Each setter reads the other two components back from the current colour, so a
                // grey colour, whose hue reads as 0, loses any previously set hue.
                this.Value = FromHsl(value, this.S, this.L);
            }
        }

        /// <summary>
        /// 彩度値
        /// </summary>
        public float S
        {
            get
            {
                return this.Value.GetSaturation();
            }
            set
            {
                this.Value = FromHsl(this.H, value, this.L);
            }
        }

        /// <summary>
        /// 明度値
        /// </summary>
        public float L
        {
            get
            {
                // GetBrightness returns HSL lightness, computed as (max+min)/2, which matches the
                // l used by FromHsl.
                return this.Value.GetBrightness();
            }
            set
            {
                this.Value = FromHsl(this.H, this.S, value);
            }
        }

        /// <summary>
        /// 色相と彩度、明度を表す 3 つの数値（HSL）から、
        /// RGB 色（sRGB 色空間に準拠。 Alpha は 100 ％固定）を返す
        /// </summary>
        /// <param name="h">色相の値（0 以上 360 未満）</param>
        /// <param name="s">彩度の値（0.0 以上 1.0 以下）</param>
        /// <param name="l">明度の値（0.0 以上 1.0 以下）</param>
        /// <returns></returns>
        private System.Drawing.Color FromHsl(float h, float s, float l)
        {
            // アルゴリズムのメモ
            // - http://ja.wikipedia.org/wiki/HSL%E8%89%B2%E7%A9%BA%E9%96%93#HSL.E3.81.A8.E3.82.AB.E3.83.A9.E3.83.BC.E3.83.A2.E3.83.87.E3.83.AB
            // HSL => http://ja.wikipedia.org/wiki/HSL%E8%89%B2%E7%A9%BA%E9%96%93

            // サポート対象の範囲チェック
            if (h < 0f || 360f <= h) { throw new ArgumentOutOfRangeException("H", h, "色相に許容範囲（0 以上 360 未満）外の値が指定されました。"); }
            if (s < 0f || 1f < s) { throw new ArgumentOutOfRangeException("S", s, "彩度に許容範囲（0.0 以上 1.0 以下）外の値が指定されました。"); }
            if (l < 0f || 1f < l) { throw new ArgumentOutOfRangeException("L", l, "明度に許容範囲（0.0 以上 1.0 以下）外の値が指定されました。"); }

            // 彩度 0 の場合のクイック処理
            if (s == 0f)
            {
                // With zero saturation every channel equals the lightness: l = 0.5 gives 128 on
                // all three channels. Alpha is kept from the current colour.
                return System.Drawing.Color.FromArgb(
                    this.Value.A,
                    (int)System.Math.Round(l * 255),
                    (int)System.Math.Round(l * 255),
                    (int)System.Math.Round(l * 255));
            }

            float Rd, Gd, Bd; // R, G, B の前段階の値

            // 色相値を 0 以上 6 未満にする
            float scaledHue = h / 60f;

            // 少数以下を切り捨てたもの
            int sector = (int)System.Math.Floor(scaledHue);

            // 少数の部分
            float sectorFraction = scaledHue - sector;

            // 彩度や明度から導き出される適当な中間値
            float chroma;
            if (l < 0.5f)
            {
                // For l = 0.25 and s = 1 the chroma is 0.5, so the minimum channel is 0 and the
                // maximum is 0.5.
                chroma = 2f * s * l;
            }
            else
            {
                chroma = 2f * s * (1 - l);
            }

            // 明度からある程度の係数を差し引いた値
            float minimum = l - (chroma / 2f);

            // 色相値によって参照する R, G, B の算出元が異なるので計算しておく
            float maximum = chroma + minimum;
            float middle;
            // Within even sectors the middle channel rises with hue, and within odd sectors it
            // falls, so the sign of the offset flips.
            if ((sector % 2) == 0)
            {
                middle = l + (chroma * (sectorFraction - 0.5f));
            }
            else
            {
                middle = l - (chroma * (sectorFraction - 0.5f));
            }

            // 色相値による参照元の設定
            switch (sector)
            {
                case 0:
                    // 原色 : 赤 → 緑
                    Rd = maximum;
                    Gd = middle;
                    Bd = minimum;
                    break;
                case 1:
                    // 原色 : 黄緑
                    Rd = middle;
                    Gd = maximum;
                    Bd = minimum;
                    break;
                case 2:
                    // 原色 : 緑 → 青
                    Rd = minimum;
                    Gd = maximum;
                    Bd = middle;
                    break;
                case 3:
                    // 原色 : 水色
                    Rd = minimum;
                    Gd = middle;
                    Bd = maximum;
                    break;
                case 4:
                    // 原色 : 青 → 赤
                    Rd = middle;
                    Gd = minimum;
                    Bd = maximum;
                    break;
                case 5:
                    // 原色 : 赤紫
                    Rd = maximum;
                    Gd = minimum;
                    Bd = middle;
                    break;
                // Because h is checked to be below 360, sector stays in 0 to 5 and this branch is
                // not reached.
                default:
                    // 通常到達することはないが例外を発生させる
                    throw new ArgumentException("色相の値が不正です。", "H");
            }

            // アルファ値は変更されないものとする
            int retA = this.Value.A;
            // The channels stay within 0 to 1 for in-range inputs, so the scaled values fall
            // within the 0 to 255 range that FromArgb accepts.
            int retR = (int)System.Math.Round(Rd * 255);
            int retG = (int)System.Math.Round(Gd * 255);
            int retB = (int)System.Math.Round(Bd * 255);
            return System.Drawing.Color.FromArgb(retA, retR, retG, retB);
        }

        #endregion
    }
}
