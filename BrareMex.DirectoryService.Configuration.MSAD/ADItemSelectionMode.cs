/*
 * Declares a two-value enum whose members take the implicit values 0 and 1.
 */
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;

namespace BrareMex.DirectoryService.Configuration.MSAD
{
    public enum ADItemSelectionMode
    {
        ADItemSelectionObjectClass,
        ADItemSelectionAttribute
    }
}
