using System.ComponentModel.DataAnnotations.Schema;
using System.IO;

namespace FileCryptor.Model
{
    public class FileModel
    {
        public FileModel(string filename)
        {
            Filename = filename;
        }

        public string Filename { get; set; }
        
        public string Extensions
        {
            get => GetFilenameExtensions(Filename);
        }
        public string FilenameWithoutExtensions
        {
            get => GetFilenameWithoutExtensions(Filename);
        }

        /// <summary>
        /// Strips every extension, not just the last one: "a.tar.gz" gives "a".
        /// </summary>
        private string GetFilenameWithoutExtensions(string filename)
        {
            var test = Path.GetFileNameWithoutExtension(filename);
            if (Path.HasExtension(test)) // mehrere Erweiterungen
            {
                test = GetFilenameWithoutExtensions(test);
            }
            return test;
        }
        /// <summary>
        /// Joins all extensions in their order: "a.tar.gz" gives ".tar.gz", "my.report.pdf" gives
        /// ".report.pdf", and a name without a dot gives an empty string.
        /// </summary>
        private string GetFilenameExtensions(string filename)
        {
            var test = Path.GetExtension(filename);
            var test2 = Path.GetFileNameWithoutExtension(filename);
            if (Path.HasExtension(test2)) // mehrere Erweiterungen
            {
                test = GetFilenameExtensions(test2) + test;
            }
            return test;
        }
    }
}
