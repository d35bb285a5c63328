/*
 * Models search suggestions: a request by search text or by barcodes, and each scored result with
 * its metadata and a result Link. ItemTypeName folds the several type spellings a result can carry
 * into the item-type names that ItemSummaryDto also produces.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Mobile.Shared.Model;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class SuggestionDetailDto
    {
        public string Value { get; set; }
        public string Id { get; set; }
        public string Number { get; set; }
        public Dictionary<string, string> Metadata { get; set; }
        public string Type { get; set; }
        public string ResultType { get; set; }
        public string Rollup { get; set; }
        public decimal Score { get; set; }

        public string ItemTypeName
        {
            get
            {
                // Example: "Tool" gives "UniqueItem" and "QuantityTool" gives "QuantityItem". An
                // unknown Type such as "Person" passes through unchanged, and null stays null.
                switch (Type)
                {
                    case "Tool":
                    case "UniqueItem":
                        return "UniqueItem";
                    case "QuantityTool":
                        return "QuantityItem";
                    case "Material":
                    case "MaterialItem":
                        return "MaterialItem";
                    case "Kit":
                        return "Kit";
                    default:
                        return Type;
                }
            }
        }

        public Link GetResult { get; set; }
    }

    public class SuggestRequestDto
    {
        public string SearchString { get; set; }
        public string Rollup { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// Both flags are nullable, so null leaves an option unspecified rather than false.
        /// </summary>
        public bool? IsNoTransfer { get; set; }
        public bool? UsePermittedStockpointId { get; set; }
    }

    public class SuggestBarcodeRequestDto
    {
        public List<string> Barcodes { get; set; }
        public string ItemType { get; set; }
    }
}
