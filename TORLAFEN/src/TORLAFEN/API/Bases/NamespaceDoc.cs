/*
 * Declares an empty internal class hidden from COM.
 */
namespace TORLAFEN.API.Bases {
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    internal class NamespaceDoc {
    }
}
