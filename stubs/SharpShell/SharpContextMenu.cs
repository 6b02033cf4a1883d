// Stand-in for the SharpShell library (no package registry here serves it): the base of a shell
// context-menu extension. The host (Explorer) hands over the selection with Initialize and asks for
// the menu with QueryContextMenu; the extension decides with CanShowMenu and builds it in CreateMenu.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SharpShell.SharpContextMenu
{
    public abstract class SharpContextMenu
    {
        protected IEnumerable<string> SelectedItemPaths { get; private set; } = Enumerable.Empty<string>();

        public void Initialize(IEnumerable<string> selectedItemPaths)
        {
            SelectedItemPaths = selectedItemPaths.ToList();
        }

        /// <summary>
        /// Returns the extension's menu, or null when it does not want to show one.
        /// </summary>
        public ContextMenuStrip QueryContextMenu()
        {
            return CanShowMenu() ? CreateMenu() : null;
        }

        protected abstract bool CanShowMenu();

        protected abstract ContextMenuStrip CreateMenu();
    }
}
