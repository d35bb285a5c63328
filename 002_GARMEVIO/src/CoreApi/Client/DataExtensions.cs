using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace GARMEVIO.CoreApi.Client
{
    internal static class DataExtensions
    {
        /// <summary>
        /// Serializes then encodes the DataTable to Base64 encoded string.
        /// </summary>
        /// <param name="dataTable">DataTable to encode.</param>
        /// <returns>Base64 encoded string.</returns>
        public static string ToBase64String(this DataTable dataTable)
        {
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            // A merged copy is serialized, so the caller's table keeps its original DateTimeMode
            // settings.
            var dataTableCopy = new DataTable(dataTable.TableName);
            dataTableCopy.Merge(dataTable);
            SetLiteralDateTimeKindForSerialization(dataTableCopy);

            using (MemoryStream memoryStream = new MemoryStream())
            {
                binaryFormatter.Serialize(memoryStream, dataTableCopy);
                // GetBuffer can be longer than the data written. Passing Length encodes only the
                // written bytes, not the trailing unused capacity.
                return System.Convert.ToBase64String(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);
            }
        }

        /// <summary>
        /// Serializes then encodes the DataSet to Base64 encoded string.
        /// </summary>
        /// <param name="dataSet">DataSet to serialize and encode.</param>
        /// <returns>Base64 encoded string.</returns>
        public static string ToBase64String(this DataSet dataSet)
        {
            var binaryFormatter = new BinaryFormatter();
            // Copy first for the same reason as the table version: the caller's DataSet columns
            // stay unchanged.
            var dataSetCopy = new DataSet(dataSet.DataSetName);
            dataSetCopy.Merge(dataSet);
            
            foreach (DataTable table in dataSetCopy.Tables)
            {
                SetLiteralDateTimeKindForSerialization(table);
            }

            using (MemoryStream memoryStream = new MemoryStream())
            {
                binaryFormatter.Serialize(memoryStream, dataSetCopy);
                return System.Convert.ToBase64String(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);
            }
        }

        /// <summary>
        /// Takes all DataColumns that are <c>DataTimeMode.UnspecifiedLocal</c> and changes the mode to
        /// <c>DataTimeMode.Unspecified</c>. This is important because local time values are converted to UTC
        /// with no offset when the serialized. When applying new time values, for exmaple in an update, the
        /// changes time may be different than the node.
        /// </summary>
        /// <param name="dt"></param>
        private static void SetLiteralDateTimeKindForSerialization(DataTable dt)
        {
            foreach(DataColumn col in dt.Columns)
            {
                // Only UnspecifiedLocal columns change; Local and Utc columns keep their
                // conversion. This is the one mode change the framework allows once a table
                // already has rows.
                if(col.DataType == typeof(DateTime) && col.DateTimeMode == DataSetDateTime.UnspecifiedLocal)
                {
                    col.DateTimeMode = DataSetDateTime.Unspecified;
                }
            }
        }
    }
}
