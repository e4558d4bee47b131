/*
 * Carries one purchasable product's identifier, display price, title, description and image
 * address as strings, plus a Prism command typed to receive a product. The parameterless
 * constructor leaves every property null, the other fills all five strings, and neither sets the
 * command.
 */
using Prism.Commands;

namespace EvriNia.Utilities
{
    public class InAppPurchaseProduct
    {
        #region Public Properties

        public string Id { get; set; }

        public string Price { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string ImageUrl { get; set; }

        public DelegateCommand<InAppPurchaseProduct> SubscriptionButtonItemClickCommand { get; set; }

        #endregion

        public InAppPurchaseProduct()
        {
        }

        public InAppPurchaseProduct(string id, string price, string title, string description, string imageUrl)
        {
            Id = id;
            Price = price;
            Title = title;
            Description = description;
            ImageUrl = imageUrl;
        }
    }
}
