/*
 * Local SQLite store for app settings, user permissions, and in-progress move, transfer, return
 * and express tickets with their items, sharing one connection that is created lazily from
 * ISqLiteService. Settings and tickets are read as the table's first row with FirstOrDefault. The
 * save methods treat Id 0 as not yet stored: they set Id to 1 and insert, and otherwise update.
 * Read errors are logged and turned into defaults: an empty list for item tables, and null or a
 * default object for single records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Interfaces;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.Services
{
    public class DataRepository : IDataRepository
    {
        /// <summary>
        /// Created on first use by SqlConnection and reused afterwards; nothing in this class
        /// closes it.
        /// </summary>
        private SQLiteConnection _connection;

        private readonly ILogService _logService;

        public DataRepository(ILogService logService)
        {
            _logService = logService;
        }

        /// <summary>
        /// ISqLiteService is resolved only when the connection is first needed, so the container
        /// must be ready by then.
        /// </summary>
        public SQLiteConnection SqlConnection()
        {
            if (_connection == null)
            {
                var sqLiteService = Resolver.Resolve<ISqLiteService>();
                _connection = sqLiteService.GetConnection();
            }

            return _connection;
        }

        /// <summary>
        /// Returns the first settings row. When the table is empty or the read fails, it returns an
        /// unsaved default with Id 0, Username "User" and FirstRun true. The default is a new
        /// object on each call, so changes to it are kept only if it is passed to SaveSettings.
        /// </summary>
        public SqlAppSettings GetSettings()
        {
            try
            {
                var sqlSettings = SqlConnection()
                    .Table<SqlAppSettings>().FirstOrDefault();

                if (sqlSettings != null)
                {
                    return sqlSettings;
                }
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }

            var sqlAppSettings = new SqlAppSettings
            {
                Id = 0,
                Username = "User",
                FirstRun = true
            };
            return sqlAppSettings;
        }

        /// <summary>
        /// Id 0 marks settings that were never stored, and they are inserted as row 1. A fresh
        /// install's default from GetSettings therefore becomes row 1, and later saves update it.
        /// Returns true when the insert or update finished with a positive Id, and false on any
        /// exception.
        /// </summary>
        public bool SaveSettings(SqlAppSettings settings)
        {
            // A null argument saves the current settings, or the default when none are stored.
            var sqlSettings = settings ?? GetSettings();

            try
            {
                var connection = SqlConnection();
                if (sqlSettings.Id == 0)
                {
                    sqlSettings.Id = 1;
                    connection.Insert(sqlSettings);
                }
                else
                {
                    connection.Update(sqlSettings);
                }

                if (sqlSettings.Id > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }

            return false;
        }

        /// <summary>
        /// Returns null when no permissions are stored or the read fails.
        /// </summary>
        public SqlUserPermission GetUserPermissions()
        {
            try
            {
                var permissions = SqlConnection().Table<SqlUserPermission>().FirstOrDefault();
                return permissions;
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// List readers return an empty list on failure, so callers can iterate without a null
        /// check.
        /// </summary>
        public List<SqlMoveItem> GetMoveItems()
        {
            try
            {
                var moveItems = SqlConnection().Table<SqlMoveItem>().ToList();

                return moveItems;
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }

            return new List<SqlMoveItem>();
        }

        /// <summary>
        /// Single-ticket readers like this one return null both when the table is empty and when
        /// the read fails.
        /// </summary>
        public SqlMoveTicket GetMoveTicket()
        {
            try
            {
                var connection = SqlConnection();
                var moveTicket = connection.Table<SqlMoveTicket>().FirstOrDefault();

                return moveTicket;
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }

            return null;
        }

        public List<SqlTransferItem> GetTransferItems()
        {
            try
            {
                var transferItems = SqlConnection().Table<SqlTransferItem>().ToList();

                return transferItems;
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }

            return new List<SqlTransferItem>();
        }

        public SqlTransferTicket GetTransferTicket()
        {
            try
            {
                var connection = SqlConnection();
                var ticket = connection.Table<SqlTransferTicket>().FirstOrDefault();

                return ticket;
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }

            return null;
        }
        /// <summary>
        /// Unlike the other ticket readers, a failed read gives a new ticket with Id 0, which
        /// SaveReturnTicket treats as not yet stored. An empty table still gives null.
        /// </summary>
        public SqlReturnTicket GetReturnTicket()
        {
            try
            {
                var connection = SqlConnection();
                var returnTicket = connection.Table<SqlReturnTicket>().FirstOrDefault();

                return returnTicket;
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }

            return new SqlReturnTicket
            {
                Id = 0
            };
        }

        /// <summary>
        /// Uses the same Id rule as SaveSettings: Id 0 is inserted as row 1, and any other Id
        /// updates that row. Errors are logged and not reported to the caller.
        /// </summary>
        public void SaveReturnTicket(SqlReturnTicket ticket)
        {
            var returnTicket = ticket ?? GetReturnTicket();

            try
            {
                var connection = SqlConnection();
                if (returnTicket.Id == 0)
                {
                    returnTicket.Id = 1;
                    connection.Insert(returnTicket);
                }
                else
                {
                    connection.Update(returnTicket);
                }
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }
        }

        public SqlExpressTicket GetExpressTicket()
        {
            try
            {
                var connection = SqlConnection();
                var expressTicket = connection.Table<SqlExpressTicket>().FirstOrDefault();

                return expressTicket;
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }

            return null;
        }

        public List<SqlExpressTicketItem> GetExpressTicketItems()
        {
            try
            {
                var items = SqlConnection().Table<SqlExpressTicketItem>().ToList();

                return items;
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }

            return new List<SqlExpressTicketItem>();
        }
    }
}
