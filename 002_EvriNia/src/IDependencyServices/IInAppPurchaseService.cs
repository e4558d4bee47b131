/*
 * Declares store calls for login, product lookup by a list of ids, purchase by id, and a payment
 * check. Finished and failed outcomes are raised as events typed with the shared product
 * delegates.
 */
using System;
using System.Collections.Generic;
using EvriNia.Utilities;

namespace EvriNia.IDependencyServices
{
    public interface IInAppPurchaseService
    {
        string RequestLogin();

        void RequestProduct(List<string> idAppStore);

        void PurchaseProduct(string id);

        void ItunesLogin();

        bool CanPayment();

        event EventHandler RequestLoginFinished;

        event EventHandler RequestLoginError;

        event EventProductHandler RequestProductFinished;

        event EventPurchaseHandler RequestPurchaseFinished;

        event EventPurchaseHandler RequestPurchaseFailed;
    }
}
