/*
 * Event payload carrying one integer, set once at construction.
 */
namespace FileCryptor.Model.Events {
	public class EncrypterIntEventArgs {
		public int Value { get; private set; }

		public EncrypterIntEventArgs(int value) {
			Value = value;
		}
	}
}
