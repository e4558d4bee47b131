/*
 * Declares read-only strings that name in-app purchase notifications for a login request, a login
 * error, a product request and a failed or succeeded transaction; each value is the same text as
 * its field name.
 */
namespace EvriNia.Utilities
{
    public static class InAppPurchaseNotificationName
    {
        public static readonly string InAppPurchaseManagerRequestLoginNofication = "InAppPurchaseManagerRequestLoginNofication";
        public static readonly string InAppPurchaseManagerErrorLoginNofication = "InAppPurchaseManagerErrorLoginNofication";
        public static readonly string InAppPurchaseManagerRequestProductNofication = "InAppPurchaseManagerRequestProductNofication";
        public static readonly string InAppPurchaseManagerTransactionFailedNotification = "InAppPurchaseManagerTransactionFailedNotification";
        public static readonly string InAppPurchaseManagerTransactionSucceededNotification = "InAppPurchaseManagerTransactionSucceededNotification";
    }
}
