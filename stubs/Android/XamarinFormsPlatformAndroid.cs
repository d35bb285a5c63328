// Stand-in for Xamarin.Forms.Platform.Android (and Xamarin.Forms.Material.Android's FormsMaterial):
// the members that 004 calls. Forms.Init puts in the headless platform (HeadlessPlatform.cs) in
// place of Android's; renderers are the base classes 004's renderers derive from. The headless
// platform draws nothing, so the only renderers it makes are those exported for the web views of a
// page shown (Platform), whose Android WebView loads the page and runs its script.
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using AColor = Android.Graphics.Color;
using AView = Android.Views.View;
using AViewGroup = Android.Views.ViewGroup;
using AToolbar = AndroidX.AppCompat.Widget.Toolbar;
using ABitmap = Android.Graphics.Bitmap;

namespace Xamarin.Forms
{
	public static class Forms
	{
		static bool _initialized;

		// Raised for each native view a renderer makes; the headless platform makes none.
		public static event EventHandler<ViewInitializedEventArgs> ViewInitialized;

		/// <summary>
		/// Puts the headless platform services, device info and system resources in place, and
		/// answers the pages' alerts, action sheets and prompts through HeadlessPlatform.
		/// </summary>
		public static void Init(Context activity, Bundle bundle)
		{
			Device.PlatformServices = new HeadlessPlatformServices();
			Device.Info = new HeadlessDeviceInfo();
			Device.SetIdiom(TargetIdiom.Phone);
			if (_initialized)
				return;
			_initialized = true;
			DependencyService.Register<ISystemResourcesProvider, HeadlessSystemResourcesProvider>();
			Xamarin.Forms.Internals.Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
			HeadlessPlatform.SubscribeToPageDialogs();
		}
	}

	/// <summary>Names the renderer of an element type; Forms.Init registers them all.</summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportRendererAttribute : HandlerAttribute
	{
		public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
		{
		}
	}

	public class ViewInitializedEventArgs : EventArgs
	{
		public VisualElement View { get; internal set; }
		public AView NativeView { get; internal set; }
	}

	public static class FormsMaterial
	{
		// Material renderers draw; the headless platform has nothing to set up for them.
		public static void Init(Context context, Bundle bundle)
		{
		}
	}
}

namespace Xamarin.Forms.Platform.Android
{
	public class FormsAppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity
	{
		Application _application;
		bool _paused;

		public static int ToolbarResource { get; set; }

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		/// <summary>Makes the app current, shows its pages through the headless platform and starts it.</summary>
		protected void LoadApplication(Application application)
		{
			_application = application ?? throw new ArgumentNullException(nameof(application));
			Application.SetCurrentApplication(application);
			Platform.ActivityContext = this;
			// The navigation page's renderer shows the toolbar inflated from ToolbarResource; the
			// headless platform keeps one in the activity's window for all the pages.
			if (ToolbarResource != 0)
				((AViewGroup)Window.DecorView).AddView(InflateToolbar(ToolbarResource));
			HeadlessPlatform.Attach(application);
			application.SendStart();
		}

		/// <summary>
		/// Inflates the app's layout (Resources/layout/NAME.xml, a Toolbar at its root) with its
		/// android:id, both numbered as in the app's generated Resource class.
		/// </summary>
		AToolbar InflateToolbar(int layout)
		{
			var resource = GetType().Assembly.GetType(GetType().Namespace + ".Resource");
			var name = resource.GetNestedType("Layout").GetFields().First(f => (int)f.GetValue(null) == layout).Name;
			var root = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "layout", name + ".xml")).Root;
			var id = root.Attribute(XNamespace.Get("http://schemas.android.com/apk/res/android") + "id").Value.Split('/')[1];
			return new AToolbar(this) { Id = (int)resource.GetNestedType("Id").GetField(id).GetValue(null) };
		}

		protected override void OnPause()
		{
			base.OnPause();
			_paused = true;
			_application?.SendSleep();
		}

		protected override void OnResume()
		{
			base.OnResume();
			if (_paused)
			{
				_paused = false;
				_application?.SendResume();
			}
		}

		public override void OnBackPressed()
		{
			if (!HeadlessPlatform.SendBackButtonPressed())
				base.OnBackPressed();
		}

		public void SetStatusBarColor(AColor color)
		{
			Window.SetStatusBarColor(color);
		}
	}

	public static class ColorExtensions
	{
		public static AColor ToAndroid(this Color self)
		{
			return new AColor((int)(self.R * 255), (int)(self.G * 255), (int)(self.B * 255), (int)(self.A * 255));
		}
	}

	public interface IImageSourceHandler
	{
		Task<ABitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default(CancellationToken));
	}

	public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
	{
		public ElementChangedEventArgs(TElement oldElement, TElement newElement)
		{
			OldElement = oldElement;
			NewElement = newElement;
		}

		public TElement OldElement { get; }
		public TElement NewElement { get; }
	}

	public interface IVisualElementRenderer : IRegisterable
	{
		VisualElement Element { get; }

		void SetElement(VisualElement element);
	}

	/// <summary>
	/// The part of Xamarin.Forms' Android platform that makes renderers: a page shown gets the
	/// renderers exported for the web views it holds (no other renderer runs on the headless
	/// platform), each made with the activity as its context and given its element.
	/// </summary>
	public class Platform
	{
		internal static Context ActivityContext;

		public static readonly BindableProperty RendererProperty = BindableProperty.CreateAttached("Renderer", typeof(IVisualElementRenderer), typeof(Platform), null);

		public static IVisualElementRenderer GetRenderer(VisualElement bindable) => (IVisualElementRenderer)bindable.GetValue(RendererProperty);

		public static void SetRenderer(VisualElement bindable, IVisualElementRenderer value) => bindable.SetValue(RendererProperty, value);

		/// <summary>The renderer exported for the element's type, given the element; null when none is.</summary>
		public static IVisualElementRenderer CreateRendererWithContext(VisualElement element, Context context)
		{
			var renderer = Xamarin.Forms.Internals.Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(element, context);
			renderer?.SetElement(element);
			return renderer;
		}

		internal static void CreateWebViewRenderers(Page page)
		{
			if (!(page is ContentPage))
				return;
			foreach (var webView in page.Descendants().OfType<WebView>().Where(v => GetRenderer(v) == null))
				SetRenderer(webView, CreateRendererWithContext(webView, ActivityContext));
		}
	}

	public abstract class VisualElementRenderer<TElement> : AViewGroup, IVisualElementRenderer where TElement : VisualElement
	{
		protected VisualElementRenderer(Context context) : base(context)
		{
		}

		public TElement Element { get; private set; }

		public void SetElement(TElement element)
		{
			var oldElement = Element;
			Element = element;
			OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, element));
		}

		protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
		{
		}

		VisualElement IVisualElementRenderer.Element => Element;

		void IVisualElementRenderer.SetElement(VisualElement element) => SetElement((TElement)element);
	}

	public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : AView
	{
		protected ViewRenderer(Context context) : base(context)
		{
		}

		public TNativeView Control { get; private set; }

		protected void SetNativeControl(TNativeView control)
		{
			Control = control;
			AddView(control);
		}
	}

	public abstract class ViewRenderer : ViewRenderer<View, AView>
	{
		protected ViewRenderer(Context context) : base(context)
		{
		}
	}

	public class PageRenderer : VisualElementRenderer<Page>
	{
		public PageRenderer(Context context) : base(context)
		{
		}
	}

	public class FormsEditText : global::Android.Widget.EditText
	{
		public FormsEditText(Context context) : base(context)
		{
		}
	}

	public class EntryRenderer : ViewRenderer<Entry, FormsEditText>
	{
		public EntryRenderer(Context context) : base(context)
		{
		}

		protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
		{
			base.OnElementChanged(e);
			if (Control == null)
				SetNativeControl(new FormsEditText(Context));
		}
	}

	public class WebViewRenderer : ViewRenderer<WebView, global::Android.Webkit.WebView>
	{
		public WebViewRenderer(Context context) : base(context)
		{
		}

		protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
		{
			base.OnElementChanged(e);
			if (Control == null)
				SetNativeControl(new global::Android.Webkit.WebView(Context));
			// The element's source is loaded, as Android's renderer does.
			if (e.NewElement?.Source is UrlWebViewSource source)
				Control.LoadUrl(source.Url);
		}
	}

	public class FormsWebViewClient : global::Android.Webkit.WebViewClient
	{
		public FormsWebViewClient(WebViewRenderer renderer)
		{
		}
	}

	public class CellRenderer
	{
		/// <summary>
		/// The cell's native view as Android's cell view lays it out: a row holding the image, then a
		/// column with the text and the detail.
		/// </summary>
		protected virtual AView GetCellCore(Cell item, AView convertView, AViewGroup parent, Context context)
		{
			var row = new global::Android.Widget.LinearLayout(context);
			var texts = new global::Android.Widget.LinearLayout(context);
			texts.AddView(new global::Android.Widget.TextView(context) { Text = (item as TextCell)?.Text ?? (item as SwitchCell)?.Text });
			texts.AddView(new global::Android.Widget.TextView(context) { Text = (item as TextCell)?.Detail });
			row.AddView(new AView(context));
			row.AddView(texts);
			return row;
		}

		protected virtual void OnCellPropertyChanged(object sender, PropertyChangedEventArgs args)
		{
		}
	}

	public class TextCellRenderer : CellRenderer
	{
	}

	public class SwitchCellRenderer : CellRenderer
	{
	}

	public static class FontExtensions
	{
		// The stand-in draws one fixed-width font, so every Forms font maps to the same typeface.
		public static global::Android.Graphics.Typeface ToTypeface(this Font self) => new global::Android.Graphics.Typeface();
	}
}

namespace Xamarin.Forms.Platform.Android.FastRenderers
{
	// 004 names this namespace in a using only.
	public static class AutomationPropertiesProvider
	{
	}
}
