/*
 * Watches the StoreKit default payment queue and passes each transaction batch to the shared
 * StoreController, together with the name of the state. Purchased transactions are finished once
 * the controller reports success. Attach creates one static instance and registers it, and
 * RemoveObserverFromQueue unregisters it. Only the first transaction in a batch decides the state
 * and is the one finished, although the whole array goes to the controller. Listeners learn the
 * outcome through OnError and ActionFinished. CheckForPendingTransactions is a delayed sweep that
 * finishes transactions already in the Purchased state.
 */
using CarScannerXamarinForms.InApp;
using Foundation;
using StoreKit;
using System;
using System.Threading.Tasks;

namespace CarScannerXamarinForms.iOS.InApp
{
    public class NewPaymentObserver : SKPaymentTransactionObserver
    {
        public static NewPaymentObserver Instance;

        #region Private methods

        /// <summary>
        /// The enum member names, produced by ToString("F"), are the exact strings the controller
        /// receives, including the spelling "Defered".
        /// </summary>
        private enum temporary_state
        {
            None,

            Failed,

            Defered,

            Purchased,

            Purchasing,
        }

        /// <summary>
        /// States with no case here, such as Restored, map to None, so the batch is dropped without
        /// notifying the controller or raising any event.
        /// </summary>
        async Task NotificateStoreControllerPaymentProcessing(SKPaymentTransaction[] transactions, SKPaymentQueue queue)
        {
            if (transactions == null || transactions.Length == 0)
                return;

            temporary_state state;
            switch (transactions[0].TransactionState)
            {
                case SKPaymentTransactionState.Purchased: state = temporary_state.Purchased; break;
                case SKPaymentTransactionState.Failed: state = temporary_state.Failed; break;
                case SKPaymentTransactionState.Deferred: state = temporary_state.Defered; break;
                case SKPaymentTransactionState.Purchasing: state = temporary_state.Purchasing; break;
                default: state = temporary_state.None; break;
            }

            if (state == temporary_state.None)
                return;

            // Item1 of the result is the success flag, and Item2 is the message that is raised
            // through OnError.
            var purchaseResult = await CarScannerXamarinForms.InApp.StoreController.Instance.TransactionsUpdated(transactions, state.ToString("F"));
            // Only a purchase the controller accepted is finished. Failed, deferred and purchasing
            // transactions are left in the queue.
            if (state == temporary_state.Purchased && purchaseResult != null && purchaseResult.Item1)
            {
                System.Diagnostics.Debug.WriteLine("Finish transaction!!!");
                queue.FinishTransaction(transactions[0]);
            }
            else if (!purchaseResult.Item1)
            {
                onError?.Invoke(this, purchaseResult.Item2);
            }

            // Raised after every batch that reached the controller, whether it succeeded or
            // failed.
            ActionFinished?.Invoke(this, null);
        }

        /// <summary>
        /// Backing delegate for OnError. The explicit add and remove accessors forward to it.
        /// </summary>
        event EventHandler<string> onError;
        public event EventHandler<string> OnError
        {
            add { onError += value; }
            remove { onError -= value; }
        }

        public event EventHandler ActionFinished = null;

        #endregion Private methods

        #region Overronded methods

        /// <summary>
        /// Because this is async void, StoreKit returns without waiting for the controller call to
        /// finish.
        /// </summary>
        public async override void UpdatedTransactions(SKPaymentQueue queue, SKPaymentTransaction[] transactions)
        {
            await NotificateStoreControllerPaymentProcessing(transactions, queue);
        }

        /// <summary>
        /// Repeated calls reuse the same static instance rather than creating another observer.
        /// </summary>
        internal static void Attach()
        {
            if (Instance == null)
                Instance = new NewPaymentObserver();

            SKPaymentQueue.DefaultQueue.AddTransactionObserver(Instance);
        }

        /// <summary>
        /// After an 8-second wait, each Purchased transaction is reported and then finished at
        /// once. The controller task is not awaited, so the transaction is finished whatever the
        /// controller's result.
        /// </summary>
        public async void CheckForPendingTransactions()
        {
            await Task.Delay(8000);
            foreach (var tr in SKPaymentQueue.DefaultQueue.Transactions)
            {
                if (tr.TransactionState == SKPaymentTransactionState.Purchased)
                {
                    _ = CarScannerXamarinForms.InApp.StoreController.Instance.TransactionsUpdated(new SKPaymentTransaction[] { tr }, temporary_state.Purchased.ToString("F"));
                    SKPaymentQueue.DefaultQueue.FinishTransaction(tr);
                    ActionFinished?.Invoke(this, null);
                }
            }
        }

        public override void RestoreCompletedTransactionsFailedWithError(SKPaymentQueue queue, NSError error)
        {
            System.Diagnostics.Debug.WriteLine("RestorePurchasesFailedWithError: " + error.Description);
        }

        public override void RemovedTransactions(SKPaymentQueue queue, SKPaymentTransaction[] transactions)
        {
            System.Diagnostics.Debug.WriteLine("Тута ба беда");
        }

        public override void RestoreCompletedTransactionsFinished(SKPaymentQueue queue)
        {
            System.Diagnostics.Debug.WriteLine("RestoreCompletedTransactionsFinished!!![(1)]");
        }

        #endregion Overronded methods

        #region Statis methods

        /// <summary>
        /// Does nothing if Attach was never called.
        /// </summary>
        internal static void RemoveObserverFromQueue()
        {
            if (NewPaymentObserver.Instance != null)
                SKPaymentQueue.DefaultQueue.RemoveTransactionObserver(NewPaymentObserver.Instance);
        }

        #endregion Statis methods
    }
}
