/*
 * A Label subclass that adds no members; only its type differs.
 */
using Xamarin.Forms;

namespace CarScannerXamarinForms
{
    public class HyperLinkLabel : Label
    {
    }
}
