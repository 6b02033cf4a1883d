/*
 * Carries one boolean to event handlers, fixed at construction.
 */
namespace FileCryptor.Model
{
    public class EncrypterBoolEventArgs
    {
        public bool Value { get; private set; }

        public EncrypterBoolEventArgs(bool value)
        {
            Value = value;
        }
    }
}
