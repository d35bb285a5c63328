/*
 * First step of the create-item wizard: reads the user's permissions to tell which kinds of item
 * may be created, and records the chosen item type and tracking method on the shared CreateItem.
 */
using System.ComponentModel;
using static GARMEVIO.Mobile.Core.AppInfo;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Pages;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class CreateToolTypePageViewModel: BaseViewModel, INotifyPropertyChanged
    {
        public ModelDataModel CreateItem;
        /// <summary>
        /// Both flags stay false unless Init gets a permission set, so a null result from
        /// GetPermissions allows neither.
        /// </summary>
        public bool CanCreateToolsAndEquipment;
        public bool CanCreateMaterialsAndConsumables;

        public CreateToolTypePageViewModel(ModelDataModel createItem)
        {
            Title = "Create New Item";
            CreateItem = createItem;
            InitBase();
        }
        
        internal override void Init()
        {
            LogAction();
            var perms = _appService.GetPermissions();
            if (perms != null)
            {
                CanCreateToolsAndEquipment = perms.CanCreateToolsAndEquipment;
                CanCreateMaterialsAndConsumables = perms.CanCreateMaterialsAndConsumables;
            }
        }
        
        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log("CreateToolTypePageViewModel", type, message);
        }

        /// <summary>
        /// Only the shared model is changed; no property change is raised.
        /// </summary>
        public void SetItemTypeProperty(ItemType itemType)
        {
            CreateItem.ItemTypeEnum = itemType;
        }

        public void SetTrackingProperty(ItemTracking trackingMethod)
        {
            CreateItem.ItemTrackingMethod = trackingMethod;
        }
    }
}
