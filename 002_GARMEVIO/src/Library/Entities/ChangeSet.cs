/*
 * Groups entities to insert, update and delete into three lists; each starts empty, though its
 * public setter can replace it.
 */
using System.Collections.Generic;

namespace GARMEVIO.Library.Entities
{
    public class ChangeSet<T> where T : class
    {
        public List<T> Inserts { get; set; }
        public List<T> Updates { get; set; }
        public List<T> Deletes { get; set; }

        public ChangeSet()
        {
            Inserts = new List<T>();
            Updates = new List<T>();
            Deletes = new List<T>();
        }
    }
}
