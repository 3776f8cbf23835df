/*
 * CarPlay information template that discards any back button assigned to it.
 */
using CarPlay;

using UIKit;

namespace CarScannerXamarinForms.iOS.CarPlay
{
    internal class CPInformationTemplateWithCustomBackButton : CPInformationTemplate {
        public override CPBarButton BackButton {
            // Assignments are dropped; the base template never receives them.
            set
            {
            }
        }
    }
}
