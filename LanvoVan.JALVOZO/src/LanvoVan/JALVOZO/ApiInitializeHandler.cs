/*
 * Callback signature that receives the created API object and a creation exception.
 */
namespace LanvoVan.JALVOZO
{
    public delegate void ApiInitializeHandler(JALVOZO api, ApiCreationException ex);
}
