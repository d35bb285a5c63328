/*
 * Holds one suggestion entry with its id, value text, grouping and type strings, item display
 * fields, and a dictionary of string metadata.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.Mobile.Core.DataModels
{
    public class SuggestionModel
    {
        public Guid Id { get; set; }
        public string Value { get; set; }

        public string GroupBy { get; set; }

        public string Type { get; set; }
        public string Rollup { get; set; }

        public string ItemTypeName { get; set; }
        public string Number { get; set; }
        /// <summary>
        /// Not initialised here, so it is null until assigned.
        /// </summary>
        public Dictionary<string, string> Metadata { get; set; }
        public string ManufacturerName { get; set; }
        public string ModelName { get; set; }
        public string CategoryName { get; set; }
        public string Image { get; set; }
        public bool IsTransferable { get; set; }
        public string AssignedToName { get; set; }
    }
}
