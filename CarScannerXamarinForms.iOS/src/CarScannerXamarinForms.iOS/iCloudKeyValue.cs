/*
 * Implements IKeyPairStorage by writing bools, strings, longs and doubles into the default iCloud
 * key-value store. Each setter passes its key and value straight to
 * NSUbiquitousKeyValueStore.DefaultStore, which syncs values across devices signed in to the same
 * iCloud account.
 */
using CarScannerXamarinForms.Common;
using Foundation;

[assembly: Xamarin.Forms.Dependency(typeof(CarScannerXamarinForms.iOS.iCloudKeyValue))]
namespace CarScannerXamarinForms.iOS
{
    public class iCloudKeyValue : IKeyPairStorage
    {
        public void SetBool(string key, bool b)
        {
            NSUbiquitousKeyValueStore.DefaultStore.SetBool(key, b);
        }

        public void SetString(string key, string s)
        {
            NSUbiquitousKeyValueStore.DefaultStore.SetString(key, s);
        }

        public void SetLong(string key, long l)
        {
            NSUbiquitousKeyValueStore.DefaultStore.SetLong(key, l);
        }

        public void SetDouble(string key, double d)
        {
            NSUbiquitousKeyValueStore.DefaultStore.SetDouble(key, d);
        }
    }
}
