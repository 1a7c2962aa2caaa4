using System;
using System.IO;

namespace sBiznes.Tests
{
    /// <summary>Folder tymczasowy testu, usuwany po teście.</summary>
    public abstract class TestWFolderze : IDisposable
    {
        protected readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "sBiznes.Tests." + Guid.NewGuid().ToString("N"))).FullName;

        protected string Plik(string nazwa)
        {
            return Path.Combine(Folder, nazwa);
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }
}
