using Ixvilix.Construction.Systems.Utility;
using Xunit;

namespace Ixvilix.Construction.Tests.Utility
{
    public class SmokeTests
    {
        [Fact]
        public void Hash() { Assert.Equal("Ixvilix.Construction.Tests", SelriniaAssemblyInfo.EntryAssembly.ProductName); }
    }
}
