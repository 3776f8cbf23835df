/*
 * Store product seen through its id, display title and decimal price.
 */
namespace CarScannerXamarinForms
{
    public interface IProduct
    {
        string ProductId { get; }

        string Title { get; }

        decimal Price { get; }
    }
}
