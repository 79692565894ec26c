using Ixvilix.Construction.Windows.Controls;
using Xunit;

namespace Ixvilix.Construction.Tests.Controls
{
    /// <summary>
    /// C15: characters barred from file and sheet names. The file-name ones come from the running system
    /// (Path.GetInvalidFileNameChars: under Mono on Linux only '/' and NUL), so these use characters barred everywhere.
    /// </summary>
    public class InvalidCharsTests
    {
        [Fact]
        public void C15_InvalidCharactersAreFoundRemovedOrReplaced()
        {
            Assert.True(InvalidChars.Contains("見積/2010", InvalidCharsType.WindowsFileName));
            Assert.False(InvalidChars.Contains("見積[2010]", InvalidCharsType.WindowsFileName));
            Assert.Equal("見積2010", InvalidChars.Remove("見積[2010]／", InvalidCharsType.ExcelSheetName));
            Assert.Equal("見積_2010", InvalidChars.Replace("見積/2010", InvalidCharsType.Both, "_"));
        }

        [Fact]
        public void C15_NothingLeftIsNull()
        {
            Assert.Null(InvalidChars.Remove("[/]", InvalidCharsType.Both));
            Assert.Null(InvalidChars.Replace("//", InvalidCharsType.WindowsFileName, ""));
            Assert.Equal("a/b", InvalidChars.Replace("a/b", InvalidCharsType.WindowsFileName, null));
        }
    }
}
