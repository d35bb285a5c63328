/*
 * Lists the attachments of one record and lets the user add a photo as a new attachment. When the
 * page appears it either opens the camera straight away, if it was built with attachPhoto, or
 * reloads the list through the view model's Reset. A photo that is taken goes to SaveWithSummary,
 * which asks for a summary and passes the text and the file to the view model. Tapping an item
 * asks the view model for a link and opens it in the system browser. Failures are shown as delayed
 * toasts.
 */
using System;
using System.Threading.Tasks;
using Plugin.Media;
using Plugin.Media.Abstractions;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;

namespace GARMEVIO.Mobile.Core.Pages
{
	[XamlCompilation(XamlCompilationOptions.Skip)] 
	public partial class AttachmentListingPage
	{
	    /// <summary>
	    /// Set once in the constructor; it would be null if BindingContext were later replaced by
	    /// another type.
	    /// </summary>
	    private AttachmentsViewModel ViewModel => BindingContext as AttachmentsViewModel;

        /// <summary>
        /// Set by the constructor and cleared at the end of AttachPhoto, so any later OnAppearing
        /// loads the list instead of opening the camera again.
        /// </summary>
        private bool _attachPhoto;

        public AttachmentListingPage(Guid recordId, bool attachPhoto = false)
        {
            InitializeComponent();

            BindingContext = new AttachmentsViewModel(recordId);
            _attachPhoto = attachPhoto;
        }

        protected override async void OnAppearing()
	    {
		    base.OnAppearing();

            if (_attachPhoto)
            {
                if (Device.RuntimePlatform == Device.Android)
                    await Task.Delay(500);

                // AttachPhoto is async void, so OnAppearing does not wait for it, and the list is
                // not loaded on this path unless no photo is taken.
                AttachPhoto(this, EventArgs.Empty);
            }
            else
            {
                await this.LoadList();
            }
	    }

        private async void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var item = await ViewModel.GetLink(e.Item);
            // The link string returned by the view model is turned into a Uri before OpenBrowser
            // opens it.
            await OpenBrowser(new Uri(item));
        }

        public async Task OpenBrowser(Uri uri)
        {
            try
            {
                await Browser.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
            }
            catch
            {
                ShowToast("ERROR: Unable to complete operation");
            }
        }

        private async void ListView_Refreshing(object sender, EventArgs e)
        {
            await LoadList();
        }

	    private async Task LoadList()
	    {
		    await ViewModel.Reset();
	    }

	    private async void AttachPhoto(object sender, EventArgs e)
        {
            try
            {
                // Initialize must finish before the availability and support flags are read.
                if (!await CrossMedia.Current.Initialize() ||
                    !CrossMedia.Current.IsCameraAvailable ||
                    !CrossMedia.Current.IsTakePhotoSupported)
                {
                    ShowToast("FAILED: Camera is unavailable");
                    return;
                }

                var file = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
                {
                    SaveToAlbum = false,
                    Name = "attachment.jpg",
                    PhotoSize = PhotoSize.Full,
                    DefaultCamera = CameraDevice.Rear
                });

                if (file != null)
                {
                    await SaveWithSummary(file);
                }
                else
                {
                    // Only reload if there is no attachment being saved
                    if (_attachPhoto)
                    {
                        await LoadList();
                    }
                }
            }
            catch
            {
                ShowToast("ERROR: Unable to complete operation");
            }

            // Runs after both success and a caught error, so the camera opens automatically at
            // most once per page.
            _attachPhoto = false;
        }

        // Loop until we have text or the operation is cancelled
        private async Task SaveWithSummary(MediaFile mediaFile)
        {
            // Starts as Ok with empty text so the loop body runs at least once.
            PromptResult result = new PromptResult(true, "");

            using (mediaFile)
            {
                // Counts the prompts shown: okCount++ > 0 passes false for the first prompt and
                // true for every repeat after a blank entry.
                int okCount = 0;

                // Ends when the user cancels (Ok false) or enters non-blank text; a blank OK shows
                // the prompt again.
                while (result.Ok && string.IsNullOrWhiteSpace(result.Text))
                {
                    // If navigation is unavailable the loop waits without prompting until it
                    // becomes available, since result is unchanged.
                    if (AppInfo.IsNavigationAvailable())
                    {
                        result = await UserDialogs.Instance.PromptAsync(UserDialogsConfigFactory.AttachmentSummaryConfig(null,
                            okCount++ > 0));

                        if (result.Ok && !string.IsNullOrWhiteSpace(result.Text))
                        {
                            await ViewModel.SaveAttachment(result.Text, mediaFile);
                        }

                        // Called after every prompt, whether it was saved, blank or cancelled.
                        AppInfo.FinishedNavProcess();
                    }
                    else
                    {
                        // Frees the UI thread so the navigation in progress can finish.
                        await Task.Delay(100);
                    }
                }
            }
        }

        private void ShowToast(string message)
        {
            // Waits 500 ms on the main thread before the toast is shown.
            Device.BeginInvokeOnMainThread(() => Device.StartTimer(new TimeSpan(0, 0, 0, 0, 500), () =>
            {
                UserDialogs.Instance.Toast(new ToastConfig(message)
                {
                    BackgroundColor = AppInfo.Material.Colour.PrimaryDark.ToSystemColor(),
                    MessageTextColor = AppInfo.Material.Colour.Brand.ToSystemColor(),
                    Duration = new TimeSpan(0, 0, 0, 5),
                    Action = new ToastAction()
                    {
                        Text = "Dismiss",
                        TextColor = AppInfo.Material.Colour.Brand.ToSystemColor(),
                    }
                });

                // Returning false stops the timer, so each toast is shown only once.
                return false;
            }));
        }
    }
}
