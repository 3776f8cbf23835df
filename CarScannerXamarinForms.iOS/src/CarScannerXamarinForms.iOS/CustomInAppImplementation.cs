/*
 * Bridges StoreKit to the shared ICustomInAppManager interface. RequestProductData starts an
 * SKProductsRequest with this object as its delegate. StoreKit then calls ReceivedResponse or
 * RequestFailed, which wrap the products in Product objects or pass along the error text, raising
 * OnProductsReceived or Error on the main thread. Purchase and Restore only hand work to the
 * default payment queue. Errors from NewPaymentObserver and the InAppAdPage ActionFinished event
 * are relayed through this class after Initialize subscribes to them, and Dispose unsubscribes.
 */
using CarScannerXamarinForms;
using CarScannerXamarinForms.iOS;
using CarScannerXamarinForms.iOS.InApp;
using Foundation;
using StoreKit;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(CarScannerXamarinForms.iOS.CustomInAppImplementation))]
namespace CarScannerXamarinForms.iOS
{
    public class CustomInAppImplementation : SKProductsRequestDelegate, ICustomInAppManager, IDisposable
    {
        List<PurchaseInfo> FoundPurchases;
        /// <summary>
        /// Backing delegate for OnProductsReceived, kept so ReceivedResponse can invoke it
        /// directly.
        /// </summary>
        ProductsReceivedEvent m_OnProductsReceived;
        /// <summary>
        /// Backing delegate for Error, raised both by RequestFailed and by errors relayed from
        /// NewPaymentObserver.
        /// </summary>
        EventHandler<string> m_OnError;
        public CustomInAppImplementation()
            : base()
        {
        }

        public void Initialize()
        {
            // The subscriptions are made in a continuation 100 ms later, so Initialize returns
            // before they exist; events fired in that window are not relayed.
            Task.Delay(100).ContinueWith((_) =>
            {
                CarScannerXamarinForms.Pages.InAppAdPage.ActionFinished += Instance_ActionFinished;
                NewPaymentObserver.Instance.OnError += Instance_OnError;
                Console.WriteLine("CustomInAppImplementation inited successfully");
            });
        }

        /// <summary>
        /// Relays ActionFinished twice: once immediately on the caller's thread and again about 100
        /// ms later on a thread-pool thread, so subscribers must tolerate a repeated call.
        /// </summary>
        void Instance_ActionFinished(object sender, EventArgs e)
        {
            ActionFinished?.Invoke(sender, e);
            Debug.WriteLine("ActionFinished");
            Task.Run(async () =>
            {
                await Task.Delay(100);
                ActionFinished?.Invoke(sender, e);
            });
        }

        void Instance_OnError(object sender, string e)
        {
            m_OnError?.Invoke(sender, e);
        }

        /// <summary>
        /// Removes the static and singleton subscriptions taken in Initialize; without this, those
        /// event sources keep this object reachable.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            CarScannerXamarinForms.Pages.InAppAdPage.ActionFinished -= Instance_ActionFinished;
            NewPaymentObserver.Instance.OnError -= Instance_OnError;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Asks the runtime for an immediate garbage collection of all generations.
        /// </summary>
        public void FreeResources()
        {
            System.GC.Collect();
            System.GC.WaitForFullGCComplete();
        }

        #region ICustomInAppManager implementation

        /// <summary>
        /// Each id becomes an NSString inside an NSSet, so duplicate ids collapse into one; the
        /// request reports back to this object through ReceivedResponse or RequestFailed.
        /// </summary>
        public void RequestProductData(List<string> productIds)
        {
            var nSString = productIds.Select(g => new NSString(g)).ToArray();
            var nsobjects = NSSet.MakeNSObjectSet<NSString>(nSString);
            SKProductsRequest pr = new SKProductsRequest(nsobjects);
            pr.Delegate = this;
            pr.Start();
        }

        /// <summary>
        /// The conversion and event are posted to the main thread so subscribers can touch the UI;
        /// an empty product list is still delivered, as an empty list.
        /// </summary>
        public override void ReceivedResponse(SKProductsRequest request, SKProductsResponse response)
        {
            var skproducts = response.Products;

            Device.BeginInvokeOnMainThread(() =>
            {
                var result_products = skproducts.Select(p => new Product(p) as IProduct).ToList();
                m_OnProductsReceived?.Invoke(this, result_products);
            });
        }
        public event ProductsReceivedEvent OnProductsReceived
        {
            add
            {
                m_OnProductsReceived += value;
            }
            remove
            {
                m_OnProductsReceived -= value;
            }
        }

        public event EventHandler<string> Error
        {
            add
            {
                m_OnError += value;
            }
            remove
            {
                m_OnError -= value;
            }
        }
        public event EventHandler ActionFinished;


        /// <summary>
        /// Only queues the payment for the product id; the outcome arrives through the payment
        /// queue's observer, not from this method.
        /// </summary>
        public void Purchase(string productID)
        {
            SKPaymentQueue.DefaultQueue.AddPayment(SKPayment.CreateFrom(productID));
        }

        public void Restore()
        {
            SKPaymentQueue.DefaultQueue.RestoreCompletedTransactions();
        }

        /// <summary>
        /// Only the error's Description text reaches subscribers, posted on the main thread.
        /// </summary>
        public override void RequestFailed(SKRequest request, NSError error)
        {
            var e = error.Description;
            Device.BeginInvokeOnMainThread(() =>
            {
                m_OnError?.Invoke(this, e);
            });
        }
        #endregion
    }
}
