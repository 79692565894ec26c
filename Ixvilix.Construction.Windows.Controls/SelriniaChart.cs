using System;
using System.Drawing.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Ixvilix.Construction.Windows.Controls
{
    /// <summary>
    /// The toolbox icon is loaded from the embedded resource named here.
    /// </summary>
    [ToolboxBitmap(typeof(SelriniaChart), "Resources.SelriniaChart.bmp")]
    public class SelriniaChart : System.Windows.Forms.DataVisualization.Charting.Chart
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SelriniaChart()
            : base()
        {
        }

        /// <summary>
        /// Sets the axis range, the grid, tick and label spacing, and the direction from origin,
        /// pitch and grid count. It returns true when the inputs are incomplete; in that case the
        /// range is 0–10, and the labels are hidden, and all series too when isSeriesEnableControl
        /// is true (otherwise the series are left as they are).
        /// </summary>
        public bool SetAxisPitch(Axis targetAxis, LabelStyle targetLabel, decimal? origin, decimal? pitch, decimal? gridCount, bool isSeriesEnableControl)
        {
            bool isFixed;
            // A negative pitch reverses the axis. The range is still kept with min below max. For
            // example, origin 100, pitch -10 and count 5 give a range of 50 to 100.
            bool isRevers = (pitch ?? 1) < 0;
            if ((pitch ?? 0) == 0 || (gridCount ?? 0) == 0 || origin == null)
            {
                isFixed = true;
            }
            else
            {
                isFixed = false;
            }
            decimal minValue = 0;
            decimal maxValue = 10;
            if (!isFixed)
            {
                if (!isRevers)
                {
                    minValue = origin.Value;
                    maxValue = (origin + pitch * gridCount).Value;
                }
                else
                {
                    minValue = (origin + pitch * gridCount).Value;
                    maxValue = origin.Value;
                }
            }
            if (targetAxis != null)
            {
                targetAxis.Maximum = (double)maxValue;
                targetAxis.Minimum = (double)minValue;
            }

            // With a count of 0 or none, the range is split into 10. Gridlines go at range/count,
            // and minor lines at half of that. For example, 0–100 with 5 gives 20 and 10.
            decimal gridLen = (gridCount ?? 0) == 0 ? 10 : gridCount.Value;
            decimal gridPitch = Math.Abs((maxValue - minValue) / gridLen);
            decimal subGridPitch = gridPitch / 2;
            if (targetAxis != null)
            {
                targetAxis.MajorGrid.Interval = (double)gridPitch;
                targetAxis.MinorGrid.Interval = (double)subGridPitch;
                targetAxis.MajorTickMark.Interval = (double)gridPitch;
                targetAxis.MinorTickMark.Interval = (double)subGridPitch;
            }
            if (targetLabel != null)
            {
                targetLabel.Interval = (double)gridPitch;
            }
            if (targetAxis != null) 
            {
                targetAxis.IsReversed = isRevers;
            }
            if (targetLabel != null)
            {
                targetLabel.Enabled = !isFixed;
            }

            if (isSeriesEnableControl)
            {
                foreach (System.Windows.Forms.DataVisualization.Charting.Series series in this.Series)
                {
                    series.Enabled = !isFixed;
                }
            }

            return isFixed;
        }
    }
}
