/*
 * Handles App Store receipts. RefreshReceipt asks StoreKit for a new receipt when none is on disk
 * and reports the outcome to OnlineVerificationHelper's request cache. OnlineVerification sends
 * receipt data to a rotating list of remote verification servers and returns their status string.
 * The container classes model the JSON exchanged with those servers: Newtonsoft fills their
 * private fields through write-only setters, and computed properties read those fields. The
 * rotation position is kept in Settings.Current.LastServiceIndex, so successive calls begin at
 * different servers.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Foundation;
using MessageUI;
using StoreKit;
using CarScannerXamarinForms.PlatformAdapters;
using CarScannerXamarinForms.DataAccess;
using Xamarin.Forms;
using System.Net.NetworkInformation;
using CarScannerXamarinForms.Models;

namespace CarScannerXamarinForms.iOS.InApp
{
    /// <summary>
    /// Turns StoreKit's refresh callbacks into events, so StoreReceiptParser can attach static
    /// handlers.
    /// </summary>
    class ReceiptDelegateImplementation : SKRequestDelegate
    {
        public event EventHandler<SKRequest> OnFinished;
        public event EventHandler<NSError> OnError;
        public override void RequestFailed(SKRequest request, NSError error)
        {
            System.Diagnostics.Debug.WriteLine("F:" + error.LocalizedDescription);
            OnError?.Invoke(this, error);
        }

        /// <summary>
        /// Export binds this override to the Objective-C selector requestDidFinish:.
        /// </summary>
        [Export("requestDidFinish:")]
        public override void RequestFinished(SKRequest request)
        {
            System.Diagnostics.Debug.WriteLine("Finished Updated receipt. Ready to make request.");
            OnFinished?.Invoke(this, request);
        }
    }

    public class OnlineResponseStructure
    {
        private string m_bundleId;
        public string bundleId
        {
            set
            {
                m_bundleId = value;
            }
        }

        private long m_expirationDate;
        public long expirationDate
        {
            set
            {
                m_expirationDate = value;
            }
        }
        
        private string m_productId;

        /// <summary>
        /// The product counts as a subscription when its id contains "subscription", ignoring case.
        /// </summary>
        public bool IsSubscription
        {
            get
            {
                return m_productId.ToLower().Contains("subscription");
            }
        }

        public bool IsValid
        {
            get
            {
                // A response is valid only when its bundle id equals the app's configured
                // BundleId.
                return m_bundleId == CarScannerXamarinForms.App.Constants.BundleId;
            }
        }

        public bool IsExpired
        {
            get
            {
                // The expiry time is compared in Unix milliseconds. For example, if now is 2000
                // and the expiry is 1000, the product is expired. A product that is not a
                // subscription is never expired.
                return IsSubscription && NSDateExtentions.ToJavaTime(NSDate.Now) > m_expirationDate;
            }
        }

        public string productId
        {
            set
            {
                m_productId = value;
            }
        }
    }

    /// <summary>
    /// Data holds the server's status string. OnlineVerification treats "-6", "-7", null and empty
    /// as a failed attempt.
    /// </summary>
    public class VerificationResponseContainer
    {
        private string m_Data;
        public string Data
        {
            get
            {
                return m_Data;
            }
            set
            {
                m_Data = value;
            }
        }

        private int m_Signature;
        public int Signature
        {
            set
            {
                m_Signature = value;
            }
        }
    }

    public class VerificationRequestContainer
    {

        private string m_receipt;

        public VerificationRequestContainer(string receipt_data)
        {
            this.m_receipt = receipt_data;
        }
        public string receipt
        {
            set
            {
                m_receipt = value;
            }
        }
    }

    static class StoreReceiptParser
    {
        /// <summary>
        /// A refresh request is started only when no receipt file exists. The error handler reports
        /// false as the third argument and the finish handler reports true.
        /// </summary>
        public static void RefreshReceipt()
        {
            System.Diagnostics.Debug.WriteLine("----------------------------- TRY RefreshReceipt -----------------------------");
            var receiptData = NSData.FromUrl(NSBundle.MainBundle.AppStoreReceiptUrl);
            if (receiptData == null)
            {
                System.Diagnostics.Debug.WriteLine("SKReceiptRefreshRequest");
                var r_delegate = new ReceiptDelegateImplementation();
                var request = new SKReceiptRefreshRequest(receiptProperties: null);

                r_delegate.OnError += R_delegate_OnError;
                r_delegate.OnFinished += R_delegate_OnFinished;
                
                // The delegate is assigned before Start, so both callbacks reach the handlers.
                request.Delegate = r_delegate;
                request.Start();
            }
            else
            {
                System.Diagnostics.Debug.WriteLine("receiptData was not null");
            }
            System.Diagnostics.Debug.WriteLine("----------------------------- END refreshReceipt -----------------------------");
        }

        private static void R_delegate_OnError(object sender, NSError e)
        {
            OnlineVerificationHelper.InternalOnRequestCacheSave(Settings.Current.LocalRequestCache, false, false, e: e);
        }

        private static void R_delegate_OnFinished(object sender, SKRequest e)
        {
            OnlineVerificationHelper.InternalOnRequestCacheSave(Settings.Current.LocalRequestCache, false, true, e: null);
        }

        enum Servers
        {
            RegRu,
            Hostland,
            Google
        }

        /// <summary>
        /// Without an override list, the first server tried is the one after the stored index,
        /// wrapping from 2 to 0. With an override list, the stored index is used unchanged as the
        /// first position, and the stored index is not updated afterwards.
        /// </summary>
        public static async Task<string> OnlineVerification(string data, string[] overrideServerList = null)
        {
            try
            {
                string verificationStatus = null;

                int currentServerIndex = Settings.Current.LastServiceIndex;

                if (overrideServerList == null)
                {
                    if (currentServerIndex == 2)
                        currentServerIndex = 0;
                    else
                        currentServerIndex += 1;
                }

                string[] verificationServicesServers = overrideServerList ?? new string[]
                {
                    "https://verify-first.example/storereceipt_receipt_reg.php",
                    "https://verify-second.example/storereceipt_receipt_host.php",
                    "https://verify-third.example/storereceipt_receipt_google.php"
                };

                // Makes at most one attempt per server in the list.
                int count = verificationServicesServers.Length;
                while (count-- > 0)
                {
                    System.Diagnostics.Debug.WriteLine("[Current attempt] = " + currentServerIndex.ToString());
                    System.Diagnostics.Debug.WriteLine("[TRY REQUEST] = " + verificationServicesServers[currentServerIndex]);

                    var resultStatus = Newtonsoft.Json.JsonConvert.DeserializeObject<VerificationResponseContainer>(await VerifyMyProduct(data, verificationServicesServers[currentServerIndex]));
                    verificationStatus = resultStatus.Data;

                    System.Diagnostics.Debug.WriteLine("[VerifyMyProduct status] = " + verificationStatus);

                    // A status of "-6", "-7", null or empty moves on to the next server, wrapping
                    // from 2 to 0. Any other status ends the loop and is returned.
                    if (verificationStatus == "-6" || verificationStatus == "-7" || String.IsNullOrEmpty(verificationStatus))
                    {
                        if (currentServerIndex == 2)
                            currentServerIndex = 0;
                        else
                            currentServerIndex += 1;
                    }
                    else
                    {
                        break;
                    }
                }

                // Normally saves the index where the loop stopped, so the next call starts one
                // past it. For example, if the stored index is 0, the call starts at 1. If servers
                // 1 and 2 fail and 0 succeeds, the current index equals the stored one, so the
                // stored index is advanced to 1 and the next call starts at 2.
                if (overrideServerList == null)
                {
                    if (Settings.Current.LastServiceIndex != currentServerIndex)
                        Settings.Current.LastServiceIndex = currentServerIndex;
                    else if (currentServerIndex == 2)
                        Settings.Current.LastServiceIndex = 0;
                    else
                        Settings.Current.LastServiceIndex += 1;
                }

                // If every server failed, this is the last server's status.
                return verificationStatus;
            }
            catch(Exception ex)
            {
                Debug.WriteLine(ex.Message);
                // Any exception, such as a network error or unreadable JSON, yields an empty
                // string.
                return "";
            }
        }
        
        /// <summary>
        /// Sends a GET request with the receipt data URL-encoded into the data query parameter,
        /// using a new HttpClient on each call.
        /// </summary>
        static Task<string> VerifyMyProduct(string data, string url)
        {
            Uri requestUri = new Uri(url);
            HttpClient client = new HttpClient();
            return client.GetStringAsync(requestUri.AbsoluteUri + "?data=" + WebUtility.UrlEncode(data));
        }
    }
}
