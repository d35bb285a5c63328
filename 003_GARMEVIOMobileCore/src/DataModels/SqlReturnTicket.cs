using System;
using SQLite;

namespace GARMEVIO.Mobile.Core.DataModels
{
    /// <summary>
    /// The single draft return's from and to.
    /// </summary>
    public class SqlReturnTicket
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public Guid? FromId { get; set; }
        public string FromName { get; set; }
        public Guid? ToId { get; set; }
        public string ToName { get; set; }
    }
}
