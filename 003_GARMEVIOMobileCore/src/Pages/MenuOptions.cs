/*
 * Defines the menu options, one small class per destination, each differing only in the Title it
 * reports. MasterPage maps each option to its page by exact type, and keys its home-screen
 * behaviour on the HOME title. Renaming a class or changing a title here therefore changes
 * navigation.
 */
namespace GARMEVIO.Mobile.Core.Pages
{
    internal class HomeOptionItem : OptionItemBase
    {
        /// <summary>
        /// Titles are upper-cased each time they are read, so this yields "HOME", the value
        /// MasterPage compares against to keep the phone menu open.
        /// </summary>
        public override string Title => "Home".ToUpper();
    }

    internal class SearchOptionItem : OptionItemBase
    {
        public override string Title => "Search".ToUpper();
    }

    internal class SettingsOptionItem : OptionItemBase
    {
        public override string Title => "Settings".ToUpper();
    }

    internal class PurchaseOrdersOptionItem : OptionItemBase
    {
        public override string Title => "Receiving".ToUpper();
    }

    internal class ServiceRequestOptionItem : OptionItemBase
    {
        public override string Title => "Service Request".ToUpper();
    }

    internal class EquipmentUsageLogOptionItem : OptionItemBase
    {
        public override string Title => "Equipment Usage Log".ToUpper();
    }

    internal class MoveOptionItem : OptionItemBase
    {
        public override string Title => "Move".ToUpper();
    }

    internal class RequestOptionItem : OptionItemBase
    {
        public override string Title => "Request".ToUpper();
    }

    internal class VerifyOptionItem : OptionItemBase
    {
        public override string Title => "Verify".ToUpper();
    }

    internal class ReturnOptionItem : OptionItemBase
    {
        public override string Title => "Return".ToUpper();
    }

    internal class CountInventoryOptionItem : OptionItemBase
    {
        public override string Title => "Count Inventory".ToUpper();
    }

    internal class WirelessScanOptionItem : OptionItemBase
    {
        public override string Title => "Wireless Scan".ToUpper();
    }

    /// <summary>
    /// MasterPage opens CreateToolTypePage in item-type mode for this option.
    /// </summary>
    internal class CreateToolsOptionItem : OptionItemBase
    {
        public override string Title => "Create New Item".ToUpper();
    }

    internal class ExpressCheckInOutOptionItem : OptionItemBase
    {
        public override string Title => "Express Check In/Out".ToUpper();
    }

    internal class PickTicketOptionItem : OptionItemBase
    {
        public override string Title => "Pick Tickets".ToUpper();
    }

    internal class TransferOptionItem : OptionItemBase
    {
        public override string Title => "Transfer Ticket".ToUpper();

        /// <summary>
        /// The only option that takes a constructor argument. resetPage defaults to false and is
        /// stored in ResetPage, which MasterPage passes to TransferTicketPage.
        /// </summary>
        public TransferOptionItem(bool resetPage = false)
        {
            ResetPage = resetPage;
        }
    }
}
