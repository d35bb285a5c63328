/*
 * Opens the app's SQLite database, twfield.db, in the personal folder. GetConnection seeds a
 * missing file by copying a same-named file from the current directory, ignoring any copy error,
 * then opens the path and creates the four tables if the file was missing. RevertDatabase
 * overwrites the stored file from that same source, and DatabaseExists only checks that the file
 * is there.
 */
using System;
using System.IO;
using SQLite;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Interfaces;
using Environment = System.Environment;

namespace GARMEVIO.Mobile.Droid.Platform
{
    public class SqLiteService_Droid : ISqLiteService
    {
        public SQLiteConnection GetConnection()
        {
            var sqLiteFilename = "twfield.db";
            var created = false;
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var lPath = Path.Combine(path, sqLiteFilename);
            if (!File.Exists(lPath))
            {
                
                try
                {
                    File.Copy(sqLiteFilename, lPath);
                }
                catch { }

                // Set even when the copy fails. In that case SQLite opens a new empty file at the
                // path, and the tables below give it its schema.
                created = true;

                
            }

            // The true argument stores DateTime values as ticks. CreateTable adds only tables and
            // columns that are missing, so a successfully copied file keeps its data.
            var conn = new SQLiteConnection(lPath, true);
            if (created)
            {
                conn.CreateTable<SqlAppSettings>();
                conn.CreateTable<SqlMoveItem>();
                conn.CreateTable<SqlMoveTicket>();
                conn.CreateTable<SqlReturnTicket>();
                
            }

            return conn;
        }

        public bool DatabaseExists()
        {
            var sqLiteFilename = "twfield.db";
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var lPath = Path.Combine(path, sqLiteFilename);

            return File.Exists(lPath);
        }

        public void RevertDatabase()
        {
            var sqLiteFilename = "twfield.db";
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var lPath = Path.Combine(path, sqLiteFilename);

            // File.Copy with overwrite replaces the target file if it already exists.
            File.Copy(sqLiteFilename, lPath, true);
        }
    }
}
