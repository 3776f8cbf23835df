/*
 * Contract for in-app purchases: initialize, request products by id, purchase, restore and free
 * resources; results come back through the events.
 */
using System;
using System.Collections.Generic;

namespace CarScannerXamarinForms
{
    public interface ICustomInAppManager
    {
        void Initialize();

        void FreeResources();

        void RequestProductData(List<string> productIds);

        event ProductsReceivedEvent OnProductsReceived;

        event EventHandler<string> Error;

        event EventHandler ActionFinished;

        void Purchase(string productID);

        void Restore();
    }
}
