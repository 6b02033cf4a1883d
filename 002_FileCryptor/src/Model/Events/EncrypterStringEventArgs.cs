/*
 * Carries one string to event handlers, fixed at construction.
 */
namespace FileCryptor.Model.Events
{
    public class EncrypterStringEventArgs
    {
        public string Value { get; private set; }

        public EncrypterStringEventArgs(string value)
        {
            Value = value;
        }
    }
}
