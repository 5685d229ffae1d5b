/*
 * Empty internal class in the TORLAFEN.API namespace with no members.
 */
namespace TORLAFEN.API
{
    internal class NamespaceDoc
    {
    }
}
