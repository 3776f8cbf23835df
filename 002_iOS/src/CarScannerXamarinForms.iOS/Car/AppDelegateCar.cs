using System;
using System.Collections.Generic;
using CarPlay;
using CarScannerXamarinForms.CarPlay;
using CarScannerXamarinForms.Pages;
using CarScannerXamarinForms.PagesModels;
using CarScannerXamarinForms.iOS.CarPlay;
using Xamarin.Forms;
using iOSCarPlay = CarPlay;

namespace CarScannerXamarinForms.iOS
{
    [Foundation.Register("AppDelegateCar")]
    public class AppDelegateCar : CPTemplateApplicationSceneDelegate, ICarPlayDelegate
    {
        CPTabBarChangedMonitor TabChangedDelegate;
        CPInterfaceController _interfaceController;

        CPTabBarTemplate _tabBarTemplate;
        CPInformationTemplate _connectionStatePage;
        CPInformationTemplate _accelerationPage;
        CPInformationTemplate _dashboardInfoTemplate;
        CPListTemplate _dashboardPagesListPage;

        CPAlertTemplate _nonDismissableAlert;

        EventHandler<int> _userSelectedDashboardPageIndex;

        public int MaxListItems { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }
        public int MaxTextItems { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AppDelegateCar()
        {
        }

        bool IsInitialized;
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitOBD() {}
                
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Initialize() {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateStatusTab(KeyValuePair<string, string>[] newValues, ConnectButtonVisible button) {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateDashboardValues(KeyValuePair<string, string>[] newDashboardValues) {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateAcceleration(List<KeyValuePair<string, string>> newAccelerationValues, string speedTitle) {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OnUserSelectedDashboardPageIndex(int idx) {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateDashboardPagesList(List<KeyValuePair<string, int>> pages) {}

        public event EventHandler<int> UserSelectedDashboardPageIndex
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DidConnect(CPTemplateApplicationScene templateApplicationScene, CPInterfaceController interfaceController) {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DidDisconnect(CPTemplateApplicationScene templateApplicationScene, CPInterfaceController interfaceController) {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OpenDashboard(string title) {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private async void Instance_NavigatedEvent(CPTemplate newTemplate) {}
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Callback_DismissAlert(CPAlertAction btn) {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Callback_ListItem(iOSCarPlay.ICPSelectableListItem sender, Action block) {}
    }
}
