// Stand-in for Mono.Android's Android.Widget members that 004 uses: plain views that hold their
// text and settings.
using System;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
	public class TextView : View
	{
		public TextView(Context context) : base(context)
		{
		}

		public virtual string Text { get; set; }
		public InputTypes InputType { get; set; }
		public Paint Paint { get; } = new Paint();
		public Color TextColor { get; private set; }
		public Typeface Typeface { get; set; }

		/// <summary>Sets the paint's text size in pixels: sp scale by the display's scaled density.</summary>
		public void SetTextSize(Android.Util.ComplexUnitType unit, float size)
		{
			// Only sp is scaled in this stub; Android's TextView also converts dp, pt, in and mm,
			// which this stub takes as pixels.
			Paint.TextSize = unit == Android.Util.ComplexUnitType.Sp ? size * Android.Content.Res.Resources.System.DisplayMetrics.ScaledDensity : size;
		}

		public void SetTextColor(Color color)
		{
			TextColor = color;
		}
	}

	public class EditText : TextView
	{
		public EditText(Context context) : base(context)
		{
		}
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context)
		{
		}

		public GravityFlags Gravity { get; private set; }

		public void SetGravity(GravityFlags gravity)
		{
			Gravity = gravity;
		}
	}

	public class SearchView : LinearLayout
	{
		public SearchView(Context context) : base(context)
		{
		}

		public bool Iconified { get; set; }
		public string Query { get; private set; }
		public string QueryHint { get; private set; }
		public ImeAction ImeOptions { get; private set; }
		public InputTypes InputType { get; private set; }
		public int MaxWidth { get; private set; }

		public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;

		public event EventHandler<CloseEventArgs> Close;

		public void SetImeOptions(ImeAction imeOptions) => ImeOptions = imeOptions;
		public void SetInputType(InputTypes inputType) => InputType = inputType;
		public void SetMaxWidth(int maxpixels) => MaxWidth = maxpixels;
		public void SetQueryHint(string hint) => QueryHint = hint;

		public void SetQuery(string query, bool submit)
		{
			// The submit argument is ignored in this stub; Android's SearchView also submits the
			// query when it is true.
			Query = query;
			QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(query));
		}

		public void OnActionViewCollapsed()
		{
			Iconified = true;
		}

		public class QueryTextChangeEventArgs : EventArgs
		{
			public QueryTextChangeEventArgs(string newText)
			{
				NewText = newText;
			}

			public string NewText { get; }
			public bool Handled { get; set; }
		}

		public class CloseEventArgs : EventArgs
		{
			public bool Handled { get; set; }
		}
	}
}
