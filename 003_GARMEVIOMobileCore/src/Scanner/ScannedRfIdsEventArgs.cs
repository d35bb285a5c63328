using System;
using System.Collections.Generic;
using System.Linq;

namespace GARMEVIO.Mobile.Core.Scanner
{
    /// <summary>
    /// Event args used for passing parameters to an RFID scanned event
    /// </summary>
    public class ScannedRfIdsEventArgs : EventArgs
    {
        /// <summary>
        /// Blank codes and duplicates are dropped, e.g. {"A", "", "A"} becomes {"A"}. If nothing is
        /// left, the lookup skips the search and NoResults is raised with an empty string.
        /// </summary>
        public ScannedRfIdsEventArgs(IEnumerable<string> rfids)
        {
            //Filter out any blank values and make sure there are no dupes.
            Rfids = new List<string>(rfids.Where(id => !string.IsNullOrWhiteSpace(id)).Distinct());
        }

        /// <summary>
        /// A list of RFID codes as strings
        /// </summary>
        public IEnumerable<string> Rfids { get; }
    }
}
