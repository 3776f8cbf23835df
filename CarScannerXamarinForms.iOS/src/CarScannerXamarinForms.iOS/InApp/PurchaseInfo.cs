/*
 * Read-only record of one purchase, holding the product id, purchase time and transaction id. It
 * is filled only through a constructor and exposed via IPurchaseInfo.
 */
using CarScannerXamarinForms.InApp;
using System;

namespace CarScannerXamarinForms.iOS.InApp
{
    public class PurchaseInfo : IPurchaseInfo
    {
        private string m_ProductId;
        public string ProductId
        {
            get
            {
                return m_ProductId;
            }
            private set
            {
                m_ProductId = value;
            }
        }

        private DateTime m_PurchaseTime;
        public DateTime PurchaseTime
        {
            get
            {
                return m_PurchaseTime;
            }
            private set
            {
                m_PurchaseTime = value;
            }
        }

        private string m_TransactionId;

        public string TransactionId
        {
            get
            {
                return m_TransactionId;
            }
            private set
            {
                m_TransactionId = value;
            }
        }

        public PurchaseInfo(string productId, DateTime purchaseTime, string transactionId)
        {
            ProductId = productId;
            PurchaseTime = purchaseTime;
            TransactionId = transactionId;
        }

        /// <summary>
        /// Overload for StoreKit dates. It converts the NSDate with ToDateTime, so both
        /// constructors store a plain DateTime.
        /// </summary>
        public PurchaseInfo(string productId, Foundation.NSDate purchaseTime, string transactionId)
        {
            ProductId = productId;
            PurchaseTime = purchaseTime.ToDateTime();
            TransactionId = transactionId;
        }
    }
}
