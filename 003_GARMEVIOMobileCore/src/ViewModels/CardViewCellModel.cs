/*
 * Holds the display state of one card cell in a Xamarin.Forms list: texts, colours, visibility
 * flags, image addresses, identifiers and two tap commands. Each setter returns early when the new
 * value equals the stored one. Otherwise it stores the value and passes property names to the
 * inherited NotifyPropertyChanged. Setters also name the derived properties built from their
 * value, such as HasAlert, QuantityString or IsGreenScanned, so bound views refresh them too.
 * Image addresses go through the private _image and _warningImage properties, and ImageUrl falls
 * back to DefaultNoImage when no image is set. The constructor applies theme defaults from
 * AppInfo.Material and wires the two commands to raise OnClicked and OnWarningImageClicked.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;

using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Adds INotifyPropertyChanged on top of BaseCardCellModel. Every change notice in this class
    /// goes through that base's NotifyPropertyChanged using nameof, so renaming a property means
    /// checking each setter that names it.
    /// </summary>
    public class CardViewCellModel : BaseCardCellModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Raw image address behind the private _image property. It may be null or blank, in which
        /// case ImageUrl reports DefaultNoImage instead.
        /// </summary>
        private string source;
        /// <summary>
        /// Raw warning-image address behind _warningImage; the constructor seeds it with
        /// "warn.png".
        /// </summary>
        private string _warningImageValue;
        private string _iconUrl;
        private ItemType _type;
        private string _title;
        private string _masterNumber;
        private LineBreakMode _titleLineBreakMode;
        private string _detail;
        private string _subdetail;
        private FormattedString _formattedDetail;
        private LineBreakMode _detailLineBreakMode;
        private string _leftText;
        private bool _isCounted;
        private string _alert;
        private string _defaultNoImage;
        private int? _quantityValue;
        private string _quantityPrefix;
        private Color _badgeColor;
        private Color _textColor;
        private Color _detailTextColor;
        private Color _subdetailTextColor;
        private Color _alertTextColor;
        private Color _quantityTextColor;
        private bool _showBadge;
        private bool _showSubdetail;
        private bool _isStockpoint;
        private bool _isTransferable;
        private bool _isPicked;
        private bool _isScanned;
        private bool _isAtLocation;
        private bool _isTransferred;
        private Guid? _pickedLineId;
        private bool _isVerified;
        private Guid _attachmentId;
        private bool _showIcon;
        private bool _iconClickable;
        private ICommand _clickedIcon;
        private ICommand _clickedWarningImage;
        private Color _backgroundColour;
        private float _cellHeight;
        private string _labelClassId;
        private string _assetId;
        private string _iconImageClassId;
        private Guid? _selectedToolItemId;
        private bool _isRequisitionRequestTicket;

        /// <summary>
        /// A private property rather than a field, so every write also notifies ImageUrl and
        /// HasImage, which both derive from it. This includes the write made by ImageUrl's setter.
        /// </summary>
        private string _image
        {
            get { return source;}
            set
            {
                // Ordinal comparison, so values that differ only in letter case count as a change
                // and send notifications.
                if(string.Equals(source, value, StringComparison.Ordinal))
                        return;

                source = value;
                NotifyPropertyChanged(nameof(ImageUrl));
                NotifyPropertyChanged(nameof(HasImage));
                NotifyPropertyChanged(nameof(_image));
            }
        }
        /// <summary>
        /// Same pattern as _image, for the warning icon. WarningImageUrl is its public face and has
        /// no fallback, so a null here reaches the view as null.
        /// </summary>
        private string _warningImage
        {
            get { return _warningImageValue;}
            set
            {
                if(string.Equals(_warningImageValue, value, StringComparison.Ordinal))
                        return;

                _warningImageValue = value;
                NotifyPropertyChanged(nameof(WarningImageUrl));
                NotifyPropertyChanged(nameof(_warningImage));
            }
        }

        public ItemType Type
        {
            get
            {
                return _type;
            }
            set
            {
                if(_type == value)
                        return;

                _type = value;
                NotifyPropertyChanged(nameof(Type));
            }
        }

        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                if(string.Equals(_title, value, StringComparison.Ordinal))
                        return;

                _title = value;
                NotifyPropertyChanged(nameof(Title));
            }
        }

        public string MasterNumber
        {
            get
            {
                return _masterNumber;
            }
            set
            {
                if(string.Equals(_masterNumber, value, StringComparison.Ordinal))
                        return;

                _masterNumber = value;
                NotifyPropertyChanged(nameof(MasterNumber));
            }
        }

        public LineBreakMode TitleLineBreakMode
        {
            get
            {
                return _titleLineBreakMode;
            }
            set
            {
                if(_titleLineBreakMode == value)
                        return;

                _titleLineBreakMode = value;
                NotifyPropertyChanged(nameof(TitleLineBreakMode));
            }
        }

        public string Detail
        {
            get
            {
                return _detail;
            }
            set
            {
                if(string.Equals(_detail, value, StringComparison.Ordinal))
                        return;

                _detail = value;
                NotifyPropertyChanged(nameof(Detail));
            }
        }

        public string Subdetail
        {
            get
            {
                return _subdetail;
            }
            set
            {
                if(string.Equals(_subdetail, value, StringComparison.Ordinal))
                        return;

                _subdetail = value;
                NotifyPropertyChanged(nameof(Subdetail));
            }
        }

        public FormattedString FormattedDetail
        {
            get
            {
                return _formattedDetail;
            }
            set
            {
                // Equals(object, object) treats two nulls as equal and otherwise defers to the
                // instance's Equals, so assigning the same instance again is a no-op.
                if(Equals(_formattedDetail, value))
                        return;

                _formattedDetail = value;
                NotifyPropertyChanged(nameof(FormattedDetail));
            }
        }

        public LineBreakMode DetailLineBreakMode
        {
            get
            {
                return _detailLineBreakMode;
            }
            set
            {
                if(_detailLineBreakMode == value)
                        return;

                _detailLineBreakMode = value;
                NotifyPropertyChanged(nameof(DetailLineBreakMode));
            }
        }

        public string LeftText
        {
            get { return _leftText; }
            set
            {
                if(string.Equals(_leftText, value, StringComparison.Ordinal))
                        return;

                _leftText = value;
                // HasLeftText is computed from LeftText and has no setter of its own, so it is
                // announced here as well.
                NotifyPropertyChanged(nameof(HasLeftText));
                NotifyPropertyChanged(nameof(LeftText));
            }
        }
        /// <summary>
        /// Uses IsNullOrEmpty, so whitespace-only text such as " " counts as present. HasAlert and
        /// HasIcon, by contrast, ignore whitespace.
        /// </summary>
        public bool HasLeftText => !string.IsNullOrEmpty(LeftText);

        public bool IsCounted
        {
            get
            {
                return _isCounted;
            }
            set
            {
                if(_isCounted == value)
                        return;

                _isCounted = value;
                NotifyPropertyChanged(nameof(IsCounted));
            }
        }

        public string Alert
        {
            get
            {
                return _alert;
            }
            set
            {
                if(string.Equals(_alert, value, StringComparison.Ordinal))
                        return;

                _alert = value;
                // HasAlert is derived from Alert, so it is announced together with it.
                NotifyPropertyChanged(nameof(HasAlert));
                NotifyPropertyChanged(nameof(Alert));
            }
        }

        public string DefaultNoImage
        {
            get
            {
                return _defaultNoImage;
            }
            set
            {
                if(string.Equals(_defaultNoImage, value, StringComparison.Ordinal))
                        return;

                _defaultNoImage = value;
                // ImageUrl returns DefaultNoImage whenever no image is set, so changing the
                // fallback can change what ImageUrl yields.
                NotifyPropertyChanged(nameof(ImageUrl));
                NotifyPropertyChanged(nameof(DefaultNoImage));
            }
        }

        public int? QuantityValue
        {
            get
            {
                return _quantityValue;
            }
            set
            {
                // Equals on boxed int? compares values: null equals null and 3 equals 3, so
                // reassigning the same quantity sends no notification.
                if(Equals(_quantityValue, value))
                        return;

                _quantityValue = value;
                // QuantityString is built from this value and QuantityPrefix, so both setters
                // announce it.
                NotifyPropertyChanged(nameof(QuantityString));
                NotifyPropertyChanged(nameof(QuantityValue));
            }
        }

        public string QuantityPrefix
        {
            get
            {
                return _quantityPrefix;
            }
            set
            {
                if(string.Equals(_quantityPrefix, value, StringComparison.Ordinal))
                        return;

                _quantityPrefix = value;
                NotifyPropertyChanged(nameof(QuantityString));
                NotifyPropertyChanged(nameof(QuantityPrefix));
            }
        }

        /// <summary>
        /// Interpolation renders null parts as empty text. Prefix "x" with value 3 gives "x3", a
        /// null value gives just "x", and both null give an empty string.
        /// </summary>
        public string QuantityString => $"{QuantityPrefix}{QuantityValue}";

        public Color BadgeColor
        {
            get
            {
                return _badgeColor;
            }
            set
            {
                if(_badgeColor == value)
                        return;

                _badgeColor = value;
                NotifyPropertyChanged(nameof(BadgeColor));
            }
        }

        public Color TextColor
        {
            get
            {
                return _textColor;
            }
            set
            {
                if(_textColor == value)
                        return;

                _textColor = value;
                NotifyPropertyChanged(nameof(TextColor));
            }
        }

        public Color DetailTextColor
        {
            get
            {
                return _detailTextColor;
            }
            set
            {
                if(_detailTextColor == value)
                        return;

                _detailTextColor = value;
                NotifyPropertyChanged(nameof(DetailTextColor));
            }
        }

        public Color SubdetailTextColor
        {
            get
            {
                return _subdetailTextColor;
            }
            set
            {
                if(_subdetailTextColor == value)
                        return;

                _subdetailTextColor = value;
                NotifyPropertyChanged(nameof(SubdetailTextColor));
            }
        }

        public Color AlertTextColor
        {
            get
            {
                return _alertTextColor;
            }
            set
            {
                if(_alertTextColor == value)
                        return;

                _alertTextColor = value;
                NotifyPropertyChanged(nameof(AlertTextColor));
            }
        }

        public Color QuantityTextColor
        {
            get
            {
                return _quantityTextColor;
            }
            set
            {
                if(_quantityTextColor == value)
                        return;

                _quantityTextColor = value;
                NotifyPropertyChanged(nameof(QuantityTextColor));
            }
        }

        public bool ShowBadge
        {
            get
            {
                return _showBadge;
            }
            set
            {
                if(_showBadge == value)
                        return;

                _showBadge = value;
                NotifyPropertyChanged(nameof(ShowBadge));
            }
        }

        public bool ShowSubdetail
        {
            get
            {
                return _showSubdetail;
            }
            set
            {
                if(_showSubdetail == value)
                        return;

                _showSubdetail = value;
                NotifyPropertyChanged(nameof(ShowSubdetail));
            }
        }

        public bool IsStockpoint
        {
            get
            {
                return _isStockpoint;
            }
            set
            {
                if(_isStockpoint == value)
                        return;

                _isStockpoint = value;
                NotifyPropertyChanged(nameof(IsStockpoint));
            }
        }

        public bool IsTransferable
        {
            get
            {
                return _isTransferable;
            }
            set
            {
                if(_isTransferable == value)
                        return;

                _isTransferable = value;
                NotifyPropertyChanged(nameof(IsTransferable));
            }
        }

        public bool IsPicked
        {
            get
            {
                return _isPicked;
            }
            set
            {
                if(_isPicked == value)
                        return;

                _isPicked = value;
                NotifyPropertyChanged(nameof(IsPicked));
            }
        }

        public bool IsScanned
        {
            get
            {
                return _isScanned;
            }
            set
            {
                if(_isScanned == value)
                        return;

                _isScanned = value;

                // The scan colour flags depend on both IsScanned and IsAtLocation, so this setter
                // and IsAtLocation's setter each announce both derived flags.
                NotifyPropertyChanged(nameof(IsGreenScanned));
                NotifyPropertyChanged(nameof(IsRedScanned));
                NotifyPropertyChanged(nameof(IsScanned));
            }
        }

        public bool IsAtLocation
        {
            get
            {
                return _isAtLocation;
            }
            set
            {
                if(_isAtLocation == value)
                        return;

                _isAtLocation = value;

                NotifyPropertyChanged(nameof(IsGreenScanned));
                NotifyPropertyChanged(nameof(IsRedScanned));
                NotifyPropertyChanged(nameof(IsAtLocation));
            }
        }

        /// <summary>
        /// When scanned, exactly one of IsGreenScanned and IsRedScanned is true, chosen by
        /// IsAtLocation; when not scanned, both are false. For example, scanned but not at the
        /// location gives red only.
        /// </summary>
        public bool IsGreenScanned => IsScanned && IsAtLocation;
        public bool IsRedScanned => IsScanned && !IsAtLocation;

        public bool IsTransferred
        {
            get
            {
                return _isTransferred;
            }
            set
            {
                if(_isTransferred == value)
                        return;

                _isTransferred = value;
                NotifyPropertyChanged(nameof(IsTransferred));
            }
        }

        public Guid? PickedLineId
        {
            get
            {
                return _pickedLineId;
            }
            set
            {
                // Boxed comparison of Guid?: two nulls are equal, a null and a Guid are not, and
                // two equal Guids are.
                if(Equals(_pickedLineId, value))
                        return;

                _pickedLineId = value;
                NotifyPropertyChanged(nameof(PickedLineId));
            }
        }

        public bool IsVerified
        {
            get
            {
                return _isVerified;
            }
            set
            {
                if(_isVerified == value)
                        return;

                _isVerified = value;
                NotifyPropertyChanged(nameof(IsVerified));
            }
        }

        /// <summary>
        /// Whitespace-only alerts such as "  " count as no alert.
        /// </summary>
        public bool HasAlert => !string.IsNullOrWhiteSpace(Alert);
        /// <summary>
        /// IconUrl never returns null, but a blank or whitespace address still makes HasIcon false.
        /// </summary>
        public bool HasIcon => !string.IsNullOrWhiteSpace(IconUrl);

        public Guid AttachmentId
        {
            get
            {
                return _attachmentId;
            }
            set
            {
                if(_attachmentId == value)
                        return;

                _attachmentId = value;
                NotifyPropertyChanged(nameof(AttachmentId));
            }
        }

        public string IconUrl
        {
            // Readers get an empty string in place of null, while the setter compares against the
            // raw field. So setting "" after null still counts as a change and notifies.
            get { return _iconUrl ?? ""; }
            set
            {
                if(string.Equals(_iconUrl, value, StringComparison.Ordinal))
                        return;

                _iconUrl = value;
                NotifyPropertyChanged(nameof(HasIcon));
                NotifyPropertyChanged(nameof(IconUrl));
            }
        }

        public bool ShowIcon
        {
            get
            {
                return _showIcon;
            }
            set
            {
                if(_showIcon == value)
                        return;

                _showIcon = value;
                NotifyPropertyChanged(nameof(ShowIcon));
            }
        }

        public bool IconClickable
        {
            get
            {
                return _iconClickable;
            }
            set
            {
                if(_iconClickable == value)
                        return;

                _iconClickable = value;
                NotifyPropertyChanged(nameof(IconClickable));
            }
        }

        public ICommand ClickedIcon
        {
            get { return _clickedIcon; }
            // The protected setter lets derived classes replace the command. A replacement raises
            // OnClicked only if it does so itself.
            protected set
            {
                if(Equals(_clickedIcon, value))
                        return;

                _clickedIcon = value;
                NotifyPropertyChanged(nameof(ClickedIcon));
            }
        }

        /// <summary>
        /// Raised by the default ClickedIcon command, with this cell as sender and null event args.
        /// </summary>
        public event EventHandler OnClicked;

        public ICommand ClickedWarningImage
        {
            get { return _clickedWarningImage; }
            protected set
            {
                if(Equals(_clickedWarningImage, value))
                        return;

                _clickedWarningImage = value;
                NotifyPropertyChanged(nameof(ClickedWarningImage));
            }
        }

        /// <summary>
        /// Raised by the default ClickedWarningImage command; having any subscriber also makes
        /// ShowWarning true.
        /// </summary>
        public event EventHandler OnWarningImageClicked;

        public string ImageUrl
        {
            get
            {
                // Falls back whenever HasImage is false, meaning _image is null, empty or
                // whitespace. DefaultNoImage may itself be null.
                if(HasImage == false)
                        return DefaultNoImage;

                return _image;
            }
            set
            {
                // Compares against the effective value, not the raw one. If no image is set and
                // DefaultNoImage is "none.png", assigning "none.png" returns here and leaves
                // _image empty, so HasImage stays false.
                if(string.Equals(ImageUrl, value, StringComparison.Ordinal))
                        return;

                // Goes through the _image property, which itself announces ImageUrl and HasImage.
                _image = value;
                NotifyPropertyChanged(nameof(ImageUrl));
            }
        }

        /// <summary>
        /// Reads the private property rather than ImageUrl, so the DefaultNoImage fallback never
        /// counts as an image.
        /// </summary>
        public bool HasImage => !string.IsNullOrWhiteSpace(_image);

        public string WarningImageUrl
        {
            get { return _warningImage; }
            set
            {
                // Compared with the getter's value, which is the raw _warningImage because there
                // is no fallback here.
                if(string.Equals(WarningImageUrl, value, StringComparison.Ordinal))
                        return;

                _warningImage = value;
                NotifyPropertyChanged(nameof(WarningImageUrl));
            }
        }

        /// <summary>
        /// Evaluated on each read from the event's current subscriber list. After
        /// ClearOnWarningImageClicked it reads false.
        /// </summary>
        public bool ShowWarning => OnWarningImageClicked != null;

        public Color CellBackgroundColour
        {
            get { return _backgroundColour; }
            set
            {
                if(_backgroundColour == value)
                        return;

                _backgroundColour = value;
                NotifyPropertyChanged(nameof(CellBackgroundColour));
            }
        }

        public float CellHeight
        {
            get { return _cellHeight; }
            set
            {
                // Exact float comparison, so heights that differ by any rounding amount count as a
                // change.
                if(_cellHeight == value)
                        return;

                _cellHeight = value;
                NotifyPropertyChanged(nameof(CellHeight));
            }
        }

        public string LabelClassId
        {
            get { return _labelClassId; }
            set
            {
                if(string.Equals(_labelClassId, value, StringComparison.Ordinal))
                        return;

                _labelClassId = value;
                NotifyPropertyChanged(nameof(LabelClassId));
            }
        }

        public string AssetId
        {
            get { return _assetId; }
            set
            {
                if(string.Equals(_assetId, value, StringComparison.Ordinal))
                        return;

                _assetId = value;
                NotifyPropertyChanged(nameof(AssetId));
            }
        }

        public string IconImageClassId
        {
            get { return _iconImageClassId; }
            set
            {
                if(string.Equals(_iconImageClassId, value, StringComparison.Ordinal))
                        return;

                _iconImageClassId = value;
                NotifyPropertyChanged(nameof(IconImageClassId));
            }
        }

        public Guid? SelectedToolItemId
        {
            get { return _selectedToolItemId; }
            set
            {
                if(Equals(_selectedToolItemId, value))
                        return;

                _selectedToolItemId = value;
                NotifyPropertyChanged(nameof(SelectedToolItemId));
            }
        }

        /// <summary>
        /// Defaults go through the public setters, so they pass the same equality checks and
        /// notifications before the cell is returned.
        /// </summary>
        public CardViewCellModel()
        {
            // Assigns the private property directly, which puts the default warning icon behind
            // WarningImageUrl.
            _warningImage = "warn.png";
            CellBackgroundColour = AppInfo.Material.Colour.PrimaryBackground;

            // The phone idiom gets the large cell height; every other idiom, tablet and desktop
            // included, gets the medium one.
            CellHeight = Device.Idiom == TargetIdiom.Phone ? AppInfo.Material.Size.CellHeightLarge : AppInfo.Material.Size.CellHeightMedium;

            BadgeColor = AppInfo.Material.Colour.ComplimentaryColour;

            // The command parameter key is ignored. The command only forwards the tap to
            // OnClicked, and the null-conditional invoke makes it do nothing when no handler is
            // attached.
            ClickedIcon = new Command(key =>
            {
                OnClicked?.Invoke(this, null);
            });
            // Same forwarding for the warning image, raising OnWarningImageClicked with this cell
            // and null args.
            ClickedWarningImage = new Command(key =>
            {
                OnWarningImageClicked?.Invoke(this, null);
            });

            // Starting modes are tail truncation for titles and word wrap for details; callers may
            // override either afterwards.
            TitleLineBreakMode = LineBreakMode.TailTruncation;
            DetailLineBreakMode = LineBreakMode.WordWrap;
        }

        /// <summary>
        /// Drops every OnWarningImageClicked handler in one step, which only the declaring class
        /// can do for a field-like event. Afterwards ShowWarning reads false and the warning
        /// command does nothing.
        /// </summary>
        public void ClearOnWarningImageClicked()
        {
            OnWarningImageClicked = null;
        }

        public bool IsRequisitionRequestTicket
        {
            get
            {
                return _isRequisitionRequestTicket;
            }
            set
            {
                if(_isRequisitionRequestTicket == value)
                        return;

                _isRequisitionRequestTicket = value;
                // Like the other flags, this is announced only when the value actually flips.
                NotifyPropertyChanged(nameof(IsRequisitionRequestTicket));
            }
        }
    }
}
