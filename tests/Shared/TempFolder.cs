using System;
using System.IO;

namespace Ixvilix.Construction.Tests.Shared
{
    /// <summary>
    /// A fresh folder under the system temp path for one test, deleted with everything in it on Dispose.
    /// </summary>
    public sealed class TempFolder : IDisposable
    {
        public TempFolder()
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ixtest-" + System.IO.Path.GetRandomFileName());
            Directory.CreateDirectory(Path);
        }

        public string Path { get; private set; }

        /// <summary>The full path of a name (or relative path) inside the folder.</summary>
        public string this[string name] { get { return System.IO.Path.Combine(Path, name); } }

        public void Dispose()
        {
            if (Directory.Exists(Path)) Directory.Delete(Path, true);
        }
    }
}
