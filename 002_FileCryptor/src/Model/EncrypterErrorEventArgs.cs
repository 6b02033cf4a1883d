/*
 * Passes an exception to event handlers. It is set only at construction.
 */
using System;

namespace FileCryptor.Model
{
    public class EncrypterErrorEventArgs
    {
        public Exception Exception { get; private set; }

        public EncrypterErrorEventArgs(Exception exception)
        {
            Exception = exception;
        }
    }
}
