/*
 * Handler signature for a list of products delivered by a sender.
 */
using System.Collections.Generic;

namespace CarScannerXamarinForms
{
    public delegate void ProductsReceivedEvent(object sender, List<IProduct> products);
}
