/*
 * Gathers shared constants: a file extension, a start parameter string and the MaxTrailEncryptions
 * limit.
 */
namespace FileCryptor.Model {
    public static class Info {
        public const string FileExtension = ".filecryptor";
        public const string StartParamDbl = "-dbl";
        public const int MaxTrailEncryptions = 10;
    }
}
