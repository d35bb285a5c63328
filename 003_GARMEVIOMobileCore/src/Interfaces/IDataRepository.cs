/*
 * Exposes the SQLite connection plus access to stored settings, user permissions, and the current
 * move, transfer, return and express tickets with their items.
 */
using System.Collections.Generic;
using GARMEVIO.Mobile.Core.DataModels;

namespace GARMEVIO.Mobile.Core.Interfaces;

public interface IDataRepository
{
	SQLite.SQLiteConnection SqlConnection();
	SqlAppSettings GetSettings();
	/// <summary>
	/// Returns a bool reporting whether saving succeeded.
	/// </summary>
	bool SaveSettings(SqlAppSettings settings);
	SqlUserPermission GetUserPermissions();

	List<SqlMoveItem> GetMoveItems();
	SqlMoveTicket GetMoveTicket();
	List<SqlTransferItem> GetTransferItems();
	SqlTransferTicket GetTransferTicket();

	SqlReturnTicket GetReturnTicket();
	void SaveReturnTicket(SqlReturnTicket ticket);

	SqlExpressTicket GetExpressTicket();
	List<SqlExpressTicketItem> GetExpressTicketItems();
}
