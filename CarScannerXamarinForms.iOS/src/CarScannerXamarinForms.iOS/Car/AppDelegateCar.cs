/*
 * Drives the CarPlay screen as a template scene delegate and lets shared code update it through
 * ICarPlayDelegate. On the first DidConnect it builds a tab bar with connection, acceleration and
 * dashboard-list tabs, plus a dashboard detail template and an alert, and then registers itself as
 * the ICarPlayDelegate singleton; these templates survive disconnects and are reused. The update
 * methods rewrite template contents, OpenDashboard pushes the detail template, and picking a row
 * in the dashboard list raises UserSelectedDashboardPageIndex with that row's position. The
 * interface controller is held only between connect and disconnect, so calls guarded with ?. do
 * nothing while CarPlay is disconnected.
 */
using System;
using System.Collections.Generic;
using CarPlay;
using CarScannerXamarinForms.CarPlay;
using CarScannerXamarinForms.Pages;
using CarScannerXamarinForms.iOS.CarPlay;
using Xamarin.Forms;
using iOSCarPlay = CarPlay;

namespace CarScannerXamarinForms.iOS
{
    [Foundation.Register("AppDelegateCar")]
    public class AppDelegateCar : CPTemplateApplicationSceneDelegate, ICarPlayDelegate
    {
        /// <summary>
        /// Kept in a field so the tab bar's delegate object stays referenced for as long as this
        /// scene delegate lives.
        /// </summary>
        CPTabBarChangedMonitor TabChangedDelegate;
        CPInterfaceController _interfaceController;

        CPTabBarTemplate _tabBarTemplate;
        CPInformationTemplate _connectionStatePage;
        CPInformationTemplate _accelerationPage;
        CPInformationTemplate _dashboardInfoTemplate;
        CPListTemplate _dashboardPagesListPage;

        CPAlertTemplate _nonDismissableAlert;

        /// <summary>
        /// Backing delegate for UserSelectedDashboardPageIndex; Callback_ListItem raises it through
        /// OnUserSelectedDashboardPageIndex.
        /// </summary>
        EventHandler<int> _userSelectedDashboardPageIndex;

        public int MaxListItems { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }
        public int MaxTextItems { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AppDelegateCar()
        {
            // Sets how many rows UpdateDashboardPagesList may create, taken from the CarPlay list
            // template's limit.
            MaxListItems = CPListTemplate.MaximumItemCount;
            MaxTextItems = 10;
        }

        /// <summary>
        /// Stays true after DidDisconnect, so a reconnect reuses the same templates instead of
        /// building new ones.
        /// </summary>
        bool IsInitialized;
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitOBD()
        {
            DependencyService.RegisterSingleton<ICarPlayDelegate>(this);
        }
                
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Initialize()
        {
            if (IsInitialized)
                return;
            IsInitialized = true;

            _connectionStatePage = new CPInformationTemplate("Connection", CPInformationTemplateLayout.Leading, new CPInformationItem[0], new CPTextButton[0]);
            _accelerationPage = new CPInformationTemplate("Acceleration", CPInformationTemplateLayout.Leading, new CPInformationItem[0], new CPTextButton[0]);
            _dashboardPagesListPage = new CPListTemplate("Dashboards", new CPListSection[0]);
            // Not a tab: OpenDashboard pushes this template on top of the tab bar, and
            // UpdateDashboardValues fills it.
            _dashboardInfoTemplate = new CPInformationTemplateWithCustomBackButton();
            _tabBarTemplate = new CPTabBarTemplate(new CPTemplate[] { _connectionStatePage, _accelerationPage, _dashboardPagesListPage });
            // Tab changes are routed to Instance_NavigatedEvent, which pops back to the root.
            TabChangedDelegate = new CPTabBarChangedMonitor(_tabBarTemplate, Instance_NavigatedEvent);
            _tabBarTemplate.Delegate = TabChangedDelegate;
            // The alert's single action has cancel style and only dismisses the alert; the Connect
            // button on the status tab presents it.
            _nonDismissableAlert = new CPAlertTemplate(new[] { "Connect to the adapter in the app on your phone" }, new[] { new CPAlertAction(AppResources.Ok, CPAlertActionStyle.Cancel, Callback_DismissAlert) });

            // Registration comes last, so code that resolves ICarPlayDelegate from
            // DependencyService gets this instance only after every template above exists.
            InitOBD();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateStatusTab(KeyValuePair<string, string>[] newValues, ConnectButtonVisible button)
        {
            CPInfoTabHelper.UpdateItems(_connectionStatePage, newValues);
            // Any value other than Visible sets the actions to an empty array, which removes the
            // button. With Visible, tapping Connect presents the alert, which only tells the user
            // to connect from the phone.
            _connectionStatePage.Actions = button == ConnectButtonVisible.Visible
                ? new[] { new CPTextButton("Connect", CPTextButtonStyle.Confirm, b => _interfaceController?.PresentTemplate(_nonDismissableAlert, true)) }
                : new CPTextButton[0];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateDashboardValues(KeyValuePair<string, string>[] newDashboardValues)
        {
            CPInfoTabHelper.UpdateItems(_dashboardInfoTemplate, newDashboardValues);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateAcceleration(List<KeyValuePair<string, string>> newAccelerationValues, string speedTitle)
        {
            // The tab title is replaced with speedTitle before the items are rewritten.
            _accelerationPage.Title = speedTitle;
            CPInfoTabHelper.UpdateItems(_accelerationPage, newAccelerationValues);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OnUserSelectedDashboardPageIndex(int idx)
        {
            _userSelectedDashboardPageIndex?.Invoke(this, idx);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateDashboardPagesList(List<KeyValuePair<string, int>> pages)
        {
            var items = new List<CPListItem>();
            // Both bounds apply: if the limit were 12 and 20 pages came in, only the first 12
            // would become rows. The int value of each pair is ignored; only the key is shown.
            for (int i = 0; i < pages.Count && i < MaxListItems; i++)
            {
                var item = new CPListItem(pages[i].Key, null);
                // Rows are added in the same order as pages, so a row's position in the section
                // equals its index in pages; Callback_ListItem relies on this.
                item.Handler = Callback_ListItem;
                items.Add(item);
            }
            // Each call replaces the whole list with one section, so Sections[0] is always the one
            // Callback_ListItem searches.
            _dashboardPagesListPage.UpdateSections(new[] { new CPListSection(items.ToArray()) });
        }

        public event EventHandler<int> UserSelectedDashboardPageIndex
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                _userSelectedDashboardPageIndex += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                _userSelectedDashboardPageIndex -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DidConnect(CPTemplateApplicationScene templateApplicationScene, CPInterfaceController interfaceController)
        {
            // The controller is stored first, and SetRootTemplate comes after Initialize because
            // _tabBarTemplate is null until the first Initialize.
            _interfaceController = interfaceController;
            Initialize();
            _interfaceController.SetRootTemplate(_tabBarTemplate, false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DidDisconnect(CPTemplateApplicationScene templateApplicationScene, CPInterfaceController interfaceController)
        {
            // Only the controller is dropped; the templates and the DependencyService registration
            // remain, so update calls still change the templates while disconnected.
            _interfaceController = null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OpenDashboard(string title)
        {
            // The title is set even while disconnected; the push happens only while a controller
            // is held.
            _dashboardInfoTemplate.Title = title;
            _interfaceController?.PushTemplate(_dashboardInfoTemplate, true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private async void Instance_NavigatedEvent(CPTemplate newTemplate)
        {
            // Selecting another tab pops any pushed dashboard detail without animation, so the new
            // tab shows its own root.
            await _interfaceController.PopToRootTemplateAsync(false);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Callback_DismissAlert(CPAlertAction btn)
        {
            _interfaceController?.DismissTemplate(true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Callback_ListItem(iOSCarPlay.ICPSelectableListItem sender, Action block)
        {
            // Example: tapping the third row makes IndexOf return 2, so subscribers receive 2,
            // which matches pages[2] from the last UpdateDashboardPagesList call; a row that is
            // not found gives -1.
            OnUserSelectedDashboardPageIndex(Array.IndexOf(_dashboardPagesListPage.Sections[0].Items, sender));
            // The completion block that CarPlay passes with the selection is invoked after
            // subscribers have run, which ends the row's selection handling.
            block();
        }
    }
}
