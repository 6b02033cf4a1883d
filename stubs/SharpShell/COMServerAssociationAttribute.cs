// Stand-in for the SharpShell library (no package registry here serves it): the attribute that
// tells the shell which items a server extends. Only what DisableMultiSelect uses.
using System;

namespace SharpShell.Attributes
{
    public enum AssociationType
    {
        AllFilesAndFolders
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class COMServerAssociationAttribute : Attribute
    {
        public COMServerAssociationAttribute(AssociationType associationType)
        {
        }
    }
}
