/*
 * Contract through which shared code drives a CarPlay screen: it reads the list and text limits,
 * pushes status, dashboard and acceleration values as key-value pairs, lists the dashboard pages
 * and opens one, and hears page picks through an event.
 */
using System;
using System.Collections.Generic;

namespace CarScannerXamarinForms.CarPlay
{
    public interface ICarPlayDelegate
    {
        int MaxListItems { get; }

        int MaxTextItems { get; }

        void UpdateStatusTab(KeyValuePair<string, string>[] newValues, ConnectButtonVisible button);

        void UpdateDashboardValues(KeyValuePair<string, string>[] newDashboardValues);

        void UpdateAcceleration(List<KeyValuePair<string, string>> newAccelerationValues, string speedTitle);

        void OnUserSelectedDashboardPageIndex(int idx);

        void UpdateDashboardPagesList(List<KeyValuePair<string, int>> pages);

        event EventHandler<int> UserSelectedDashboardPageIndex;

        void OpenDashboard(string title);
    }
}
