using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using SQLite;

namespace GARMEVIO.Mobile.Core.DataModels
{
    /// <summary>
    /// The single settings row: the signed-in user, the session and the org's flags and licences.
    /// </summary>
    public class SqlAppSettings
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public bool FirstRun { get; set; }
        public string AppTerms { get; set; }
        public string Username { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public Guid UserId { get; set; }
        public string OrgId { get; set; }
        public Guid? DeviceId { get; set; }
        public string SessionToken { get; set; }
        public string BaseUrl { get; set; }
        public MenuType SelectedMenu { get; set; }
        /// <summary>
        /// The licence source ids as a comma list, e.g. "7,8".
        /// </summary>
        public string SourceIds { get; set; }
        public int CurrentSourceId { get; set; }
        /// <summary>
        /// The org's flags as JSON (name to value).
        /// </summary>
        public string OrgFlags { get; set; }
        public Guid StockpointId { get; set; }
        public string Stockpoint { get; set; }
        public Guid PermittedStockpointId { get; set; }
        public string PermittedStockpoint { get; set; }
        public string SavedBluetoothDevice { get; set; }

        [Ignore]
        public bool HasSessionToken => !string.IsNullOrEmpty(SessionToken);

        /// <summary>
        /// A licence's source id is the MenuType value it opens (Field 7, Warehouse 8).
        /// </summary>
        [Ignore]
        public bool IsField => HasSource(MenuType.Field);

        [Ignore]
        public bool IsWarehouse => HasSource(MenuType.Warehouse);

        [Ignore]
        public bool IsFieldAndWarehouse => IsField && IsWarehouse;

        private bool HasSource(MenuType source)
        {
            return !string.IsNullOrEmpty(SourceIds) &&
                SourceIds.Split(',').Contains(((int)source).ToString());
        }

        /// <summary>
        /// True when the org flag of that name is set to "true".
        /// </summary>
        public bool GetFlag(string name)
        {
            if (string.IsNullOrEmpty(OrgFlags))
                return false;

            var flags = JsonConvert.DeserializeObject<Dictionary<string, string>>(OrgFlags);
            return flags != null && flags.TryGetValue(name, out var value) &&
                bool.TryParse(value, out var isSet) && isSet;
        }
    }
}
