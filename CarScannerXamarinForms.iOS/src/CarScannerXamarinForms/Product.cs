/*
 * Wraps a StoreKit SKProduct as an IProduct.
 */
using StoreKit;

namespace CarScannerXamarinForms
{
    public class Product : IProduct
    {
        private readonly SKProduct m_Product;

        public Product(SKProduct product)
        {
            m_Product = product;
        }

        /// <summary>
        /// These members read the wrapped product on each access, so a null product throws here,
        /// not in the constructor.
        /// </summary>
        public string ProductId => m_Product.ProductIdentifier;

        public string Title => m_Product.LocalizedTitle;

        public decimal Price => m_Product.Price;
    }
}
