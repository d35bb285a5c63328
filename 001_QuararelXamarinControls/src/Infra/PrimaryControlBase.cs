using Xamarin.Forms;

namespace Quararel.Xamarin.Infra
{
    /// <summary>
    /// Base of the library's composite controls (DropDownList): a ContentView whose subclasses
    /// set their own Content.
    /// </summary>
    public abstract class PrimaryControlBase : ContentView
    {
    }
}
