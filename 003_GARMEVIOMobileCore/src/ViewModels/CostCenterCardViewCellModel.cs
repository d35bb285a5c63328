/*
 * Card cell model that adds one bindable flag, AllowSelectGlobalCostCodes, to CardViewCellModel;
 * its setter raises a change notification only when the value changes.
 */
using GARMEVIO.Mobile.Core.ComponentModel;
using GARMEVIO.Mobile.Core.Helpers;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class CostCenterCardViewCellModel : CardViewCellModel
    {
        private bool _allowSelectGlobalCostCodes;

        public bool AllowSelectGlobalCostCodes
        {
            get { return _allowSelectGlobalCostCodes; }
            set
            {
                if (_allowSelectGlobalCostCodes == value) return;
                _allowSelectGlobalCostCodes = value;
                RaisePropertyChanged(() => AllowSelectGlobalCostCodes);
            }
        }
    }
}
