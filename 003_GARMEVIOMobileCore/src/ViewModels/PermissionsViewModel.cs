/*
 * Builds the read-only list of label and Yes/No rows that shows what the user's stored permissions
 * allow. The rows shown depend on the mode flags in the app settings. Field rows and warehouse
 * rows are added independently, and two rows are always placed at the top. The whole list is built
 * once in Init; if no permissions are stored, it stays empty.
 */
using System.Collections.Generic;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Pages;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class PermissionsViewModel : BaseViewModel
    {
        /// <summary>
        /// Used here only to subscribe the base error handler to API error messages.
        /// </summary>
        UserService _userService = null;
        private List<FormRowViewCellModel> userPermissions;

        public List<FormRowViewCellModel> UserPermissions
        {
            get => userPermissions;
            set
            {
                // Reference comparison: only assigning a different list instance raises a change.
                if (Equals(userPermissions, value))
                {
                    return;
                }

                userPermissions = value;
                // Only reassigning the property notifies; rows added to the list afterwards are
                // not announced, because List raises no change events.
                OnPropertyChanged();
            }
        }

        public PermissionsViewModel()
        {
            InitBase();
        }

        internal override void Init()
        {
            LogAction(LogActionType.Open);
            Title = "Permissions";
            _userService = Resolver.Resolve<UserService>();
            _userService.OnApiErrorMessage += VmOnApiErrorMessage;
            // Permissions come from local app storage, not from an API call.
            SqlUserPermission permissions = _appService.GetPermissions();
            UserPermissions = new List<FormRowViewCellModel>();

            // With no stored permissions, UserPermissions remains the empty list assigned above.
            if (permissions != null)
            {
                // IsField and IsWarehouse are tested separately, so a user with both modes gets
                // the field rows followed by the warehouse rows. The service-request rows appear
                // in each set.
                if (_appSettings.IsField)
                {
                    UserPermissions.AddRange(
                    new List<FormRowViewCellModel>
                    {
                        FormRowViewCellModel.CreateFromPermissionDetail("Move Items", permissions.MoveItems.ToYesNo()),
                        FormRowViewCellModel.CreateFromPermissionDetail("Verify Items", permissions.ViewVerify.ToYesNo()),
                        FormRowViewCellModel.CreateFromPermissionDetail("Create Verify Tickets", permissions.CreateVerifyTicket.ToYesNo()),
                        FormRowViewCellModel.CreateFromPermissionDetail("View Requisitions Tickets", permissions.ViewRequisitionsTickets.ToYesNo()),
                        FormRowViewCellModel.CreateFromPermissionDetail("Request Items", permissions.CreateRequisitionsTicket.ToYesNo()),
                        FormRowViewCellModel.CreateFromPermissionDetail("View Service Requests", permissions.CanViewServiceRequest.ToYesNo()),
                        FormRowViewCellModel.CreateFromPermissionDetail("Create Service Requests", permissions.CanCreateServiceRequest.ToYesNo())
                    });
                }

                if (_appSettings.IsWarehouse)
                {
                    UserPermissions.AddRange(new List<FormRowViewCellModel>
                    {
                        FormRowViewCellModel.CreateFromPermissionDetail("Create Items", permissions.CreateItems.ToYesNo()),
                        FormRowViewCellModel.CreateFromPermissionDetail("Edit Items", permissions.EditItems.ToYesNo()),
                        FormRowViewCellModel.CreateFromPermissionDetail("Count Items", permissions.ViewCount.ToYesNo()),
                        FormRowViewCellModel.CreateFromPermissionDetail("Create Count Tickets", permissions.CreateCountTicket.ToYesNo()),
                        FormRowViewCellModel.CreateFromPermissionDetail("View Requisitions", permissions.CanViewRequisitions.ToYesNo()),
                        FormRowViewCellModel.CreateFromPermissionDetail("Edit Requisitions", permissions.CanEditRequisitions.ToYesNo()),
                        FormRowViewCellModel.CreateFromPermissionDetail("View Pick Tickets", permissions.CanViewPickTickets.ToYesNo()),
                        FormRowViewCellModel.CreateFromPermissionDetail("Pick Items", permissions.CanEditPickTickets.ToYesNo()),
                        FormRowViewCellModel.CreateFromPermissionDetail("Transfer Items", permissions.TransferItems.ToYesNo()),
                        FormRowViewCellModel.CreateFromPermissionDetail("View Service Requests", permissions.CanViewServiceRequest.ToYesNo()),
                        FormRowViewCellModel.CreateFromPermissionDetail("Create Service Requests", permissions.CanCreateServiceRequest.ToYesNo())
                    });
                }

                // Both inserts use index 0, so the later one ends up first. The final order is
                // Change Status, Update Meter, then the mode rows; for a field-only user that is 2
                // + 7 = 9 rows.
                UserPermissions.Insert(0, FormRowViewCellModel.CreateFromPermissionDetail("Update Meter", permissions.UpdateMeter.ToYesNo()));
                UserPermissions.Insert(0, FormRowViewCellModel.CreateFromPermissionDetail("Change Status", permissions.ChangeStatus.ToYesNo()));
            }
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log("PermissionsViewModel", type, message);
        }
    }
}
