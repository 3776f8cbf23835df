/*
 * Tab bar delegate that passes the newly selected CarPlay template to a callback. The callback
 * runs only when the selection differs from the last one reported, and the first selection is
 * always reported because currentTemplate starts null.
 */
using CarPlay;
using Foundation;
using System;
using UIKit;

namespace CarScannerXamarinForms.iOS.CarPlay
{
    class CPTabBarChangedMonitor : CPTabBarTemplateDelegate
    {
        CPTabBarTemplate tabBar = null;
        CPTemplate currentTemplate = null;
        public Action<CPTemplate> TemplateChanged = null;

        public CPTabBarChangedMonitor(CPTabBarTemplate tabBar, Action<CPTemplate> templateChanged)
        {
            this.tabBar = tabBar;
            this.TemplateChanged = templateChanged;
        }

        public override void DidSelectTemplate(CPTabBarTemplate tabBarTemplate, CPTemplate selectedTemplate)
        {
            if(TemplateChanged!=null && currentTemplate!=selectedTemplate)
            {
                currentTemplate = selectedTemplate;
                TemplateChanged(selectedTemplate);
            }
        }
    }
}
