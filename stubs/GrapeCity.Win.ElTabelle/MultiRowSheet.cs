// Stand-in for GrapeCity ElTabelle's MultiRowSheet, which can't be had here: 001's StartupControl only creates one,
// initialises it and gives it its template data, so this is a plain control that holds that data. (008's SelriniaSheet,
// which needs the whole grid, stays out of the build.)
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GrapeCity.Win.ElTabelle
{
    /// <summary>A plain control in the grid's place.</summary>
    public class MultiRowSheet : Control, ISupportInitialize
    {
        /// <summary>The sheet's template (StartupControl sets it from its resources).</summary>
        public TemplateData Data { get; set; }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A sheet template; the stand-in keeps none of its content.</summary>
    [Serializable]
    public class TemplateData
    {
    }
}
