/*
 * Prepares and maintains the app's local SQLite store, and serves a few app-level values.
 * FirstRunInstall drops some tables, creates all of them and seeds default rows. UpdateSchemas
 * reads each table's current column list and, where a helper's condition holds, copies the rows
 * into memory, drops the table, recreates it from its model type and reinserts the rows. Both
 * entry points use the connection from _dataRepository, log any exception and do not rethrow it.
 * The remaining members pass settings and permissions through to the repository, read embedded
 * text resources and build employee image URLs.
 */
using System;
using System.Linq;
using System.Reflection;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Shared;
using Xamarin.Essentials;

namespace GARMEVIO.Mobile.Core.Services
{
    public class AppService : BaseService
    {
        
        /// <summary>
        /// Setup user environment
        /// Drop tables, then create 
        /// </summary>
        public void FirstRunInstall()
        {
            			// No transaction wraps these steps, so an exception part-way leaves the
            			// drops and creates that already ran in place. The exception is logged and
            			// not rethrown, so the caller gets no signal of the failure.
            			try
			{
                var connection = _dataRepository.SqlConnection();
                    // Only these four tables are dropped, so their rows are lost. The transfer,
                    // express and return tables are only created here and keep any rows they
                    // already hold.
                    connection.DropTable<SqlAppSettings>();
                    connection.DropTable<SqlUserPermission>();
                    connection.DropTable<SqlMoveTicket>();
                    connection.DropTable<SqlMoveItem>();
                    // Creation has to follow the drops; otherwise the dropped tables would be
                    // missing when the seed rows are inserted below.
                    connection.CreateTable<SqlAppSettings>();
                    connection.CreateTable<SqlUserPermission>();
                    connection.CreateTable<SqlMoveTicket>();
                    connection.CreateTable<SqlMoveItem>();
                    connection.CreateTable<SqlTransferTicket>();
                    connection.CreateTable<SqlTransferItem>();
                    connection.CreateTable<SqlExpressTicket>();
                    connection.CreateTable<SqlExpressTicketItem>();
                    connection.CreateTable<SqlReturnTicket>();
                                // The single settings row uses Id 0 and carries the terms text
                                // read from the embedded resource. That text is null when the
                                // resource is absent.
                                var setting = new SqlAppSettings
                {
                    Id = 0,
                    AppTerms = GetEmbeddedFile(AppInfo.Embedded.Terms),
                    SelectedMenu = MenuType.Field
                };
                var returnTicket = new SqlReturnTicket
                {
                    Id = 0
                };
                // A permission row with every property left at its default value.
                var permission = new SqlUserPermission();
                // The seed move ticket and transfer ticket each get a freshly generated RecordId.
                connection.Insert(new SqlMoveTicket
                {
                    RecordId = Guid.NewGuid(),
                });
                connection.Insert(new SqlTransferTicket
                {
                    RecordId = Guid.NewGuid(),
                });
                connection.Insert(setting);
                connection.Insert(permission);
                connection.Insert(returnTicket);
			}
			catch (Exception exc)
			{
				_logService.LogError(exc);
			}

        }

        /// <summary>
        /// Update table schemas
        /// </summary>
        public void UpdateSchemas()
        {
			// The helpers run in sequence, one per table. If one throws, the exception is logged
			// here and the helpers after it are skipped for this call.
			try
			{
                var connection = _dataRepository.SqlConnection();
				UpdateSqlPermissionsSchema(connection);
				UpdateSqlAppSettingsSchema(connection);
				UpdateSqlTransferTicketScema(connection);
				UpdateSqlExpressTicketSchema(connection);
				UpdateSqlMoveTicketSchema(connection);
				UpdateSqlTransferItemSchema(connection);
                UpdateSqlMoveItemSchema(connection);
                UpdateSqlExpressTicketItemSchema(connection);
                UpdateSqlReturnTicketScema(connection);
			}
			catch (Exception exc)
			{
				_logService.LogError(exc);
			}
        }

        public string GetEmbeddedFile(string name)
        {
            // Resources are looked up in the assembly that contains BaseService, not in the
            // assembly of whatever code calls this method.
            var assembly = typeof(BaseService).GetTypeInfo().Assembly;

            // The manifest name is the "GARMEVIO.Mobile." prefix followed by the given name, for
            // example "GARMEVIO.Mobile." + "Terms.txt".
            var stream = assembly.GetManifestResourceStream("GARMEVIO.Mobile." + name);

            // A missing resource yields null rather than an exception, and FirstRunInstall stores
            // that null as the terms text.
            if (stream == null)
            {
                return null;
            }

            // Disposing the reader also disposes the resource stream. The whole content is
            // returned as one string.
            using (var reader = new System.IO.StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Settings and permissions reads go straight to the repository, with no caching in this
        /// class.
        /// </summary>
        public SqlAppSettings GetAppSetting()
        {
            return _dataRepository.GetSettings();
        }

        public SqlUserPermission GetPermissions()
        {
            return _dataRepository.GetUserPermissions();
        }

        private string GetEmployeeImageUrl(Guid employeeId)
        {
            // Returns a relative path only: "Employee/", then the Guid in its default hyphenated
            // form, then "/Image".
            return $"Employee/{employeeId}/Image";
        }

        public string GetEmployeeFullImageUrl(Guid employeeId)
        {
            var employeeImageUrl = GetEmployeeImageUrl(employeeId);
            // This is plain concatenation with no separator added, so AppInfo.Api.BaseUrl must end
            // in a slash for the result to form a proper path.
            return AppInfo.Api.BaseUrl + employeeImageUrl;
        }

        public void SaveSetting(SqlAppSettings settings)
        {
            _dataRepository.SaveSettings(settings);
        }

        private void UpdateSqlPermissionsSchema(SQLite.SQLiteConnection conn)
        {
            // Stays 0 only when every listed column is present. Each missing column ORs in 1, so
            // any single missing name triggers the rebuild.
            var needsUpdate = 0;
            // GetTableInfo returns one entry per column of the table named after the model class.
            // For a table that does not exist the list is empty, so every check counts as missing.
            var columnInfo = conn.GetTableInfo(typeof(SqlUserPermission).Name);
            var existingColumns = columnInfo.Select(x => x.Name);

            needsUpdate |= existingColumns.Contains("TransferItems") ? 0 : 1;
            needsUpdate |= existingColumns.Contains("ViewCount") ? 0 : 1;
            needsUpdate |= existingColumns.Contains("CreateCountTicket") ? 0 : 1;
            needsUpdate |= existingColumns.Contains("CanViewPickTickets") ? 0 : 1;
            needsUpdate |= existingColumns.Contains("CanEditPickTickets") ? 0 : 1;
            needsUpdate |= existingColumns.Contains("CanExecutePickTickets") ? 0 : 1;
            needsUpdate |= existingColumns.Contains("CanViewRequisitions") ? 0 : 1;
            needsUpdate |= existingColumns.Contains("CanEditRequisitions") ? 0 : 1;
            needsUpdate |= existingColumns.Contains("CreateItems") ? 0 : 1;
            needsUpdate |= existingColumns.Contains("EditItems") ? 0 : 1;
            needsUpdate |= existingColumns.Contains("CanBrowsePurchaseOrders") ? 0 : 1;
            needsUpdate |= existingColumns.Contains("CanViewPurchaseOrderTicket") ? 0 : 1;
            needsUpdate |= existingColumns.Contains("CanViewReceivingTicket") ? 0 : 1;
            needsUpdate |= existingColumns.Contains("CanExecuteReceivingTicket") ? 0 : 1;
            needsUpdate |= existingColumns.Contains("CanExecuteServiceRequest") ? 0 : 1;
            needsUpdate |= existingColumns.Contains("CanViewServiceRequest") ? 0 : 1;
            needsUpdate |= existingColumns.Contains("CanCreateServiceRequest") ? 0 : 1;
            needsUpdate |= existingColumns.Contains("CanViewCollaboration") ? 0 : 1;
            needsUpdate |= existingColumns.Contains("CanCreateCollaboration") ? 0 : 1;
            needsUpdate |= existingColumns.Contains("CanCreateToolsAndEquipment") ? 0 : 1;
            needsUpdate |= existingColumns.Contains("CanCreateMaterialsAndConsumables") ? 0 : 1;
            needsUpdate |= existingColumns.Contains("CanScanTormeTo") ? 0 : 1;
            needsUpdate |= existingColumns.Contains("CanAddTormeTo") ? 0 : 1;

            if (needsUpdate != 0)
            {
                // The rows are copied into memory before the drop, because dropping first would
                // lose them. The recreated table takes its columns from the current model type,
                // and InsertAll with true reinserts all rows in one transaction.
                var tmpTableData = conn.Table<SqlUserPermission>().ToList();
                conn.DropTable<SqlUserPermission>();
                conn.CreateTable<SqlUserPermission>();
                conn.InsertAll(tmpTableData, true);
            }
        }

        private void UpdateSqlAppSettingsSchema(SQLite.SQLiteConnection conn)
        {
            var needsUpdate = false;
            var columnInfo = conn.GetTableInfo(typeof(SqlAppSettings).Name);
            var existingColumns = columnInfo.Select(x => x.Name);

            needsUpdate |= existingColumns.Contains("SelectedMenu");
            needsUpdate |= existingColumns.Contains("SourceIds");
            needsUpdate |= existingColumns.Contains("Stockpoint");
            needsUpdate |= existingColumns.Contains("CurrentSourceId");
            needsUpdate |= existingColumns.Contains("SavedBluetoothDevice");
            needsUpdate |= existingColumns.Contains("BaseUrl");
            needsUpdate |= existingColumns.Contains("DeviceId");
            needsUpdate |= existingColumns.Contains("OrgFlags");
            needsUpdate |= existingColumns.Contains("CurrentPurchaseOrderId");
            needsUpdate |= existingColumns.Contains("CurrentPurchaseOrderLineId");

            if (needsUpdate)
            {
                // Same copy, drop, recreate and reinsert sequence as the permissions rebuild.
                var tmpTableData = conn.Table<SqlAppSettings>().ToList();
                conn.DropTable<SqlAppSettings>();
                conn.CreateTable<SqlAppSettings>();
                conn.InsertAll(tmpTableData, true);
            }
        }

        private void UpdateSqlTransferTicketScema(SQLite.SQLiteConnection conn)
        {
            // existingColumns reflects the schema read here, before any rebuild below, so every
            // later check still sees the original columns. When several columns are missing, the
            // table is rebuilt once per missing column, and each pass re-reads the rows written by
            // the previous pass.
            var columnInfo = conn.GetTableInfo(typeof(SqlTransferTicket).Name);
            var existingColumns = columnInfo.Select(x => x.Name);
            if (!existingColumns.Contains("RecordId"))
            {
                var tmpTableData = conn.Table<SqlTransferTicket>().ToList();
                conn.DropTable<SqlTransferTicket>();
                conn.CreateTable<SqlTransferTicket>();
                foreach (var item in tmpTableData)
                {
                    // Rows from before RecordId existed each receive a new random Guid, so every
                    // carried-over row gets its own distinct value.
                    item.RecordId = Guid.NewGuid();
                }
                conn.InsertAll(tmpTableData, true);
            }

            if (!existingColumns.Contains("ToType"))
            {
                var tmpTableData = conn.Table<SqlTransferTicket>().ToList();
                conn.DropTable<SqlTransferTicket>();
                conn.CreateTable<SqlTransferTicket>();
                foreach (var item in tmpTableData)
                {
                    // Carried-over rows get explicit empty values: null here, null for both
                    // responsible-party fields below, and false for HasExplicitFrom.
                    item.ToType = null;
                }
                conn.InsertAll(tmpTableData, true);
            }

            if (!existingColumns.Contains("ToResponsiblePartyId"))
            {
                var tmpTableData = conn.Table<SqlTransferTicket>().ToList();
                conn.DropTable<SqlTransferTicket>();
                conn.CreateTable<SqlTransferTicket>();
                foreach (var item in tmpTableData)
                {
                    item.ToResponsiblePartyId = null;
                    item.ToResponsiblePartyName = null;
                }
                conn.InsertAll(tmpTableData, true);
            }

            if (!existingColumns.Contains("HasExplicitFrom"))
            {
                var tmpTableData = conn.Table<SqlTransferTicket>().ToList();
                conn.DropTable<SqlTransferTicket>();
                conn.CreateTable<SqlTransferTicket>();
                foreach (var item in tmpTableData)
                {
                    item.HasExplicitFrom = false;
                }
                conn.InsertAll(tmpTableData, true);
            }
        }

        private void UpdateSqlExpressTicketSchema(SQLite.SQLiteConnection conn)
        {
            var columnInfo = conn.GetTableInfo(typeof(SqlExpressTicket).Name);
            var existingColumns = columnInfo.Select(x => x.Name);
            // Either missing column triggers a rebuild. Every carried-over row then gets a new
            // RecordId, which replaces any value it already had.
            if (!existingColumns.Contains("RecordId") || !existingColumns.Contains("ResponsiblePartyId"))
            {
                var tmpTableData = conn.Table<SqlExpressTicket>().ToList();
                conn.DropTable<SqlExpressTicket>();
                conn.CreateTable<SqlExpressTicket>();
                foreach (var item in tmpTableData)
                {
                    item.RecordId = Guid.NewGuid();
                }
                conn.InsertAll(tmpTableData, true);
            }
        }

        private void UpdateSqlMoveTicketSchema(SQLite.SQLiteConnection conn)
        {
            var columnInfo = conn.GetTableInfo(typeof(SqlMoveTicket).Name);
            var existingColumns = columnInfo.Select(x => x.Name);
            // Same per-column rebuild pattern as the transfer tickets, checked against the column
            // list read once above.
            if (!existingColumns.Contains("RecordId"))
            {
                var tmpTableData = conn.Table<SqlMoveTicket>().ToList();
                conn.DropTable<SqlMoveTicket>();
                conn.CreateTable<SqlMoveTicket>();
                foreach (var item in tmpTableData)
                {
                    item.RecordId = Guid.NewGuid();
                }
                conn.InsertAll(tmpTableData, true);
            }

            if (!existingColumns.Contains("ToType"))
            {
                var tmpTableData = conn.Table<SqlMoveTicket>().ToList();
                conn.DropTable<SqlMoveTicket>();
                conn.CreateTable<SqlMoveTicket>();
                foreach (var item in tmpTableData)
                {
                    item.ToType = null;
                }
                conn.InsertAll(tmpTableData, true);
            }

            if (!existingColumns.Contains("HasExplicitFrom"))
            {
                var tmpTableData = conn.Table<SqlMoveTicket>().ToList();
                conn.DropTable<SqlMoveTicket>();
                conn.CreateTable<SqlMoveTicket>();
                foreach (var item in tmpTableData)
                {
                    item.HasExplicitFrom = false;
                }
                conn.InsertAll(tmpTableData, true);
            }
        }

        private void UpdateSqlTransferItemSchema(SQLite.SQLiteConnection conn)
        {
            var columnInfo = conn.GetTableInfo(typeof(SqlTransferItem).Name);
            var existingColumns = columnInfo.Select(x => x.Name);

            if (!existingColumns.Contains("ModelId"))
            {
				var tmpTableData = conn.Table<SqlTransferItem>().ToList();
				conn.DropTable<SqlTransferItem>();
				conn.CreateTable<SqlTransferItem>();
                foreach (var item in tmpTableData)
                {
                    // Old rows get Guid.Empty as ModelId, and an empty string rather than null as
                    // MeterLevel in the next block.
                    item.ModelId = Guid.Empty;
                }
				conn.InsertAll(tmpTableData, true);
            }

            if (!existingColumns.Contains("MeterLevel"))
            {
				var tmpTableData = conn.Table<SqlTransferItem>().ToList();
				conn.DropTable<SqlTransferItem>();
				conn.CreateTable<SqlTransferItem>();
                foreach (var item in tmpTableData)
                {
                    item.MeterLevel = string.Empty;
                }
				conn.InsertAll(tmpTableData, true);
			}
        }

        private void UpdateSqlMoveItemSchema(SQLite.SQLiteConnection conn)
        {
            var columnInfo = conn.GetTableInfo(typeof(SqlMoveItem).Name);
            var existingColumns = columnInfo.Select(s => s.Name);
            // Without Quantity, the table is dropped and recreated with no copy, so every existing
            // move item is discarded.
            if (!existingColumns.Contains("Quantity"))
            {
                conn.DropTable<SqlMoveItem>();
                conn.CreateTable<SqlMoveItem>();
            }

            // existingColumns still holds the original schema. If the older columns were also
            // missing, these checks run again after the Quantity rebuild, now on an empty table.
            if (!existingColumns.Contains("ModelId"))
            {
                var tmpTableData = conn.Table<SqlMoveItem>().ToList();
                conn.DropTable<SqlMoveItem>();
                conn.CreateTable<SqlMoveItem>();
                foreach (var item in tmpTableData)
                {
                    item.ModelId = Guid.Empty;
                }
                conn.InsertAll(tmpTableData, true);
            }

            if (!existingColumns.Contains("MeterLevel"))
            {
                var tmpTableData = conn.Table<SqlMoveItem>().ToList();
                conn.DropTable<SqlMoveItem>();
                conn.CreateTable<SqlMoveItem>();
                foreach (var item in tmpTableData)
                {
                    item.MeterLevel = string.Empty;
                }
                conn.InsertAll(tmpTableData, true);
            }
        }

        private void UpdateSqlExpressTicketItemSchema(SQLite.SQLiteConnection conn)
        {
            var columnInfo = conn.GetTableInfo(typeof(SqlExpressTicketItem).Name);
            var existingColumns = columnInfo.Select(s => s.Name);

            if (!existingColumns.Contains("IsSelected"))
            {
                var tmpTableData = conn.Table<SqlExpressTicketItem>().ToList();
                conn.DropTable<SqlExpressTicketItem>();
                conn.CreateTable<SqlExpressTicketItem>();
                foreach (var item in tmpTableData)
                {
                    // Rows that predate IsSelected get both IsSelected and ShouldTransfer set to
                    // false.
                    item.IsSelected = false;
                    item.ShouldTransfer = false;
                }
                conn.InsertAll(tmpTableData, true);
            }

            if (!existingColumns.Contains("ModelId"))
            {
                var tmpTableData = conn.Table<SqlExpressTicketItem>().ToList();
                conn.DropTable<SqlExpressTicketItem>();
                conn.CreateTable<SqlExpressTicketItem>();
                foreach (var item in tmpTableData)
                {
                    item.ModelId = Guid.Empty;
                }
                conn.InsertAll(tmpTableData, true);
            }
        }

        private void UpdateSqlReturnTicketScema(SQLite.SQLiteConnection conn)
        {
            var columnInfo = conn.GetTableInfo(typeof(SqlReturnTicket).Name);
            var existingColumns = columnInfo.Select(x => x.Name);
            // Runs whenever the ToId column is absent, which includes the case where the table
            // does not exist and the column list is empty.
            if (!existingColumns.Contains("ToId"))
            {
                // An empty column list means no table exists yet, so it is created before the seed
                // row is inserted.
                if (columnInfo.Count == 0)
                {
                    conn.CreateTable<SqlReturnTicket>();
                }
                // Seeds a return ticket with Id 0, the same row FirstRunInstall inserts.
                var returnTicket = new SqlReturnTicket
                {
                    Id = 0
                };
                conn.Insert(returnTicket);
            }
        }
    }
}
