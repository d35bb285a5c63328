using System.ComponentModel;
using Android.Content;
using Android.Views;
using AndroidX.AppCompat.View.Menu;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using TextView = Android.Widget.TextView;
using View = Android.Views.View;

[assembly: ExportRenderer(typeof(TextCell), typeof(TableHeaderViewRenderer))]
namespace GARMEVIO.Mobile.Droid.Renderers
{
    public class TableHeaderViewRenderer : TextCellRenderer
    {
        public TableHeaderViewRenderer() : base()
        {
        }

        protected override void OnCellPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            base.OnCellPropertyChanged(sender, args);
        }

        protected override View GetCellCore(Cell item, View convertView, ViewGroup parent, Context context)
        {
            var row = base.GetCellCore(item, convertView, parent, context) as ViewGroup;

            // A header with null or empty text is collapsed: hidden, emptied of children, with
            // zero minimum height and padding, so it takes no space.
            if (string.IsNullOrEmpty((item as TextCell).Text))
            {
                row.Visibility = ViewStates.Gone;

                while (row.ChildCount > 0)
                {
                    row.RemoveViewAt(0);
                }

                row.SetMinimumHeight(0);
                row.SetPadding(0, 0, 0, 0);
            }

            return row;
        }
    }
}
