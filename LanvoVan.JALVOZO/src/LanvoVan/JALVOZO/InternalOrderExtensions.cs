/*
 * Two static helpers return an untyped pointer read from an OrderProfileBase or an Order, so
 * callers need an unsafe context.
 */
namespace LanvoVan.JALVOZO
{
    internal static class InternalOrderExtensions
    {
        public unsafe static void* GetCoreOrder(OrderProfileBase orderProfile)
        {
            return orderProfile.CoreOrderAndPushAgile;
        }

        public unsafe static void* GetCoreOrder(Order order)
        {
            return order.ConstCoreOrder;
        }
    }
}
