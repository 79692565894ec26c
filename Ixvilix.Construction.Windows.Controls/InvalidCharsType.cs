/*
 * Lists four invalid-character options; Both's value 3 equals WindowsFileName | ExcelSheetName.
 */
using System.Windows.Forms;

namespace Ixvilix.Construction.Windows.Controls
{
    public enum InvalidCharsType
    {
        None = 0,
        WindowsFileName = 1,
        ExcelSheetName = 2,
        Both = 3
    }
}
