/*
 * Gives the SQLite connection, reports whether the database exists, and reverts it.
 */
namespace GARMEVIO.Mobile.Core.Interfaces;

using SQLite;

public interface ISqLiteService
{
	SQLiteConnection GetConnection();
	bool DatabaseExists();
	void RevertDatabase();
}
