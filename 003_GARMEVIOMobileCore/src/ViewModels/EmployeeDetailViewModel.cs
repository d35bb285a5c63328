/*
 * Loads one employee's record by id and shows it as bindable properties plus a grouped list of
 * label and value rows for a detail page. The constructor stores the id and calls InitBase. Init
 * resolves the search service, marks the view model busy, fetches the employee, copies each field
 * into its property and then calls SetupPage, which builds Sections from those properties. Setters
 * raise change notification only when the value really changes. The Sections and EmployeeName
 * setters also notify the values derived from them, ListHeight and EmployeeTitle.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Pages;
using GARMEVIO.Mobile.Helpers;
using XLabs.Ioc;




namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class EmployeeDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Resolved and subscribed in Init, so it is null before Init runs; SetupPage does not use
        /// it and works only from the property values.
        /// </summary>
        SearchService _searchService;
        
        /// <summary>
        /// Ordinal comparison means a change in letter case counts as a new value and raises
        /// notification; two nulls compare equal and raise nothing.
        /// </summary>
        public string FooterText
        {
            get => _footerText;
            set
            {
                if (string.Equals(_footerText, value, System.StringComparison.Ordinal))
                    return;
                _footerText = value;
                OnPropertyChanged(nameof(FooterText));
            }
        }
        /// <summary>
        /// Computed from IsBusy rather than stored, so it is true exactly while Init is between its
        /// two IsBusy assignments.
        /// </summary>
        public bool IsFooterVisible => IsBusy;

        /// <summary>
        /// Estimates the list's pixel height from its contents. Each section header and each
        /// FormRowViewCellModel adds one CellHeightSmall, each ItemDetailLinkedCellModel adds one
        /// CellHeightLarge, and any other cell type adds nothing. For example, if the rows from
        /// SetupPage land in three groups, the 13 form rows give (3 + 13) × CellHeightSmall, with
        /// no large cells.
        /// </summary>
        public float ListHeight 
        { 
            get
            {
                var section = AppInfo.Material.Size.CellHeightSmall;
                var textCell = AppInfo.Material.Size.CellHeightSmall;
                var buttonCell = AppInfo.Material.Size.CellHeightLarge;

                // Reads Sections directly, so the getter needs Sections to be assigned; Init sets
                // an empty collection before loading, and at that point the result is 0.
                var sectionTotal = Sections.Count;
                var textTotal = 0;
                var buttonTotal = 0;
                
                foreach (var group in Sections)
                {
                    foreach (var cell in group)
                    {
                        if (cell is FormRowViewCellModel)
                            textTotal++;
                        else if (cell is ItemDetailLinkedCellModel)
                            buttonTotal++;
                    }
                }

                // The counts are ints multiplied by the float sizes, so the sum is computed in
                // float.
                return (section * sectionTotal) + (textCell * textTotal) + (buttonCell * buttonTotal);
            }
        }
        /// <summary>
        /// Derived from EmployeeName, which is why the EmployeeName setter also raises notification
        /// for this property.
        /// </summary>
        public string EmployeeTitle => EmployeeName;
        /// <summary>
        /// A fixed value, so HasImage below always evaluates to true.
        /// </summary>
        public String ImageUrl => "icon_user.png";
        public bool HasImage => !string.IsNullOrWhiteSpace(ImageUrl);
        
        /// <summary>
        /// ObservableCollection does not override Equals, so this is a reference check: only
        /// assigning a different collection instance raises notification. Adding or removing cells
        /// in the existing collection does not raise ListHeight, which is why SetupPage replaces
        /// the whole collection.
        /// </summary>
        public ObservableCollection<BaseCellModelCollection> Sections
        {
            get => _sections;
            set
            {
                if (Equals(_sections, value))
                    return;
                _sections = value;
                // ListHeight is raised together with Sections because its getter counts the cells
                // in Sections.
                OnPropertyChanged(nameof(ListHeight));
                OnPropertyChanged(nameof(Sections));
            }
        }

        /// <summary>
        /// Set once by the constructor and read by Init for the fetch; assigning a new id
        /// afterwards only notifies and does not reload the data.
        /// </summary>
        public Guid EmployeeId
        {
            get => _employeeId;
            set
            {
                if (_employeeId == value)
                    return;
                _employeeId = value;
                OnPropertyChanged(nameof(EmployeeId));
            }
        }
        /// <summary>
        /// Raises EmployeeTitle before EmployeeName so that bindings to the title refresh as well.
        /// </summary>
        public string EmployeeName
        {
            get => _employeeName;
            set
            {
                if (string.Equals(_employeeName, value, System.StringComparison.Ordinal))
                    return;
                _employeeName = value;
                OnPropertyChanged(nameof(EmployeeTitle));
                OnPropertyChanged(nameof(EmployeeName));
            }
        }
        /// <summary>
        /// This setter and the ones below it all follow the same pattern. An ordinal comparison
        /// skips identical values, so copying an unchanged record in Init raises no notifications
        /// for those fields.
        /// </summary>
        public string EmployeeStockLocation
        {
            get => _employeeStockLocation;
            set
            {
                if (string.Equals(_employeeStockLocation, value, System.StringComparison.Ordinal))
                    return;
                _employeeStockLocation = value;
                OnPropertyChanged(nameof(EmployeeStockLocation));
            }
        }
        public string EmployeeDepartment
        {
            get => _employeeDepartment;
            set
            {
                if (string.Equals(_employeeDepartment, value, System.StringComparison.Ordinal))
                    return;
                _employeeDepartment = value;
                OnPropertyChanged(nameof(EmployeeDepartment));
            }
        }
        public string EmployeeBarCode
        {
            get => _employeeBarCode;
            set
            {
                if (string.Equals(_employeeBarCode, value, System.StringComparison.Ordinal))
                    return;
                _employeeBarCode = value;
                OnPropertyChanged(nameof(EmployeeBarCode));
            }
        }
        public string EmployeeSupervisor
        {
            get => _employeeSupervisor;
            set
            {
                if (string.Equals(_employeeSupervisor, value, System.StringComparison.Ordinal))
                    return;
                _employeeSupervisor = value;
                OnPropertyChanged(nameof(EmployeeSupervisor));
            }
        }
        public string EmployeePhone
        {
            get => _employeePhone;
            set
            {
                if (string.Equals(_employeePhone, value, System.StringComparison.Ordinal))
                    return;
                _employeePhone = value;
                OnPropertyChanged(nameof(EmployeePhone));
            }
        }
        public string EmployeePhone2
        {
            get => _employeePhone2;
            set
            {
                if (string.Equals(_employeePhone2, value, System.StringComparison.Ordinal))
                    return;
                _employeePhone2 = value;
                OnPropertyChanged(nameof(EmployeePhone2));
            }
        }
        public string EmployeeEmail
        {
            get => _employeeEmail;
            set
            {
                if (string.Equals(_employeeEmail, value, System.StringComparison.Ordinal))
                    return;
                _employeeEmail = value;
                OnPropertyChanged(nameof(EmployeeEmail));
            }
        }
        public string EmployeeStreet
        {
            get => _employeeStreet;
            set
            {
                if (string.Equals(_employeeStreet, value, System.StringComparison.Ordinal))
                    return;
                _employeeStreet = value;
                OnPropertyChanged(nameof(EmployeeStreet));
            }
        }
        public string EmployeeStreet2
        {
            get => _employeeStreet2;
            set
            {
                if (string.Equals(_employeeStreet2, value, System.StringComparison.Ordinal))
                    return;
                _employeeStreet2 = value;
                OnPropertyChanged(nameof(EmployeeStreet2));
            }
        }
        public string EmployeeCity
        {
            get => _employeeCity;
            set
            {
                if (string.Equals(_employeeCity, value, System.StringComparison.Ordinal))
                    return;
                _employeeCity = value;
                OnPropertyChanged(nameof(EmployeeCity));
            }
        }
        public string EmployeeState
        {
            get => _employeeState;
            set
            {
                if (string.Equals(_employeeState, value, System.StringComparison.Ordinal))
                    return;
                _employeeState = value;
                OnPropertyChanged(nameof(EmployeeState));
            }
        }
        public string EmployeeZipCode
        {
            get => _employeeZipCode;
            set
            {
                if (string.Equals(_employeeZipCode, value, System.StringComparison.Ordinal))
                    return;
                _employeeZipCode = value;
                OnPropertyChanged(nameof(EmployeeZipCode));
            }
        }
        public string EmployeeCountry
        {
            get => _employeeCountry;
            set
            {
                if (string.Equals(_employeeCountry, value, System.StringComparison.Ordinal))
                    return;
                _employeeCountry = value;
                OnPropertyChanged(nameof(EmployeeCountry));
            }
        }

        
        /// <summary>
        /// Backing fields for the properties above; the string fields stay null until Init copies a
        /// fetched employee into them.
        /// </summary>
        string _footerText;
        ObservableCollection<BaseCellModelCollection> _sections;
        Guid _employeeId;
        string _employeeName;
        string _employeeStockLocation;
        string _employeeDepartment;
        string _employeeBarCode;
        string _employeeSupervisor;
        string _employeePhone;
        string _employeePhone2;
        string _employeeEmail;
        string _employeeStreet;
        string _employeeStreet2;
        string _employeeCity;
        string _employeeState;
        string _employeeZipCode;
        string _employeeCountry;


        /// <summary>
        /// EmployeeId is assigned before InitBase, so Init, which reads the id for its fetch, sees
        /// the requested value if it is reached from there.
        /// </summary>
        public EmployeeDetailViewModel(Guid id)
        {
            EmployeeId = id;
            Title = "Details";

            InitBase();
        }

        #region Module Calls
        /// <summary>
        /// Because the method is async void, the caller cannot await it, so the properties and
        /// Sections fill in after the caller has already continued. The error handler is attached
        /// before the fetch so that API error messages raised during this call reach
        /// VmOnApiErrorMessage.
        /// </summary>
        internal override async void Init()
        {
            _searchService = XLabs.Ioc.Resolver.Resolve<SearchService>();
            _searchService.OnApiErrorMessage += VmOnApiErrorMessage;
            // The view model goes busy before Sections is reset, so the footer shows while the
            // list is empty and ListHeight is zero.
            IsBusy = true;
            Sections = new ObservableCollection<BaseCellModelCollection>();
            var employee = await _searchService.GetEmployeeById(EmployeeId);
            // When no employee comes back, the properties keep their earlier values, Sections
            // stays empty, and the only further step is clearing IsBusy.
            if (employee != null)
            {
                EmployeeName = employee.Name;
                EmployeeStockLocation = employee.StockLocation;
                EmployeeDepartment = employee.Department;
                EmployeeBarCode = employee.BarCode;
                EmployeeSupervisor = employee.Supervisor;
                EmployeePhone = employee.Phone;
                EmployeePhone2 = employee.Phone2;
                EmployeeEmail = employee.Email;
                EmployeeStreet = employee.Address;
                EmployeeStreet2 = employee.Address2;
                EmployeeCity = employee.City;
                EmployeeState = employee.State;
                EmployeeZipCode = employee.Zip;
                EmployeeCountry = employee.Country;
                // This runs only after every property has been assigned, because SetupPage reads
                // the properties rather than the employee object.
                await SetupPage();
            }
            // Busy is cleared in both the found and not-found paths, once the awaited work above
            // has finished.
            IsBusy = false;
        }

        /// <summary>
        /// Builds one row per displayed field, 13 in total, each with a label, the current property
        /// value and the section it belongs to (EmployeeInfo, ContactInfo or Address). The rows are
        /// then grouped into Sections. Calling it again rebuilds the list from whatever the
        /// properties hold at that moment.
        /// </summary>
        public async Task SetupPage()
        {
            var rows = new List<BaseCellModel> {
                FormRowViewCellModel.CreateFromEmployeeDetail("Stock Location", EmployeeStockLocation, EmployeeDetailSection.EmployeeInfo), 
                FormRowViewCellModel.CreateFromEmployeeDetail("Department", EmployeeDepartment, EmployeeDetailSection.EmployeeInfo), 
                FormRowViewCellModel.CreateFromEmployeeDetail("Barcode", EmployeeBarCode, EmployeeDetailSection.EmployeeInfo), 
                FormRowViewCellModel.CreateFromEmployeeDetail("Supervisor", EmployeeSupervisor, EmployeeDetailSection.EmployeeInfo), 
                FormRowViewCellModel.CreateFromEmployeeDetail("Phone", EmployeePhone, EmployeeDetailSection.ContactInfo), 
                FormRowViewCellModel.CreateFromEmployeeDetail("Phone 2", EmployeePhone2, EmployeeDetailSection.ContactInfo), 
                FormRowViewCellModel.CreateFromEmployeeDetail("Email", EmployeeEmail, EmployeeDetailSection.ContactInfo), 
                FormRowViewCellModel.CreateFromEmployeeDetail("Street", EmployeeStreet, EmployeeDetailSection.Address), 
                FormRowViewCellModel.CreateFromEmployeeDetail("Street 2", EmployeeStreet2, EmployeeDetailSection.Address), 
                FormRowViewCellModel.CreateFromEmployeeDetail("City", EmployeeCity, EmployeeDetailSection.Address), 
                FormRowViewCellModel.CreateFromEmployeeDetail("State", EmployeeState, EmployeeDetailSection.Address), 
                FormRowViewCellModel.CreateFromEmployeeDetail("Zip Code", EmployeeZipCode, EmployeeDetailSection.Address), 
                FormRowViewCellModel.CreateFromEmployeeDetail("Country", EmployeeCountry, EmployeeDetailSection.Address)
            };
            
            // The new collection is assigned through the property, so both ListHeight and Sections
            // raise notification.
            Sections = rows.ToGroupedCollection();
            // The task is already completed, so this await finishes immediately and the whole
            // method runs synchronously.
            await Task.FromResult(0);
        }
        
        #region External Calls
        /// <summary>
        /// Forwards to the base Log with this class's name as the source. By default it logs an
        /// Open action with no message.
        /// </summary>
        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null) => Log(nameof(EmployeeDetailViewModel), type, message); 
        #endregion
        #endregion
    }
}
