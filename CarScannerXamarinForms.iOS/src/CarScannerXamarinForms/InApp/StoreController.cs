using System;
using System.Threading.Tasks;
using CarScannerXamarinForms.iOS.InApp;
using StoreKit;

namespace CarScannerXamarinForms.InApp
{
    public class StoreController
    {
        public static StoreController Instance { get; } = new StoreController();

        /// <summary>A purchase the store completed and the app accepted.</summary>
        public event EventHandler<IPurchaseInfo> Purchased;

        /// <summary>Answers whether the transactions in the given state are accepted and, if not, why.</summary>
        public Task<Tuple<bool, string>> TransactionsUpdated(SKPaymentTransaction[] transactions, string state)
        {
            // Only the first transaction is examined; an empty array throws
            // IndexOutOfRangeException.
            var transaction = transactions[0];
            if (state == "Failed")
                return Task.FromResult(Tuple.Create(false, transaction.Error?.LocalizedDescription ?? "The purchase failed."));

            // A purchase raises Purchased before answering accepted; any state other than Failed
            // or Purchased is accepted without an event.
            if (state == "Purchased")
                Purchased?.Invoke(this, new PurchaseInfo(transaction.Payment.ProductIdentifier, transaction.TransactionDate, transaction.TransactionIdentifier));

            return Task.FromResult(Tuple.Create(true, (string)null));
        }
    }
}
