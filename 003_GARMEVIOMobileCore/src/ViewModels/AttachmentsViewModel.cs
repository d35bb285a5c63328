/*
 * Loads and uploads file attachments for the record whose Guid is passed in, and exposes them as
 * an observable list for binding. Reset clears the list and calls Refresh, which fetches the
 * attachments from AttachmentsService, stripes the rows by alternating an even-row flag, and posts
 * each add to the main thread. SaveAttachment copies a picked media file into memory, uploads it,
 * and reloads through Reset when the upload succeeds. GetLink resolves a viewable link for one
 * entry. A count of in-flight refreshes makes overlapping refreshes skip filling the list.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;
using GARMEVIO.Mobile.Core.ComponentModel;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.DataModels.View;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Core.Services;
using XLabs.Ioc;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class AttachmentsViewModel : ExtendedBindableObject
    {
        private readonly Guid _recordId;
        private readonly AttachmentsService _attachmentsService;

        private ObservableCollection<AttachmentModel> _items;
        /// <summary>
        /// Number of Refresh calls currently awaiting the service; only a call that sees it equal
        /// to 1 fills Items.
        /// </summary>
        private int _refreshCalls;
        /// <summary>
        /// Stripe value given to the next row added; Reset sets it back to true so the first row of
        /// each load is even.
        /// </summary>
        private bool _isEvenRow;

        /// <summary>
        /// Resolves the service from the XLabs container, so it must be registered before this view
        /// model is built; Items starts empty and striping starts on an even row.
        /// </summary>
        public AttachmentsViewModel(Guid recordId)
        {
            _recordId = recordId;
            _attachmentsService = Resolver.Resolve<AttachmentsService>();
            Items = new ObservableCollection<AttachmentModel>();
            _isEvenRow = true;
        }

        public event EventHandler<HttpErrorModel> OnApiErrorMessage;

        /// <summary>
        /// Forwards the sender and error unchanged to OnApiErrorMessage subscribers, and does
        /// nothing when there are none.
        /// </summary>
        private void VmOnApiErrorMessage(object sender, HttpErrorModel error)
        {
            OnApiErrorMessage?.Invoke(sender, error);
        }

        /// <summary>
        /// The setter raises both OnPropertyChanged and RaisePropertyChanged, and skips both when
        /// the same collection is assigned again.
        /// </summary>
        public ObservableCollection<AttachmentModel> Items
        {
            get => _items;
            set
            {
                if (Equals(_items, value)) return;
                _items = value;
                OnPropertyChanged();
                RaisePropertyChanged(() => Items);
            }
        }

        private bool _isRefreshing;

        internal bool IsRefreshing
        {
            get => _isRefreshing;

            set
            {
                if (_isRefreshing == value) return;
                _isRefreshing = value;
                OnPropertyChanged();
            }
        }

        internal async Task HandleItemsRefreshing()
        {
            await Reset();
        }

        /// <summary>
        /// Expects an AttachmentModel. For a link attachment FileName itself is the link; otherwise
        /// the service is asked for one by AttachmentId.
        /// </summary>
        internal async Task<string> GetLink(object item)
        {
            var attachment = item as AttachmentModel;
            var link = attachment.FileName;
            if (!attachment.IsLink)
            {
                link = await _attachmentsService.GetLink(attachment.AttachmentId);
            }

            return link;
        }

        internal async Task SaveAttachment(string summary, MediaFile mediaFile)
        {
            AttachmentModel attachmentResult = null;
            using (var fileStream = mediaFile.GetStream())
            {
                // A stream that can't be read or seeked is skipped, so nothing is uploaded and the
                // list is not reloaded.
                if (fileStream.CanRead && fileStream.CanSeek)
                {
                    using (var attachment = new System.IO.MemoryStream())
                    {
                        using (new LoadingIndicator())
                        {
                            // Rewinds before copying, then rewinds the memory copy so the service
                            // reads it from its first byte.
                            fileStream.Seek(0, System.IO.SeekOrigin.Begin);
                            fileStream.CopyTo(attachment);
                            attachment.Position = 0;
                            attachmentResult = await _attachmentsService.SaveAttachment(_recordId, summary, attachment);
                        }
                    }
                }
            }
            // A null result from the service leaves the current list as it is.
            if (attachmentResult != null)
            {
                await Reset();
            }
        }

        internal async Task Reset()
        {
            using (new LoadingIndicator())
            {
                _isEvenRow = true;
                Items.Clear();
                await Refresh();
            }
        }

        private async Task Refresh()
        {
            _refreshCalls++;

            IsRefreshing = true;
            var result = await _attachmentsService.GetAttachments(_recordId);

            // A second Refresh started while this one awaits raises the counter to 2, so a result
            // that returns while another call is pending is dropped and only the last to finish
            // fills the list. For example, three attachments get IsEvenRow true, false, true.
            if (result != null && _refreshCalls == 1)
            {
                foreach (var attachment in result)
                {
                    attachment.IsEvenRow = _isEvenRow;
                    _isEvenRow = !_isEvenRow;
                    // Adds are queued to the UI thread, so rows may appear after IsRefreshing is
                    // already false; each row's stripe value is fixed before it is queued.
                    Device.BeginInvokeOnMainThread(() => { Items.Add(attachment); });
                }
            }
            IsRefreshing = false;

            _refreshCalls--;
        }
    }
}
