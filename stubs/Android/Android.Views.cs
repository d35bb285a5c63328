// Stand-in for Mono.Android's Android.Views (and .InputMethods) members that 004 uses: a plain view
// tree with ids, with no drawing or layout.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Util;

namespace Android.Views
{
	public class ContextThemeWrapper : ContextWrapper
	{
		public ContextThemeWrapper(Context context) : base(context)
		{
		}
	}

	public class View : Java.Lang.Object
	{
		public View(Context context)
		{
			Context = context;
		}

		public Context Context { get; }
		public int Id { get; set; }
		public string ContentDescription { get; set; }
		public ViewStates Visibility { get; set; }
		public bool Focusable { get; set; }
		public bool FocusableInTouchMode { get; set; }
		public StatusBarVisibility SystemUiVisibility { get; set; }
		public int Height { get; internal set; }
		public int MinimumHeight { get; private set; }
		public Color BackgroundColor { get; private set; }
		public (int Left, int Top, int Right, int Bottom) Padding { get; private set; }
		public ViewGroup Parent { get; internal set; }

		public View RootView => Parent == null ? this : Parent.RootView;

		public ViewTreeObserver ViewTreeObserver => RootView == this ? (_observer ?? (_observer = new ViewTreeObserver())) : RootView.ViewTreeObserver;
		ViewTreeObserver _observer;

		public void SetPadding(int left, int top, int right, int bottom)
		{
			Padding = (left, top, right, bottom);
		}

		public virtual void SetBackgroundColor(Color color)
		{
			BackgroundColor = color;
		}

		public void SetMinimumHeight(int minHeight)
		{
			MinimumHeight = minHeight;
		}

		/// <summary>
		/// Does nothing, because this stub tracks no focus, while Android removes focus from the
		/// view.
		/// </summary>
		public void ClearFocus()
		{
		}

		/// <summary>The stand-in window shows no keyboard, so the visible frame is the whole display.</summary>
		public void GetWindowVisibleDisplayFrame(Rect outRect)
		{
			var metrics = Context.Resources.DisplayMetrics;
			outRect.Set(0, 0, metrics.WidthPixels, metrics.HeightPixels);
		}

		public View FindViewById(int id)
		{
			return FindViewTraversal(id);
		}

		public T FindViewById<T>(int id) where T : View
		{
			return FindViewTraversal(id) as T;
		}

		internal virtual View FindViewTraversal(int id)
		{
			return Id == id ? this : null;
		}

		protected virtual void OnAttachedToWindow()
		{
		}

		protected virtual void OnWindowVisibilityChanged(ViewStates visibility)
		{
		}
	}

	public class ViewGroup : View
	{
		readonly List<View> _children = new List<View>();

		public ViewGroup(Context context) : base(context)
		{
		}

		public int ChildCount => _children.Count;

		public Android.Animation.LayoutTransition LayoutTransition { get; set; }

		public View GetChildAt(int index)
		{
			return index >= 0 && index < _children.Count ? _children[index] : null;
		}

		public virtual void AddView(View child)
		{
			// A child that already has a parent is moved here without leaving its old parent's
			// list; Android throws IllegalStateException for such a child.
			_children.Add(child);
			child.Parent = this;
		}

		public virtual void AddView(View child, LayoutParams @params)
		{
			// The layout parameters are dropped, while Android stores them on the child.
			AddView(child);
		}

		public virtual void RemoveView(View view)
		{
			if (_children.Remove(view))
				view.Parent = null;
		}

		public virtual void RemoveViewAt(int index)
		{
			RemoveView(_children[index]);
		}

		internal override View FindViewTraversal(int id)
		{
			if (Id == id)
				return this;
			foreach (var child in _children)
			{
				var found = child.FindViewTraversal(id);
				if (found != null)
					return found;
			}
			return null;
		}

		protected virtual bool DrawChild(Canvas canvas, View child, long drawingTime)
		{
			return false;
		}

		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int WrapContent = -2;

			public LayoutParams(int width, int height)
			{
				Width = width;
				Height = height;
			}

			public int Width { get; set; }
			public int Height { get; set; }
		}

		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams(int width, int height) : base(width, height)
			{
			}
		}
	}

	public sealed class ViewTreeObserver : Java.Lang.Object
	{
		// Raised by a layout pass; the stand-in lays nothing out, so it is never raised.
		public event EventHandler GlobalLayout;
	}

	public class Window : Java.Lang.Object
	{
		public Window(Context context)
		{
			DecorView = new ViewGroup(context) { Height = context.Resources.DisplayMetrics.HeightPixels };
		}

		public View DecorView { get; }
		public Color StatusBarColor { get; private set; }
		public WindowManagerFlags Flags { get; private set; }

		public void SetStatusBarColor(Color color)
		{
			StatusBarColor = color;
		}

		public void AddFlags(WindowManagerFlags flags)
		{
			Flags |= flags;
		}

		public void ClearFlags(WindowManagerFlags flags)
		{
			Flags &= ~flags;
		}
	}

	public interface IWindowManager
	{
		Display DefaultDisplay { get; }
	}

	internal sealed class WindowManager : Java.Lang.Object, IWindowManager
	{
		public Display DefaultDisplay { get; } = new Display();
	}

	public class Display : Java.Lang.Object
	{
		public void GetMetrics(DisplayMetrics outMetrics)
		{
			outMetrics.SetTo(Android.Content.Res.Resources.System.DisplayMetrics);
		}
	}

	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8
	}

	[Flags]
	public enum GravityFlags
	{
		Right = 5
	}

	[Flags]
	public enum WindowManagerFlags
	{
		TranslucentStatus = 0x04000000,
		DrawsSystemBarBackgrounds = unchecked((int)0x80000000)
	}

	public enum StatusBarVisibility
	{
		Visible = 0
	}
}

namespace Android.Views.InputMethods
{
	public class InputMethodManager : Java.Lang.Object
	{
	}

	public enum ImeAction
	{
		Search = 3
	}
}
