/*
 * Event data carrying a list of in-app purchase products and a transaction identifier.
 */
using System;
using System.Collections.Generic;

namespace EvriNia.Utilities
{
    public class ProductEventArgs : EventArgs
    {
        #region Public Properties

        public List<InAppPurchaseProduct> products { get; set; }

        public string TransactionIdentifier { get; set; }

        #endregion
    }
}
