/*
 * Splits a file name into a bare stem and its whole chain of extensions. Both helpers recurse
 * while the remaining name still has an extension, so multi-part suffixes stay together.
 */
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
        /// Peels off one extension per call. For "dir/report.tar.gz" the first pass gives
        /// "report.tar", which still has an extension, so the next pass returns "report". The
        /// folder part is dropped by the first call.
        /// </summary>
        private string GetFilenameWithoutExtensions(string filename)
        {
            var nameWithoutExtension = Path.GetFileNameWithoutExtension(filename);
            if (Path.HasExtension(nameWithoutExtension)) // mehrere Erweiterungen
            {
                nameWithoutExtension = GetFilenameWithoutExtensions(nameWithoutExtension);
            }
            return nameWithoutExtension;
        }
        /// <summary>
        /// Builds the suffix from the inside out. For "report.tar.gz" this pass takes ".gz", the
        /// recursion on "report.tar" yields ".tar", and the two join to ".tar.gz".
        /// </summary>
        private string GetFilenameExtensions(string filename)
        {
            var extensions = Path.GetExtension(filename);
            var nameWithoutExtension = Path.GetFileNameWithoutExtension(filename);
            if (Path.HasExtension(nameWithoutExtension)) // mehrere Erweiterungen
            {
                extensions = GetFilenameExtensions(nameWithoutExtension) + extensions;
            }
            return extensions;
        }
    }
}
