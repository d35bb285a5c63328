/*
 * Shows a purchase order summary view with two bindable text colors, and turns a tap on its image
 * button into an InfoClicked event that carries the bound summary model. Both colors default to
 * black and bind two-way by default.
 */
using System;
using GARMEVIO.Mobile.Core.DataModels.View;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GARMEVIO.Mobile.Core.Pages
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class POSummaryTemplate : ContentView
  {
    public static readonly BindableProperty FontColorProperty =
        BindableProperty.Create(
            propertyName: "FontColor",
            returnType: typeof(Color),
            declaringType: typeof(POSummaryTemplate),
            defaultValue: Color.Black,
            defaultBindingMode: BindingMode.TwoWay);

    public static readonly BindableProperty SecondaryFontColorProperty =
    BindableProperty.Create(
            propertyName: "SecondaryFontColor",
            returnType: typeof(Color),
            declaringType: typeof(POSummaryTemplate),
            defaultValue: Color.Black,
            defaultBindingMode: BindingMode.TwoWay);

    public Color FontColor
    {
      get => (Color)GetValue(FontColorProperty);
      set
      {
        // Returning early when the color is unchanged skips both the SetValue call and the extra
        // change notification.
        if (FontColor == value)
          return;

        SetValue(FontColorProperty, value);
        OnPropertyChanged();
      }
    }

    public Color SecondaryFontColor
    {
      get => (Color)GetValue(SecondaryFontColorProperty);
      set
      {
        if (SecondaryFontColor == value)
          return;

        SetValue(SecondaryFontColorProperty, value);
        OnPropertyChanged();
      }
    }

    public POSummaryTemplate()
    {
      InitializeComponent();
    }

    /// <summary>
    /// The tap is ignored unless the BindingContext is a PurchaseOrderSummaryModel, so subscribers
    /// never receive a null or mistyped model.
    /// </summary>
    private void EImageButton_Clicked(object sender, EventArgs e)
    {
      if (BindingContext is PurchaseOrderSummaryModel model)
      {
        InfoClicked?.Invoke(sender, model);
      }
    }

    /// <summary>
    /// Handlers get the clicked button as sender and the summary model as the event argument.
    /// </summary>
    public event EventHandler<PurchaseOrderSummaryModel> InfoClicked;
  }
}
