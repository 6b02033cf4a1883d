/*
 * Checks that FileModel puts every dot-separated suffix into Extensions and keeps only the part
 * before them as the name; a name without a dot gives empty Extensions.
 */
using FileCryptor.Model;
using Xunit;

namespace Security.Tests
{
    public class FileModelTests
    {
        [Theory]
        [InlineData(@"C:\a\notes.txt.filecryptor", ".txt.filecryptor", "notes")]
        [InlineData(@"C:\a\docs.filecryptor", ".filecryptor", "docs")]
        [InlineData(@"C:\a\README", "", "README")]
        public void SplitsEveryExtensionFromTheName(string path, string extensions, string name)
        {
            // The Windows-style cases get the platform's separator, so the folder parts split off
            // on any system.
            var file = new FileModel(path.Replace('\\', System.IO.Path.DirectorySeparatorChar));

            Assert.Equal(extensions, file.Extensions);
            Assert.Equal(name, file.FilenameWithoutExtensions);
        }
    }
}
