/*
 * Declares a provider interface that adds no members to IProviderBase.
 */
namespace DallaNix.Adapter.Nt
{
    public interface INtProvider : IProviderBase
    {
    }
}
