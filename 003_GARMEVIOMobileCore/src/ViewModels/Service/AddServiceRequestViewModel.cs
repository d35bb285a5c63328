/*
 * Builds one service request. The page picks an item by scan or search, a service, an urgency and
 * a note, and may attach photos before posting. Scanned codes pass through GetScannedItems and
 * GetTransferItemChoices, both handled by ItemScanSearch. AddItemsToServiceRequest then makes the
 * last choice the request's item and reloads its attachments. SaveAttachment saves against
 * whatever SelectedItemId holds. SaveServiceRequest posts the selections with the organisation and
 * user from _appSettings, using the services that Init resolves.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;
using GARMEVIO.Mobile.Core.DataModels.View;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;
using Xamarin.Forms;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels.Service
{
    /// <summary>
    /// A new service request: the one item it is for (scanned or searched), the service requested,
    /// its urgency, a note and photo attachments saved against the item.
    /// </summary>
    public class AddServiceRequestViewModel : BaseViewModel
    {
        private RequestService _requestService;
        private SearchService _searchService;
        private ToolService _toolService;
        private AttachmentsService _attachmentsService;

        /// <summary>
        /// Raised at the end of every Refresh, after the attachment list has been rebuilt.
        /// </summary>
        public event EventHandler FinishedRefreshing;

        public AddServiceRequestViewModel()
        {
            InitBase();
        }

        internal override void Init()
        {
            _requestService = Resolver.Resolve<RequestService>();
            _searchService = Resolver.Resolve<SearchService>();
            _toolService = Resolver.Resolve<ToolService>();
            _attachmentsService = Resolver.Resolve<AttachmentsService>();
            _requestService.OnApiErrorMessage += VmOnApiErrorMessage;
            Title = "Service Request";
            LogAction(LogActionType.Open);
        }

        public ObservableCollection<CardViewCellModel> Items { get; } = new ObservableCollection<CardViewCellModel>();

        public ObservableCollection<CardViewCellModel> AttachemntItems { get; } = new ObservableCollection<CardViewCellModel>();

        /// <summary>
        /// Each height is the card count times a fixed cell height; for example, two items give
        /// twice CellHeightLarger. The code that changes a list raises the matching height notice
        /// itself.
        /// </summary>
        public double ListHeight => Items.Count * AppInfo.Material.Size.CellHeightLarger;

        public double AttachmentListHeight => AttachemntItems.Count * AppInfo.Material.Size.CellHeightSmall;

        public StackOrientation FieldLayoutOrientation => StackOrientation.Vertical;

        Guid _selectedItemId;
        public Guid SelectedItemId
        {
            get => _selectedItemId;
            set => SetProperty(ref _selectedItemId, value);
        }

        Guid _selectedServiceId;
        public Guid SelectedServiceId
        {
            get => _selectedServiceId;
            set
            {
                // The colour is derived from the id, so its notice follows only a real change of
                // the id.
                if (SetProperty(ref _selectedServiceId, value))
                    OnPropertyChanged(nameof(SelectedServiceColour));
            }
        }

        /// <summary>
        /// Placeholder text shown until a service is picked; the urgency name works the same way.
        /// </summary>
        string _selectedServiceName = "Select Service";
        public string SelectedServiceName
        {
            get => _selectedServiceName;
            set => SetProperty(ref _selectedServiceName, value);
        }

        int _selectedUrgencyId;
        public int SelectedUrgencyId
        {
            get => _selectedUrgencyId;
            set
            {
                if (SetProperty(ref _selectedUrgencyId, value))
                    OnPropertyChanged(nameof(SelectedUrgencyColour));
            }
        }

        string _selectedUrgencyName = "Select Urgency";
        public string SelectedUrgencyName
        {
            get => _selectedUrgencyName;
            set => SetProperty(ref _selectedUrgencyName, value);
        }

        /// <summary>
        /// An empty service id, or an urgency id of 0 or less, shows the secondary colour, which
        /// marks the choice as still open.
        /// </summary>
        public Color SelectedServiceColour => SelectedServiceId != Guid.Empty
            ? AppInfo.Material.Colour.PrimaryDark
            : AppInfo.Material.Colour.SecondaryDark;

        public Color SelectedUrgencyColour => SelectedUrgencyId > 0
            ? AppInfo.Material.Colour.PrimaryDark
            : AppInfo.Material.Colour.SecondaryDark;

        string _notes;
        public string Notes
        {
            get => _notes;
            set
            {
                // NotesShort is derived from Notes, so it is announced with it. A 40-character
                // note shows as its first 30 characters plus "...", and a note of 30 or fewer
                // shows in full.
                if (SetProperty(ref _notes, value))
                    OnPropertyChanged(nameof(NotesShort));
            }
        }

        /// <summary>
        /// The note as the form shows it: the first 30 characters.
        /// </summary>
        public string NotesShort => string.IsNullOrEmpty(Notes) || Notes.Length <= 30 ? Notes : Notes.Substring(0, 30) + "...";

        /// <summary>
        /// Reloads the attachments of the chosen item, then raises FinishedRefreshing.
        /// </summary>
        public async Task Refresh()
        {
            // The list is cleared even when no item is chosen, which leaves it empty.
            AttachemntItems.Clear();
            if (SelectedItemId != Guid.Empty)
            {
                var attachments = await _attachmentsService.GetAttachments(SelectedItemId);
                // A null result lists nothing, and the height notice and FinishedRefreshing still
                // follow.
                if (attachments != null)
                {
                    foreach (var attachment in attachments)
                        AttachemntItems.Add(ToCard(attachment));
                }
            }
            OnPropertyChanged(nameof(AttachmentListHeight));
            FinishedRefreshing?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// One choice per scanned item, quantity 1, typed by its item type name (a suggestion's
        /// Type may read "Tool", which ItemTypeName turns into "UniqueItem").
        /// </summary>
        public List<TransferItemChoice> GetTransferItemChoices(IEnumerable<ScannedItemModel> items)
        {
            return ItemScanSearch.ToTransferItemChoices(items);
        }

        /// <summary>
        /// The items the codes match (the first 25 suggestions of the given item type). A camera
        /// scan that finds exactly one unique item is reported to tracking.
        /// </summary>
        public async Task<List<ScannedItemModel>> GetScannedItems(List<string> codes, Guid? countTicketId = null, bool fromCamera = false, string toolCodes = null)
        {
            return await ItemScanSearch.GetScannedItems(this, _searchService, codes, countTicketId, fromCamera, toolCodes);
        }

        /// <summary>
        /// A request is for one item, so the last item chosen becomes the request's item.
        /// </summary>
        public async Task AddItemsToServiceRequest(List<TransferItemChoice> items)
        {
            // A null tool leaves the current item and its attachments as they were.
            var tool = await ItemScanSearch.ShowLastChosenItem(_toolService, items, Items);
            if (tool == null)
                return;

            // Setting the item first lets Refresh below replace the attachment list with this
            // item's attachments.
            SelectedItemId = tool.Id;
            OnPropertyChanged(nameof(ListHeight));

            await Refresh();
        }

        /// <summary>
        /// Saves a photo against the chosen item and lists it.
        /// </summary>
        public async Task SaveAttachment(string summary, MediaFile mediaFile)
        {
            AttachmentModel attachmentResult = null;
            using (var fileStream = mediaFile.GetStream())
            {
                // Only readable, seekable streams are saved; any other stream is skipped and no
                // card is added.
                if (fileStream.CanRead && fileStream.CanSeek)
                {
                    using (var attachment = new System.IO.MemoryStream())
                    {
                        // The loading indicator covers the copy and the upload, and it is disposed
                        // when both finish.
                        using (new LoadingIndicator())
                        {
                            // The source is rewound before copying and the copy is rewound after,
                            // so the service reads the photo from its first byte.
                            fileStream.Seek(0, System.IO.SeekOrigin.Begin);
                            fileStream.CopyTo(attachment);
                            attachment.Position = 0;
                            attachmentResult = await _attachmentsService.SaveAttachment(SelectedItemId, summary, attachment);
                        }
                    }
                }
            }

            // A save that returns null adds no card.
            if (attachmentResult != null)
            {
                AttachemntItems.Add(ToCard(attachmentResult));
                OnPropertyChanged(nameof(AttachmentListHeight));
            }
        }

        /// <summary>
        /// Posts the request; the server answers "success" when it is saved.
        /// </summary>
        public async Task<string> SaveServiceRequest()
        {
            // A service or urgency that was never picked is sent as an empty id or as 0.
            var model = new ServiceRequestModel
            {
                OrganizationId = _appSettings.OrgId,
                ItemId = SelectedItemId,
                RequestedById = _appSettings.UserId,
                DescriptionId = SelectedServiceId,
                PriorityLevelId = SelectedUrgencyId,
                Note = Notes
            };

            IsBusy = true;
            var result = await _requestService.SaveServiceRequest(model);
            IsBusy = false;

            // A null answer becomes an empty string, so callers can compare it with "success"
            // without a null check.
            return result ?? string.Empty;
        }

        /// <summary>
        /// Id and AttachmentId both hold the attachment id.
        /// </summary>
        private CardViewCellModel ToCard(AttachmentModel attachment) => new CardViewCellModel
        {
            Id = attachment.AttachmentId,
            AttachmentId = attachment.AttachmentId,
            Title = attachment.Summary,
            Detail = attachment.FileName,
            CellHeight = AppInfo.Material.Size.CellHeightSmall
        };

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null) => Log("Add Service Request", type, message);
    }
}
