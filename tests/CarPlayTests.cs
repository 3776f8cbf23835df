/*
 * Tests AppDelegateCar, the CarPlay scene delegate, against a scriptable CPInterfaceController.
 * Connect creates a delegate, connects it to a new controller and returns the three tab templates
 * under the root tab bar. The tests then push updates through the delegate's methods and read back
 * template titles, items and actions. Shown renders each item as "Title=Detail". Templates pushed
 * over the tab bar, such as a dashboard, show in controller.Templates and TopTemplate.
 */
using System.Collections.Generic;
using System.Linq;
using CarPlay;
using CarScannerXamarinForms.CarPlay;
using CarScannerXamarinForms.iOS;
using Xamarin.Forms;
using Xunit;

public class CarPlayTests
{
	static KeyValuePair<string, string> Pair(string key, string value) => new KeyValuePair<string, string>(key, value);

	static (AppDelegateCar car, CPInterfaceController controller, CPTemplate[] tabs) Connect()
	{
		var car = new AppDelegateCar();
		var controller = new CPInterfaceController();
		car.DidConnect(new CPTemplateApplicationScene(), controller);
		return (car, controller, ((CPTabBarTemplate)controller.RootTemplate).Templates);
	}

	static string[] Shown(CPInformationTemplate template) => template.Items.Select(i => $"{i.Title}={i.Detail}").ToArray();

	[Fact]
	public void ConnectSetsATabBarOfThreeTabsAndHandsTheDelegateToTheApp()
	{
		var (car, controller, tabs) = Connect();
		Assert.Single(controller.Templates);
		Assert.IsType<CPInformationTemplate>(tabs[0]);
		Assert.IsType<CPInformationTemplate>(tabs[1]);
		Assert.IsType<CPListTemplate>(tabs[2]);
		// Connecting registers this delegate in DependencyService as the ICarPlayDelegate.
		Assert.Same(car, DependencyService.Get<ICarPlayDelegate>());
	}

	[Fact]
	public void UpdatesShowTheirValues()
	{
		var (car, controller, tabs) = Connect();
		var status = (CPInformationTemplate)tabs[0];
		var acceleration = (CPInformationTemplate)tabs[1];

		car.UpdateStatusTab(new[] { Pair("State", "Disconnected") }, ConnectButtonVisible.Visible);
		Assert.Equal(new[] { "State=Disconnected" }, Shown(status));
		// A Visible button gives the status tab one action and Hidden removes it. The third update
		// shows that the items are replaced each time, not merged.
		Assert.Single(status.Actions);
		car.UpdateStatusTab(new[] { Pair("State", "Connected"), Pair("Protocol", "CAN") }, ConnectButtonVisible.Hidden);
		Assert.Equal(new[] { "State=Connected", "Protocol=CAN" }, Shown(status));
		Assert.Empty(status.Actions);
		car.UpdateStatusTab(new[] { Pair("State", "Disconnected") }, ConnectButtonVisible.Visible);
		Assert.Equal(new[] { "State=Disconnected" }, Shown(status));

		car.UpdateAcceleration(new List<KeyValuePair<string, string>> { Pair("0-100", "8.1 s"), Pair("0-200", "21 s") }, "km/h");
		// The second update replaces all items, so "0-200" is gone, and the title becomes the
		// string passed with it.
		car.UpdateAcceleration(new List<KeyValuePair<string, string>> { Pair("0-100", "7.9 s") }, "0-100 km/h");
		Assert.Equal("0-100 km/h", acceleration.Title);
		Assert.Equal(new[] { "0-100=7.9 s" }, Shown(acceleration));

		car.OpenDashboard("Engine");
		car.UpdateDashboardValues(new[] { Pair("RPM", "850") });
		// OpenDashboard pushes an information template titled with the given name, and
		// UpdateDashboardValues fills that template.
		var dashboard = (CPInformationTemplate)controller.TopTemplate;
		Assert.Equal("Engine", dashboard.Title);
		Assert.Equal(new[] { "RPM=850" }, Shown(dashboard));
	}

	[Fact]
	public void ConnectButtonPresentsTheAlertAndItsActionDismissesIt()
	{
		var (car, controller, tabs) = Connect();
		car.UpdateStatusTab(new[] { Pair("State", "Disconnected") }, ConnectButtonVisible.Visible);
		((CPInformationTemplate)tabs[0]).Actions[0].Press();
		var alert = Assert.IsType<CPAlertTemplate>(controller.PresentedTemplate);
		alert.Actions[0].Press();
		Assert.Null(controller.PresentedTemplate);
	}

	[Fact]
	public void SelectingAListedDashboardRaisesItsIndexAndTheAppOpensIt()
	{
		var (car, controller, tabs) = Connect();
		var list = (CPListTemplate)tabs[2];
		// One page more than MaxListItems is passed; the list keeps only the first MaxListItems
		// and drops the rest.
		var pages = Enumerable.Range(0, car.MaxListItems + 1).Select(i => new KeyValuePair<string, int>("Page " + i, i)).ToList();
		car.UpdateDashboardPagesList(pages);
		Assert.Equal(pages.Take(car.MaxListItems).Select(p => p.Key), list.Sections[0].Items.Select(i => i.Text));

		var selected = new List<int>();
		// The handler opens the dashboard as the app would, so selecting item 1 both raises index
		// 1 and pushes a template titled "Page 1".
		car.UserSelectedDashboardPageIndex += (s, idx) => { selected.Add(idx); car.OpenDashboard(pages[idx].Key); };
		Assert.True(list.SelectItem(1));
		Assert.Equal(new[] { 1 }, selected);
		Assert.Equal("Page 1", ((CPInformationTemplate)controller.TopTemplate).Title);
	}

	[Fact]
	public void ChangingTabShowsTheTabItself()
	{
		var (car, controller, tabs) = Connect();
		car.OpenDashboard("Engine");
		// The dashboard sits over the tab bar, and selecting a tab pops back to the root template
		// alone.
		Assert.Equal(2, controller.Templates.Length);
		((CPTabBarTemplate)controller.RootTemplate).SelectTab(1);
		Assert.Single(controller.Templates);
	}

	[Fact]
	public void DisconnectLetsTheCarGo()
	{
		var (car, controller, tabs) = Connect();
		// After DidDisconnect, OpenDashboard pushes nothing onto the old controller.
		car.DidDisconnect(new CPTemplateApplicationScene(), controller);
		car.OpenDashboard("Engine");
		Assert.Single(controller.Templates);
	}
}
