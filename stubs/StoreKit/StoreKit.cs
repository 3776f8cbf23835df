// Stand-in for Xamarin.iOS StoreKit (the App Store) as the in-app purchase files call it: products requests, the
// payment queue and its observers, the receipt refresh. It is an unpaid store: the catalogue is empty, a payment ends
// in a Failed transaction, a restore restores nothing, a receipt refresh fails as there is no receipt. Answers come
// later, off the caller's call, as StoreKit's do. Only a test's own call to AppStoreStandIn fills the catalogue, takes
// the device offline or pushes a Purchased transaction.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Foundation;

namespace StoreKit
{
	public enum SKPaymentTransactionState { Purchasing, Purchased, Failed, Restored, Deferred }

	public class SKProduct : NSObject
	{
		internal SKProduct(string productIdentifier, string localizedTitle, decimal price)
		{
			ProductIdentifier = productIdentifier;
			LocalizedTitle = localizedTitle;
			Price = price;
		}

		public string ProductIdentifier { get; }
		public string LocalizedTitle { get; }
		public decimal Price { get; }
	}

	public class SKProductsResponse : NSObject
	{
		internal SKProductsResponse(SKProduct[] products, string[] invalidProducts) { Products = products; InvalidProducts = invalidProducts; }

		public SKProduct[] Products { get; }
		public string[] InvalidProducts { get; }
	}

	public class SKRequestDelegate : NSObject
	{
		public virtual void RequestFailed(SKRequest request, NSError error) { }
		public virtual void RequestFinished(SKRequest request) { }
	}

	public class SKProductsRequestDelegate : SKRequestDelegate
	{
		public virtual void ReceivedResponse(SKProductsRequest request, SKProductsResponse response) { }
	}

	public abstract class SKRequest : NSObject
	{
		public SKRequestDelegate Delegate { get; set; }

		public void Start() => Task.Run(Answer);

		internal abstract void Answer();
	}

	public class SKProductsRequest : SKRequest
	{
		readonly string[] productIdentifiers;

		public SKProductsRequest(NSSet productIdentifiers) { this.productIdentifiers = productIdentifiers.ToArray<NSString>().Select(s => (string)s).ToArray(); }

		internal override void Answer()
		{
			if (AppStoreStandIn.Offline)
			{
				Delegate?.RequestFailed(this, new NSError(new NSString("NSURLErrorDomain"), -1009, "The Internet connection appears to be offline."));
				return;
			}
			var products = AppStoreStandIn.Catalogue.Where(p => productIdentifiers.Contains(p.ProductIdentifier)).ToArray();
			var invalid = productIdentifiers.Where(id => !products.Any(p => p.ProductIdentifier == id)).ToArray();
			(Delegate as SKProductsRequestDelegate)?.ReceivedResponse(this, new SKProductsResponse(products, invalid));
			Delegate?.RequestFinished(this);
		}
	}

	public class SKReceiptRefreshRequest : SKRequest
	{
		public SKReceiptRefreshRequest(NSDictionary receiptProperties) { }

		internal override void Answer() => Delegate?.RequestFailed(this, new NSError(new NSString("SKErrorDomain"), 0, "No receipt: nothing was bought on this store."));
	}

	public class SKPayment : NSObject
	{
		SKPayment(string productIdentifier) { ProductIdentifier = productIdentifier; }

		public string ProductIdentifier { get; }

		public static SKPayment CreateFrom(string identifier) => new SKPayment(identifier);
	}

	public class SKPaymentTransaction : NSObject
	{
		internal SKPaymentTransaction(SKPayment payment, SKPaymentTransactionState state, NSError error)
		{
			Payment = payment;
			TransactionState = state;
			Error = error;
			TransactionIdentifier = state == SKPaymentTransactionState.Purchased ? Guid.NewGuid().ToString("N") : null;
			TransactionDate = NSDate.Now;
		}

		public SKPayment Payment { get; }
		public SKPaymentTransactionState TransactionState { get; }
		public string TransactionIdentifier { get; }
		public NSDate TransactionDate { get; }
		public NSError Error { get; }
	}

	public abstract class SKPaymentTransactionObserver : NSObject
	{
		public abstract void UpdatedTransactions(SKPaymentQueue queue, SKPaymentTransaction[] transactions);
		public virtual void RemovedTransactions(SKPaymentQueue queue, SKPaymentTransaction[] transactions) { }
		public virtual void RestoreCompletedTransactionsFailedWithError(SKPaymentQueue queue, NSError error) { }
		public virtual void RestoreCompletedTransactionsFinished(SKPaymentQueue queue) { }
	}

	/// <summary>Keeps the transactions not yet finished and tells its observers of every change.</summary>
	public class SKPaymentQueue : NSObject
	{
		public static SKPaymentQueue DefaultQueue { get; } = new SKPaymentQueue();

		readonly List<SKPaymentTransactionObserver> observers = new List<SKPaymentTransactionObserver>();
		readonly List<SKPaymentTransaction> transactions = new List<SKPaymentTransaction>();

		public SKPaymentTransaction[] Transactions { get { lock (transactions) return transactions.ToArray(); } }

		public SKPaymentTransactionObserver[] TransactionObservers { get { lock (observers) return observers.ToArray(); } }

		public void AddTransactionObserver(SKPaymentTransactionObserver observer)
		{
			lock (observers)
				if (!observers.Contains(observer))
					observers.Add(observer);
		}

		public void RemoveTransactionObserver(SKPaymentTransactionObserver observer)
		{
			lock (observers)
				observers.Remove(observer);
		}

		public void AddPayment(SKPayment payment) =>
			Update(new SKPaymentTransaction(payment, SKPaymentTransactionState.Failed, new NSError(new NSString("SKErrorDomain"), 0, "The App Store stand-in takes no payment.")));

		public void RestoreCompletedTransactions() => Notify(o => o.RestoreCompletedTransactionsFinished(this));

		public void FinishTransaction(SKPaymentTransaction transaction)
		{
			lock (transactions)
				if (!transactions.Remove(transaction))
					return;
			Notify(o => o.RemovedTransactions(this, new[] { transaction }));
		}

		internal void Update(SKPaymentTransaction transaction)
		{
			lock (transactions)
				transactions.Add(transaction);
			Notify(o => o.UpdatedTransactions(this, new[] { transaction }));
		}

		void Notify(Action<SKPaymentTransactionObserver> callback)
		{
			SKPaymentTransactionObserver[] current;
			lock (observers)
				current = observers.ToArray();
			Task.Run(() => Array.ForEach(current, callback));
		}
	}

	/// <summary>What only a test may do to the store: put products on sale, take the device offline, complete a purchase.</summary>
	public static class AppStoreStandIn
	{
		static readonly List<SKProduct> catalogue = new List<SKProduct>();

		internal static SKProduct[] Catalogue { get { lock (catalogue) return catalogue.ToArray(); } }

		public static void AddProduct(string productIdentifier, string localizedTitle, decimal price)
		{
			lock (catalogue)
				catalogue.Add(new SKProduct(productIdentifier, localizedTitle, price));
		}

		public static void ClearCatalogue()
		{
			lock (catalogue)
				catalogue.Clear();
		}

		/// <summary>When set, products requests fail as they would without a network.</summary>
		public static bool Offline { get; set; }

		/// <summary>The store completes a purchase of the product and hands it to the queue.</summary>
		public static SKPaymentTransaction PushPurchasedTransaction(string productIdentifier)
		{
			var transaction = new SKPaymentTransaction(SKPayment.CreateFrom(productIdentifier), SKPaymentTransactionState.Purchased, null);
			SKPaymentQueue.DefaultQueue.Update(transaction);
			return transaction;
		}
	}
}
