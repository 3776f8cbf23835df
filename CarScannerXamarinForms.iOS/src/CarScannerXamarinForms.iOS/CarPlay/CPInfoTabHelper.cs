/*
 * Reconciles a CarPlay information template's rows with a list of key/value pairs. The two
 * UpdateItems overloads run the same steps, one for a List and one for an array. Each ends by
 * assigning a fresh array to the template's Items.
 */
using CarPlay;
using Foundation;
using System.Collections.Generic;
using System.Linq;
using UIKit;

namespace CarScannerXamarinForms.iOS.CarPlay
{
    static class CPInfoTabHelper
    {
        internal static void UpdateItems(CPInformationTemplate infoTemplate, List<KeyValuePair<string, string>> items)
        {
            var cpInfoItems = infoTemplate.Items.ToList();
            // Rows beyond the new count are dropped first, so an empty input removes every row.
            if (cpInfoItems.Count > items.Count)
                cpInfoItems.RemoveRange(items.Count, cpInfoItems.Count - items.Count);
            for(int i = 0; i < cpInfoItems.Count; i++)
            {
                var cpInfoItem = cpInfoItems[i];
                // Existing rows keep their title and take only the new value; the pair's Key is
                // not used here. Example: 3 rows and 5 pairs updates rows 0–2, then appends rows
                // for pairs 3 and 4, titled by their keys.
                cpInfoItems[i] = new CPInformationItem(cpInfoItem.Title, items[i].Value);
            }

            for(int i = cpInfoItems.Count; i < items.Count; i++)
            {
                var itemInfo = items[i];
                CPInformationItem cpInfoItem = new CPInformationItem(itemInfo.Key, itemInfo.Value);
                cpInfoItems.Add(cpInfoItem);
            }

            infoTemplate.Items = cpInfoItems.ToArray();
        }

        internal static void UpdateItems(CPInformationTemplate infoTemplate, KeyValuePair<string, string>[] items)
        {
            var cpInfoItems = infoTemplate.Items.ToList();
            if (cpInfoItems.Count > items.Length)
                cpInfoItems.RemoveRange(items.Length, cpInfoItems.Count - items.Length);
            for (int i = 0; i < cpInfoItems.Count; i++)
            {
                var cpInfoItem = cpInfoItems[i];
                cpInfoItems[i] = new CPInformationItem(cpInfoItem.Title, items[i].Value);
            }

            for (int i = cpInfoItems.Count; i < items.Length; i++)
            {
                var itemInfo = items[i];
                CPInformationItem cpInfoItem = new CPInformationItem(itemInfo.Key, itemInfo.Value);
                cpInfoItems.Add(cpInfoItem);
            }

            infoTemplate.Items = cpInfoItems.ToArray();
        }
    }
}
