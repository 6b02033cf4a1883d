/*
 * Keeps one shared instance of each window command in static read-only fields, so bindings
 * anywhere reuse the same command objects.
 */
namespace FileCryptor.Helper {
    public static class CommandHelper {
        public static readonly FileCryptor.ViewModel.Commands.CloseApplicationCommand CloseApplication = new FileCryptor.ViewModel.Commands.CloseApplicationCommand();

        /// <summary>
        /// The show command is the only one taken from the AbDefault namespace instead of this
        /// project's own.
        /// </summary>
        public static readonly AbDefault.ViewModel.Commands.ShowApplicationCommand ShowApplication = new AbDefault.ViewModel.Commands.ShowApplicationCommand();

        public static readonly FileCryptor.ViewModel.Commands.MinimizeApplicationCommand MinimzeApplication = new FileCryptor.ViewModel.Commands.MinimizeApplicationCommand();

        public static readonly FileCryptor.ViewModel.Commands.ToggleApplicationSizeCommand ToggleApplication = new FileCryptor.ViewModel.Commands.ToggleApplicationSizeCommand();
        
    }
}
