/*
 * Contract to ask for an app review, optionally forcing the store open.
 */
namespace CarScannerXamarinForms
{
    public interface IRequestReview
    {
        void Request(bool forceOpenMarket);
    }
}
