/*
 * Adds three bindable flags to ListView and a constructor taking ECachingStrategy, whose values
 * are cast straight to ListViewCachingStrategy, so 3 becomes RecycleElementAndDataTemplate.
 */
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Controls
{
    /// <summary>
    /// The app's ListView. Scrollable and FullWidth are read by the platform renderer;
    /// Selectable false turns row selection off.
    /// </summary>
    public class EListView : ListView
    {
        public static readonly BindableProperty ScrollableProperty =
            BindableProperty.Create(nameof(Scrollable), typeof(bool), typeof(EListView), true);

        /// <summary>
        /// The callback runs only when the value changes, so until Selectable is set the list keeps
        /// ListView's own selection mode; true maps to Single and false to None.
        /// </summary>
        public static readonly BindableProperty SelectableProperty =
            BindableProperty.Create(nameof(Selectable), typeof(bool), typeof(EListView), true,
                propertyChanged: (b, o, n) => ((EListView)b).SelectionMode = (bool)n ? ListViewSelectionMode.Single : ListViewSelectionMode.None);

        public static readonly BindableProperty FullWidthProperty =
            BindableProperty.Create(nameof(FullWidth), typeof(bool), typeof(EListView), false);

        public EListView()
        {
        }

        public EListView(ListViewCachingStrategy cachingStrategy) : base(cachingStrategy)
        {
        }

        /// <summary>
        /// The cast keeps the number, so each ECachingStrategy member must equal its
        /// ListViewCachingStrategy counterpart.
        /// </summary>
        public EListView(ECachingStrategy cachingStrategy) : base((ListViewCachingStrategy)cachingStrategy)
        {
        }

        public bool Scrollable
        {
            get => (bool)GetValue(ScrollableProperty);
            set => SetValue(ScrollableProperty, value);
        }

        public bool Selectable
        {
            get => (bool)GetValue(SelectableProperty);
            set => SetValue(SelectableProperty, value);
        }

        public bool FullWidth
        {
            get => (bool)GetValue(FullWidthProperty);
            set => SetValue(FullWidthProperty, value);
        }
    }
}
