// Stand-in for Xamarin.iOS CarPlay: the templates, the interface controller and the scene delegate that the project
// calls, written from its callers. The head unit is plain: templates keep what they are given; the host's part (a
// test or the stand-in host) connects the car, taps tabs, list items and buttons, and reads what is shown.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Foundation;
using UIKit;

namespace CarPlay
{
	public enum CPInformationTemplateLayout { Leading, TwoColumn }
	public enum CPTextButtonStyle { Normal, Cancel, Confirm }
	public enum CPAlertActionStyle { Default, Cancel, Destructive }

	public class CPTemplate : NSObject
	{
	}

	public class CPBarButton : NSObject
	{
	}

	public class CPInformationItem : NSObject
	{
		public CPInformationItem(string title, string detail) { Title = title; Detail = detail; }
		public string Title { get; }
		public string Detail { get; }
	}

	public class CPTextButton : NSObject
	{
		readonly Action<CPTextButton> handler;

		public CPTextButton(string title, CPTextButtonStyle textStyle, Action<CPTextButton> handler) { Title = title; this.handler = handler; }
		public string Title { get; }

		/// <summary>The driver taps the button.</summary>
		public void Press() => handler(this);
	}

	public class CPInformationTemplate : CPTemplate
	{
		public CPInformationTemplate() { }

		public CPInformationTemplate(string title, CPInformationTemplateLayout layout, CPInformationItem[] items, CPTextButton[] actions)
		{
			Title = title;
			Items = items;
			Actions = actions;
		}

		public string Title { get; set; }
		public CPInformationItem[] Items { get; set; } = new CPInformationItem[0];
		public CPTextButton[] Actions { get; set; } = new CPTextButton[0];
		public virtual CPBarButton BackButton { get; set; }
	}

	public delegate void CPSelectableListItemHandler(ICPSelectableListItem item, Action completionBlock);

	public interface ICPSelectableListItem
	{
		string Text { get; }
		CPSelectableListItemHandler Handler { get; set; }
	}

	public class CPListItem : NSObject, ICPSelectableListItem
	{
		public CPListItem(string text, string detailText) { Text = text; DetailText = detailText; }
		public string Text { get; }
		public string DetailText { get; }
		public CPSelectableListItemHandler Handler { get; set; }
	}

	public class CPListSection : NSObject
	{
		public CPListSection(CPListItem[] items) { Items = items; }
		public CPListItem[] Items { get; }
	}

	public class CPListTemplate : CPTemplate
	{
		/// <summary>How many items the head unit shows in a list.</summary>
		public static int MaximumItemCount { get; set; } = 12;

		public CPListTemplate(string title, CPListSection[] sections) { Title = title; Sections = sections; }

		public string Title { get; }
		public CPListSection[] Sections { get; private set; }

		public void UpdateSections(CPListSection[] sections) => Sections = sections;

		/// <summary>The driver taps an item of the first section; true once its handler has called the completion.</summary>
		public bool SelectItem(int index)
		{
			var item = Sections[0].Items[index];
			var completed = false;
			item.Handler?.Invoke(item, () => completed = true);
			return completed;
		}
	}

	public abstract class CPTabBarTemplateDelegate : NSObject
	{
		public abstract void DidSelectTemplate(CPTabBarTemplate tabBarTemplate, CPTemplate selectedTemplate);
	}

	public class CPTabBarTemplate : CPTemplate
	{
		public CPTabBarTemplate(CPTemplate[] templates) { Templates = templates; }

		public CPTemplate[] Templates { get; }
		public CPTabBarTemplateDelegate Delegate { get; set; }

		/// <summary>The driver taps a tab.</summary>
		public void SelectTab(int index) => Delegate?.DidSelectTemplate(this, Templates[index]);
	}

	public class CPAlertAction : NSObject
	{
		readonly Action<CPAlertAction> handler;

		public CPAlertAction(string title, CPAlertActionStyle style, Action<CPAlertAction> handler) { Title = title; this.handler = handler; }
		public string Title { get; }

		/// <summary>The driver taps the action.</summary>
		public void Press() => handler(this);
	}

	public class CPAlertTemplate : CPTemplate
	{
		public CPAlertTemplate(string[] titleVariants, CPAlertAction[] actions) { TitleVariants = titleVariants; Actions = actions; }
		public string[] TitleVariants { get; }
		public CPAlertAction[] Actions { get; }
	}

	/// <summary>The head unit's screen: the root template, the templates pushed on it and the one presented over them.</summary>
	public class CPInterfaceController : NSObject
	{
		readonly List<CPTemplate> templates = new List<CPTemplate>();

		public CPTemplate RootTemplate => templates.FirstOrDefault();
		public CPTemplate TopTemplate => templates.LastOrDefault();
		public CPTemplate[] Templates => templates.ToArray();
		public CPTemplate PresentedTemplate { get; private set; }

		public void SetRootTemplate(CPTemplate rootTemplate, bool animated)
		{
			templates.Clear();
			templates.Add(rootTemplate);
		}

		public void PushTemplate(CPTemplate templateToPush, bool animated) => templates.Add(templateToPush);

		public Task<bool> PopToRootTemplateAsync(bool animated)
		{
			if (templates.Count > 1)
				templates.RemoveRange(1, templates.Count - 1);
			return Task.FromResult(true);
		}

		public void PresentTemplate(CPTemplate templateToPresent, bool animated) => PresentedTemplate = templateToPresent;

		public void DismissTemplate(bool animated) => PresentedTemplate = null;
	}

	public class CPTemplateApplicationScene : NSObject
	{
		/// <summary>The car the host has connected, if any.</summary>
		public static CPTemplateApplicationScene Connected { get; private set; }

		public CPTemplateApplicationSceneDelegate Delegate { get; private set; }
		public CPInterfaceController InterfaceController { get; } = new CPInterfaceController();

		/// <summary>The host connects a car: the app's scene delegate is made and told; returns what the head unit shows.</summary>
		public static string ConnectCar()
		{
			var delegateType = Assembly.GetEntryAssembly().GetTypes()
				.First(t => typeof(CPTemplateApplicationSceneDelegate).IsAssignableFrom(t) && t != typeof(CPTemplateApplicationSceneDelegate));
			Connected = new CPTemplateApplicationScene { Delegate = (CPTemplateApplicationSceneDelegate)Activator.CreateInstance(delegateType) };
			Connected.Delegate.DidConnect(Connected, Connected.InterfaceController);
			return Connected.Describe();
		}

		/// <summary>The host disconnects the car.</summary>
		public static void DisconnectCar()
		{
			Connected?.Delegate.DidDisconnect(Connected, Connected.InterfaceController);
			Connected = null;
		}

		/// <summary>The root's tabs and their items, one a line.</summary>
		public string Describe()
		{
			var text = new StringBuilder();
			var root = InterfaceController.RootTemplate;
			foreach (var tab in root is CPTabBarTemplate tabBar ? tabBar.Templates : new[] { root })
			{
				if (tab is CPInformationTemplate info)
				{
					text.AppendLine(info.Title);
					foreach (var item in info.Items)
						text.AppendLine($"  {item.Title}: {item.Detail}");
					foreach (var button in info.Actions)
						text.AppendLine($"  [{button.Title}]");
				}
				else if (tab is CPListTemplate list)
				{
					text.AppendLine(list.Title);
					foreach (var item in list.Sections.SelectMany(s => s.Items))
						text.AppendLine($"  - {item.Text}");
				}
			}
			return text.ToString();
		}
	}

	public class CPTemplateApplicationSceneDelegate : UIResponder
	{
		public virtual void DidConnect(CPTemplateApplicationScene templateApplicationScene, CPInterfaceController interfaceController) { }
		public virtual void DidDisconnect(CPTemplateApplicationScene templateApplicationScene, CPInterfaceController interfaceController) { }
	}
}
