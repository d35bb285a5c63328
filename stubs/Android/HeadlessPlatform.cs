// Stand-in for the Android platform that Xamarin.Forms.Platform.Android puts under the pages: a
// headless one. It has a main thread (a queue that one thread runs, with a SynchronizationContext,
// so awaits resume there), real timers, named sizes and system styles; it marks the pages it shows
// platform-enabled and sends them Appearing/Disappearing as Android's renderers do; and it shows the
// pages' alerts, action sheets and prompts as HeadlessDialogs that a test or launcher answers.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;
using Activity = Android.App.Activity;

namespace Xamarin.Forms.Platform.Android
{
	/// <summary>A dialog the headless platform shows: an alert, an action sheet or a prompt.</summary>
	public sealed class HeadlessDialog
	{
		internal Action<string> OnAnswer;

		public string Kind { get; internal set; }
		public string Title { get; internal set; }
		public string Message { get; internal set; }
		/// <summary>The buttons, in the order Android shows them.</summary>
		public IReadOnlyList<string> Buttons { get; internal set; }
		/// <summary>A prompt's text field.</summary>
		public string Text { get; set; }
		public bool IsOpen { get; internal set; }
		/// <summary>The button tapped (alert, action sheet) or the text entered (prompt; null cancels).</summary>
		public string Answer { get; internal set; }

		public override string ToString() => $"{Kind} \"{Title}\" \"{Message}\" [{string.Join(", ", Buttons)}]";
	}

	public static class HeadlessPlatform
	{
		public const string Alert = "alert";
		public const string ActionSheet = "actionsheet";
		public const string Prompt = "prompt";

		static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();
		static readonly Thread MainThread;
		static readonly List<HeadlessDialog> ShownDialogs = new List<HeadlessDialog>();
		static readonly ConcurrentQueue<string> PendingAnswers = new ConcurrentQueue<string>();
		static readonly List<Exception> MainThreadErrors = new List<Exception>();
		static readonly object Subscriber = new object();

		static Application _application;
		static List<Page> _shown = new List<Page>();
		static bool _refreshQueued;

		static HeadlessPlatform()
		{
			MainThread = new Thread(RunMainThread) { IsBackground = true, Name = "main" };
			MainThread.Start();
		}

		public static bool IsMainThread => Thread.CurrentThread == MainThread;

		/// <summary>Errors thrown by work on the main thread (on Android they would end the app).</summary>
		public static IReadOnlyList<Exception> Errors
		{
			get { lock (MainThreadErrors) return MainThreadErrors.ToList(); }
		}

		/// <summary>Every dialog shown so far, oldest first.</summary>
		public static IReadOnlyList<HeadlessDialog> Dialogs
		{
			get { lock (ShownDialogs) return ShownDialogs.ToList(); }
		}

		/// <summary>The oldest dialog still open, or null.</summary>
		public static HeadlessDialog OpenDialog
		{
			get { lock (ShownDialogs) return ShownDialogs.FirstOrDefault(d => d.IsOpen); }
		}

		/// <summary>The page the user sees: the innermost current page of the top modal page or of MainPage.</summary>
		public static Page CurrentPage => _shown.LastOrDefault();

		public static void BeginInvokeOnMainThread(Action action)
		{
			Queue.Add(action);
		}

		public static Task InvokeOnMainThread(Action action)
		{
			return InvokeOnMainThread(() =>
			{
				action();
				return true;
			});
		}

		public static Task<T> InvokeOnMainThread<T>(Func<T> func)
		{
			var tcs = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
			void Run()
			{
				try
				{
					tcs.SetResult(func());
				}
				catch (Exception e)
				{
					tcs.SetException(e);
				}
			}
			if (IsMainThread)
				Run();
			else
				BeginInvokeOnMainThread(Run);
			return tcs.Task;
		}

		/// <summary>
		/// Plays Android's part: gives the app its own files folder (under HOME; .NET's Personal
		/// folder names it, as on Android), creates the activity on the main thread and runs
		/// OnCreate, OnStart and OnResume.
		/// </summary>
		public static Task<TActivity> Launch<TActivity>() where TActivity : Activity, new()
		{
			var files = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), global::Android.App.Application.Context.PackageName, "files");
			Directory.CreateDirectory(files);
			Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", files);
			return InvokeOnMainThread(() =>
			{
				var activity = new TActivity();
				activity.PerformCreate(null);
				activity.PerformStart();
				activity.PerformResume();
				return activity;
			});
		}

		/// <summary>
		/// Answers the oldest open dialog, or the next one shown if none is open: the button tapped
		/// for an alert or action sheet, the text entered for a prompt (null taps Cancel).
		/// </summary>
		public static void Answer(string answer)
		{
			PendingAnswers.Enqueue(answer);
			BeginInvokeOnMainThread(DispatchAnswers);
		}

		internal static HeadlessDialog Show(string kind, string title, string message, IEnumerable<string> buttons, string text, Action<string> onAnswer)
		{
			var dialog = new HeadlessDialog
			{
				Kind = kind,
				Title = title,
				Message = message,
				Buttons = buttons.Where(b => b != null).ToList(),
				Text = text,
				IsOpen = true,
				OnAnswer = onAnswer
			};
			lock (ShownDialogs)
				ShownDialogs.Add(dialog);
			BeginInvokeOnMainThread(DispatchAnswers);
			return dialog;
		}

		internal static void Dismiss(HeadlessDialog dialog)
		{
			dialog.IsOpen = false;
		}

		static void DispatchAnswers()
		{
			while (true)
			{
				var dialog = OpenDialog;
				if (dialog == null || !PendingAnswers.TryDequeue(out var answer))
					return;
				dialog.IsOpen = false;
				dialog.Answer = answer;
				dialog.OnAnswer(answer);
			}
		}

		internal static void SubscribeToPageDialogs()
		{
			MessagingCenter.Subscribe<Page, AlertArguments>(Subscriber, Page.AlertSignalName, (page, args) =>
				Show(Alert, args.Title, args.Message, new[] { args.Cancel, args.Accept }, null,
					answer => args.SetResult(args.Accept != null && answer == args.Accept)));

			MessagingCenter.Subscribe<Page, ActionSheetArguments>(Subscriber, Page.ActionSheetSignalName, (page, args) =>
				Show(ActionSheet, args.Title, null, new[] { args.Destruction }.Concat(args.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { args.Cancel }), null,
					args.SetResult));

			MessagingCenter.Subscribe<Page, PromptArguments>(Subscriber, Page.PromptSignalName, (page, args) =>
				Show(Prompt, args.Title, args.Message, new[] { args.Cancel, args.Accept }, args.InitialValue,
					args.SetResult));
		}

		/// <summary>Shows the app's pages from now on.</summary>
		internal static void Attach(Application application)
		{
			_application = application;
			application.DescendantAdded += (sender, e) => OnElementAdded(e.Element);
			application.DescendantRemoved += (sender, e) => QueueRefresh();
			application.PropertyChanged += (sender, e) =>
			{
				if (e.PropertyName == nameof(Application.MainPage) && application.MainPage != null)
				{
					// As Android's platform does when its page is set, the modal pages still open go.
					while (application.NavigationProxy.ModalStack.Count > 0)
						application.NavigationProxy.PopModalAsync(false);
					OnElementAdded(application.MainPage);
				}
			};
			application.ModalPushing += (sender, e) => OnElementAdded(e.Modal);
			application.ModalPushed += (sender, e) => QueueRefresh();
			application.ModalPopped += (sender, e) => QueueRefresh();
			if (application.MainPage != null)
				OnElementAdded(application.MainPage);
			QueueRefresh();
		}

		/// <summary>Android's back key: the top modal page, else MainPage, handles it first.</summary>
		internal static bool SendBackButtonPressed()
		{
			var modal = _application?.NavigationProxy.ModalStack.LastOrDefault();
			if (modal != null)
			{
				if (!modal.SendBackButtonPressed())
					_application.MainPage.Navigation.PopModalAsync();
				return true;
			}
			return _application?.MainPage?.SendBackButtonPressed() ?? false;
		}

		static void OnElementAdded(Element element)
		{
			// A page on the platform is platform-enabled, so its alerts are shown at once.
			foreach (var page in new[] { element }.Concat(element.Descendants()).OfType<Page>())
			{
				page.IsPlatformEnabled = true;
				page.PropertyChanged -= OnPagePropertyChanged;
				page.PropertyChanged += OnPagePropertyChanged;
			}
			// A scroll request finishes at once, as the renderer reports when its scroll is done.
			foreach (var scrollView in new[] { element }.Concat(element.Descendants()).OfType<ScrollView>())
			{
				scrollView.ScrollToRequested -= OnScrollToRequested;
				scrollView.ScrollToRequested += OnScrollToRequested;
			}
			QueueRefresh();
		}

		static void OnScrollToRequested(object sender, ScrollToRequestedEventArgs e)
		{
			BeginInvokeOnMainThread(((IScrollViewController)sender).SendScrollFinished);
		}

		static void OnPagePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "CurrentPage" || e.PropertyName == "Detail")
				QueueRefresh();
		}

		static void QueueRefresh()
		{
			if (_refreshQueued)
				return;
			_refreshQueued = true;
			BeginInvokeOnMainThread(Refresh);
		}

		/// <summary>Sends Disappearing to the pages no longer shown and Appearing to those now shown.</summary>
		static void Refresh()
		{
			_refreshQueued = false;
			var shown = new List<Page>();
			// A popup (Rg.Plugins.Popup's PopupPage) or a prompt (Acr.UserDialogs' PromptPage, a
			// dialog on Android) is drawn over the page beneath it, which stays shown.
			var modals = _application?.NavigationProxy.ModalStack.ToList() ?? new List<Page>();
			var top = modals.Count;
			while (top > 0 && IsOverlay(modals[top - 1]))
				top--;
			foreach (var root in new[] { top == 0 ? _application?.MainPage : modals[top - 1] }.Concat(modals.Skip(top)))
			{
				var page = root;
				while (page != null)
				{
					shown.Add(page);
					page = page is FlyoutPage flyout ? flyout.Detail : (page as IPageContainer<Page>)?.CurrentPage;
				}
			}
			var old = _shown;
			_shown = shown;
			foreach (var gone in Enumerable.Reverse(old).Where(p => !shown.Contains(p)))
				gone.SendDisappearing();
			foreach (var appearing in shown.Where(p => !old.Contains(p)))
			{
				Platform.CreateWebViewRenderers(appearing);
				appearing.SendAppearing();
			}
		}

		static bool IsOverlay(Page page)
		{
			for (var type = page.GetType(); type != null; type = type.BaseType)
				if (type.FullName == "Rg.Plugins.Popup.Pages.PopupPage" || type.FullName == "Acr.UserDialogs.PromptPage")
					return true;
			return false;
		}

		static void RunMainThread()
		{
			SynchronizationContext.SetSynchronizationContext(new MainThreadSynchronizationContext());
			foreach (var action in Queue.GetConsumingEnumerable())
			{
				try
				{
					action();
				}
				catch (Exception e)
				{
					lock (MainThreadErrors)
						MainThreadErrors.Add(e);
					Console.Error.WriteLine("Error on the main thread: " + e);
				}
			}
		}

		sealed class MainThreadSynchronizationContext : SynchronizationContext
		{
			public override void Post(SendOrPostCallback d, object state) => BeginInvokeOnMainThread(() => d(state));

			public override void Send(SendOrPostCallback d, object state) => InvokeOnMainThread(() => d(state)).Wait();

			public override SynchronizationContext CreateCopy() => this;
		}
	}

	/// <summary>Xamarin.Forms' platform services on the headless platform.</summary>
	internal sealed class HeadlessPlatformServices : IPlatformServices
	{
		static readonly HttpClient Client = new HttpClient();

		public bool IsInvokeRequired => !HeadlessPlatform.IsMainThread;

		public OSAppTheme RequestedTheme => OSAppTheme.Light;

		public string RuntimePlatform => Device.Android;

		public void BeginInvokeOnMainThread(Action action) => HeadlessPlatform.BeginInvokeOnMainThread(action);

		public Ticker CreateTicker() => new HeadlessTicker();

		public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

		public string GetHash(string input) => GetMD5Hash(input);

		public string GetMD5Hash(string input)
		{
			using (var md5 = MD5.Create())
				return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
		}

		/// <summary>Android's sizes, in dp.</summary>
		public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
		{
			switch (size)
			{
				case NamedSize.Micro: return 10;
				case NamedSize.Small: return 14;
				case NamedSize.Medium: return 17;
				case NamedSize.Large: return 22;
				case NamedSize.Body: return 16;
				case NamedSize.Caption: return 12;
				case NamedSize.Header: return 96;
				case NamedSize.Subtitle: return 16;
				case NamedSize.Title: return 24;
				default: return 14;
			}
		}

		public Color GetNamedColor(string name) => Color.Default;

		public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Client.GetStreamAsync(uri);

		public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("The headless platform has no isolated storage.");

		// The headless platform has no browser to open.
		public void OpenUriAction(Uri uri)
		{
		}

		/// <summary>Calls back on the main thread after each interval until the callback returns false.</summary>
		public void StartTimer(TimeSpan interval, Func<bool> callback)
		{
			Timer timer = null;
			timer = new Timer(_ => HeadlessPlatform.BeginInvokeOnMainThread(() =>
			{
				if (callback())
					timer.Change(interval, Timeout.InfiniteTimeSpan);
				else
					timer.Dispose();
			}), null, interval, Timeout.InfiniteTimeSpan);
		}

		public void QuitApplication()
		{
		}

		// Nothing is laid out natively, so views ask for no room of their own.
		public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);
	}

	/// <summary>Animation frames at 60 a second, signalled on the main thread.</summary>
	internal sealed class HeadlessTicker : Ticker
	{
		Timer _timer;

		protected override void EnableTimer()
		{
			_timer = new Timer(_ => HeadlessPlatform.BeginInvokeOnMainThread(() => SendSignals()), null, 16, 16);
		}

		protected override void DisableTimer()
		{
			_timer?.Dispose();
			_timer = null;
		}
	}

	/// <summary>The stand-in device's screen, from its display metrics.</summary>
	internal sealed class HeadlessDeviceInfo : DeviceInfo
	{
		static global::Android.Util.DisplayMetrics Metrics => global::Android.Content.Res.Resources.System.DisplayMetrics;

		public override Size PixelScreenSize => new Size(Metrics.WidthPixels, Metrics.HeightPixels);

		public override Size ScaledScreenSize => new Size(Metrics.WidthPixels / Metrics.Density, Metrics.HeightPixels / Metrics.Density);

		public override double ScalingFactor => Metrics.Density;
	}

	/// <summary>The system styles that Device.Styles names, at Android's sizes.</summary>
	internal sealed class HeadlessSystemResourcesProvider : ISystemResourcesProvider
	{
		public IResourceDictionary GetSystemResources()
		{
			Style LabelStyle(double fontSize) => new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = fontSize } } };

			return new ResourceDictionary
			{
				{ Device.Styles.TitleStyleKey, LabelStyle(24) },
				{ Device.Styles.SubtitleStyleKey, LabelStyle(16) },
				{ Device.Styles.BodyStyleKey, LabelStyle(16) },
				{ Device.Styles.CaptionStyleKey, LabelStyle(12) },
				{ Device.Styles.ListItemTextStyleKey, LabelStyle(16) },
				{ Device.Styles.ListItemDetailTextStyleKey, LabelStyle(14) }
			};
		}
	}
}
