/*
 * Packs a Windows Forms button set and icon into one integer per style, with the buttons in the
 * ones digit and the icon times ten above it, so value % 10 and value / 10 recover each part.
 */
using System.Windows.Forms;
namespace Ixvilix.Construction.Systems.Utility
{
    public enum SelriniaMessageBoxStyle
    {
        Error = (int)(MessageBoxButtons.OK) + (int)(MessageBoxIcon.Error) * 10,
        Warning = (int)(MessageBoxIcon.Warning) * 10,
        /// <summary>
        /// Example: OKCancel is 1 and the Warning icon is 48, giving 1 + 480 = 481.
        /// </summary>
        WarningOKCancel = (int)(MessageBoxButtons.OKCancel) + (int)(MessageBoxIcon.Warning) * 10,
        WarningYesNoCancel = (int)(MessageBoxButtons.YesNoCancel) + (int)(MessageBoxIcon.Warning) * 10,
        WarningRetryCancel = (int)(MessageBoxButtons.RetryCancel) + (int)(MessageBoxIcon.Warning) * 10,
        Information = (int)(MessageBoxButtons.OK) + (int)(MessageBoxIcon.Information) * 10,
        InformationOKCancel = (int)(MessageBoxButtons.OKCancel) + (int)(MessageBoxIcon.Information) * 10,
        /// <summary>
        /// Error, OK_Error and OK_Stop all equal 160, because the Stop icon has the same value as
        /// Error; Information and OK_Information likewise share 640.
        /// </summary>
        OK_Error = (int)(MessageBoxButtons.OK) + (int)(MessageBoxIcon.Error) * 10,
        OK_Information = (int)(MessageBoxButtons.OK) + (int)(MessageBoxIcon.Information) * 10,
        OK_Stop = (int)(MessageBoxButtons.OK) + (int)(MessageBoxIcon.Stop) * 10,
        OK_Cancel_Question = (int)(MessageBoxButtons.OKCancel) + (int)(MessageBoxIcon.Question) * 10,
        // Buttons alone and icons alone, combined with | (icon * 10 is a multiple of 32 and the buttons stay below 8, so | adds).
        OKOnly = (int)(MessageBoxButtons.OK),
        OKCancel = (int)(MessageBoxButtons.OKCancel),
        YesNo = (int)(MessageBoxButtons.YesNo),
        Question = (int)(MessageBoxIcon.Question) * 10,
        Exclamation = (int)(MessageBoxIcon.Exclamation) * 10,
        Stop = (int)(MessageBoxIcon.Stop) * 10
    }
}
