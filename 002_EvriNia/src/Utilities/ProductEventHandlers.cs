/*
 * Two delegate types with the same signature, each passing ProductEventArgs.
 */
namespace EvriNia.Utilities
{
    public delegate void EventProductHandler(object sender, ProductEventArgs e);

    public delegate void EventPurchaseHandler(object sender, ProductEventArgs e);
}
