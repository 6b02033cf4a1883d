/*
 * Declares the progress callback, which passes the reporting encrypter model with its progress
 * value.
 */
namespace FileCryptor.Model {
    public delegate void EncrypterProcessChanged(EncrypterModel sender, int progress);
}
