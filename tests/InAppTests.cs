// In-app purchases on the unpaid App Store stand-in, receipt refresh and verification against the refusing server.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using CarScannerXamarinForms;
using CarScannerXamarinForms.DataAccess;
using CarScannerXamarinForms.InApp;
using CarScannerXamarinForms.iOS;
using CarScannerXamarinForms.iOS.InApp;
using CarScannerXamarinForms.Models;
using ReceiptVerification;
using StoreKit;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each test. The constructor subscribes, and Dispose undoes every
/// change to process-wide state: the StoreController handler, the observer, leftover queue
/// transactions, the catalogue, the offline flag, LastServiceIndex and the request cache.
/// </summary>
public class InAppTests : IDisposable
{
	/// <summary>
	/// Upper bound for every callback wait; WaitAsync throws TimeoutException when it is reached,
	/// which fails the test.
	/// </summary>
	static readonly TimeSpan Wait = TimeSpan.FromSeconds(5);

	/// <summary>
	/// Only goes on the payment queue in tests that add it explicitly; Dispose removes it in every
	/// case.
	/// </summary>
	readonly NewPaymentObserver observer = new NewPaymentObserver();
	readonly List<IPurchaseInfo> purchases = new List<IPurchaseInfo>();
	readonly List<string> errors = new List<string>();
	/// <summary>
	/// RunContinuationsAsynchronously keeps the awaiting test code from running inline on the
	/// thread that raises the event.
	/// </summary>
	readonly TaskCompletionSource<bool> actionFinished = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

	public InAppTests()
	{
		StoreController.Instance.Purchased += OnPurchased;
		// Errors and purchases may arrive on another thread, so each list is locked while it is
		// appended to.
		observer.OnError += (s, e) => { lock (errors) errors.Add(e); };
		// TrySetResult tolerates the event being raised more than once; only the first call
		// completes the task.
		observer.ActionFinished += (s, e) => actionFinished.TrySetResult(true);
	}

	void OnPurchased(object sender, IPurchaseInfo purchase) { lock (purchases) purchases.Add(purchase); }

	public void Dispose()
	{
		StoreController.Instance.Purchased -= OnPurchased;
		SKPaymentQueue.DefaultQueue.RemoveTransactionObserver(observer);
		// Finishing the leftover transactions, such as the failed ones some tests expect to
		// remain, leaves the next test an empty queue.
		foreach (var transaction in SKPaymentQueue.DefaultQueue.Transactions)
			SKPaymentQueue.DefaultQueue.FinishTransaction(transaction);
		AppStoreStandIn.ClearCatalogue();
		AppStoreStandIn.Offline = false;
		Settings.Current.LastServiceIndex = 0;
		Settings.Current.LocalRequestCache = new RequestCache();
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public async Task RequestProductData_AnswersWithTheCataloguesProducts(bool onSale)
	{
		// "unknown" is never in the catalogue, so the only product that can come back is "pro",
		// and only when it was added.
		if (onSale)
			AppStoreStandIn.AddProduct("pro", "Pro version", 4.99m);
		var inApp = new CustomInAppImplementation();
		var received = new TaskCompletionSource<List<IProduct>>(TaskCreationOptions.RunContinuationsAsynchronously);
		inApp.OnProductsReceived += (s, products) => received.TrySetResult(products);

		inApp.RequestProductData(new List<string> { "pro", "unknown" });

		var expected = onSale ? new[] { ("pro", "Pro version", 4.99m) } : new (string, string, decimal)[0];
		Assert.Equal(expected, (await received.Task.WaitAsync(Wait)).Select(p => (p.ProductId, p.Title, p.Price)));
	}

	[Fact]
	public async Task RequestProductData_Failing_RaisesError()
	{
		AppStoreStandIn.Offline = true;
		var inApp = new CustomInAppImplementation();
		var error = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
		inApp.Error += (s, e) => error.TrySetResult(e);

		inApp.RequestProductData(new List<string> { "pro" });

		Assert.Contains("offline", await error.Task.WaitAsync(Wait));
	}

	[Fact]
	public async Task Purchase_OnTheUnpaidStore_RaisesErrorWithTheStoresReasonAndFinishesNothing()
	{
		// Uses the shared NewPaymentObserver.Instance instead of the field observer, so the
		// finally block has to detach it itself.
		NewPaymentObserver.Attach();
		var inApp = new CustomInAppImplementation();
		inApp.Error += (s, e) => { lock (errors) errors.Add(e); };
		EventHandler finished = (s, e) => actionFinished.TrySetResult(true);
		NewPaymentObserver.Instance.ActionFinished += finished;
		try
		{
			inApp.Initialize();
			await Task.Delay(500);

			inApp.Purchase("pro");

			await actionFinished.Task.WaitAsync(Wait);
			// The purchase fails with the store's reason as the only error, raises no purchase,
			// and leaves its transaction unfinished in the queue in the Failed state.
			Assert.Equal(new[] { "The App Store stand-in takes no payment." }, errors);
			Assert.Empty(purchases);
			var left = Assert.Single(SKPaymentQueue.DefaultQueue.Transactions);
			Assert.Equal(("pro", SKPaymentTransactionState.Failed), (left.Payment.ProductIdentifier, left.TransactionState));
		}
		finally
		{
			NewPaymentObserver.Instance.ActionFinished -= finished;
			NewPaymentObserver.RemoveObserverFromQueue();
			inApp.Dispose();
		}
	}

	[Fact]
	public async Task PurchasedTransaction_IsAcceptedAndFinished()
	{
		SKPaymentQueue.DefaultQueue.AddTransactionObserver(observer);

		// Puts a purchased transaction on the queue, which the attached observer then receives.
		var transaction = AppStoreStandIn.PushPurchasedTransaction("pro");

		await actionFinished.Task.WaitAsync(Wait);
		var purchase = Assert.Single(purchases);
		Assert.Equal(("pro", transaction.TransactionIdentifier, transaction.TransactionDate.ToDateTime()), (purchase.ProductId, purchase.TransactionId, purchase.PurchaseTime));
		Assert.Empty(errors);
		// An empty queue shows that the observer finished the transaction after accepting it.
		Assert.Empty(SKPaymentQueue.DefaultQueue.Transactions);
	}

	[Fact]
	public async Task CheckForPendingTransactions_HandsOnOnlyThePendingPurchase()
	{
		// The field observer is not attached here. The failed "lite" purchase and the purchased
		// "pro" transaction only reach it through CheckForPendingTransactions, which hands on just
		// the purchase and leaves the failed one in the queue.
		new CustomInAppImplementation().Purchase("lite");
		AppStoreStandIn.PushPurchasedTransaction("pro");

		observer.CheckForPendingTransactions();

		await actionFinished.Task.WaitAsync(TimeSpan.FromSeconds(15));
		Assert.Equal("pro", Assert.Single(purchases).ProductId);
		Assert.Equal(SKPaymentTransactionState.Failed, Assert.Single(SKPaymentQueue.DefaultQueue.Transactions).TransactionState);
	}

	class RestoreObserver : SKPaymentTransactionObserver
	{
		public readonly TaskCompletionSource<bool> Finished = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
		public int Updated;
		/// <summary>
		/// Adds up transactions across calls, so zero means that no call reported any.
		/// </summary>
		public override void UpdatedTransactions(SKPaymentQueue queue, SKPaymentTransaction[] transactions) => Updated += transactions.Length;
		public override void RestoreCompletedTransactionsFinished(SKPaymentQueue queue) => Finished.TrySetResult(true);
	}

	[Fact]
	public async Task Restore_AsksTheQueueAndRestoresNothing()
	{
		var restoring = new RestoreObserver();
		SKPaymentQueue.DefaultQueue.AddTransactionObserver(restoring);
		try
		{
			new CustomInAppImplementation().Restore();

			await restoring.Finished.Task.WaitAsync(Wait);
			Assert.Equal(0, restoring.Updated);
		}
		finally
		{
			SKPaymentQueue.DefaultQueue.RemoveTransactionObserver(restoring);
		}
	}

	[Theory]
	[InlineData(-1, 1, new[] { "b" })]
	[InlineData(-6, 1, new[] { "b", "c", "a" })]
	[InlineData(-7, 0, new[] { "a", "b", "c" })]
	public async Task OnlineVerification_ReturnsTheRefusal_GoingOverTheListFromLastServiceIndex(int refusal, int lastServiceIndex, string[] asked)
	{
		using (var server = new RefusingVerificationServer(refusal))
		{
			Settings.Current.LastServiceIndex = lastServiceIndex;

			var status = await StoreReceiptParser.OnlineVerification("receipt", new[] { server.Url("a"), server.Url("b"), server.Url("c") });

			// The status is the refusal code as an invariant-culture string, for example "-6".
			// LastServiceIndex is left as it was set.
			Assert.Equal(refusal.ToString(CultureInfo.InvariantCulture), status);
			Assert.Equal(asked, server.Pages);
			Assert.Equal(lastServiceIndex, Settings.Current.LastServiceIndex);
		}
	}

	[Fact]
	public async Task OnlineVerification_UnreachableServer_ReturnsEmpty()
	{
		var server = new RefusingVerificationServer(-1);
		var url = server.Url("a");
		// Disposing the server before the call means no entry answers, and the verification
		// returns an empty status instead of throwing.
		server.Dispose();

		Assert.Equal("", await StoreReceiptParser.OnlineVerification("receipt", new[] { url, url, url }));
	}

	[Fact]
	public async Task RefreshReceipt_WithoutReceipt_RecordsTheFailedRefresh()
	{
		StoreReceiptParser.RefreshReceipt();

		// RefreshReceipt works in the background, so the test polls up to 50 times at 100 ms
		// (about 5 s) until the cache records an error.
		for (int i = 0; i < 50 && Settings.Current.LocalRequestCache.Error == null; i++)
			await Task.Delay(100);
		var cache = Settings.Current.LocalRequestCache;
		Assert.Equal((false, false), (cache.Verified, cache.Succeeded));
		Assert.Contains("No receipt", cache.Error);
	}

	[Theory]
	[InlineData(true, "pro_version", -1, true, false, false)]
	[InlineData(false, "pro_version", -1, false, false, false)]
	[InlineData(true, "Subscription_Year", 1, true, true, false)]
	[InlineData(true, "subscription_year", -1, true, true, true)]
	public void OnlineResponseStructure_ChecksBundleSubscriptionAndExpiry(bool ownBundle, string productId, int expiresInDays, bool valid, bool subscription, bool expired)
	{
		var response = new OnlineResponseStructure
		{
			bundleId = ownBundle ? App.Constants.BundleId : "com.other.app",
			productId = productId,
			expirationDate = DateTimeOffset.UtcNow.AddDays(expiresInDays).ToUnixTimeMilliseconds(),
		};

		Assert.Equal((valid, subscription, expired), (response.IsValid, response.IsSubscription, response.IsExpired));
	}
}
