/*
 * Holds bit flags for an item's transfer status: Available is 0, meaning no flag is set, and flags
 * combine, so OnAnotherDraft | Moved is 3.
 */
using System;

namespace GARMEVIO.Stock.Contracts
{
    [Flags]
    public enum ItemTransferStatus
    {
        Available = 0,
        OnAnotherDraft = 1,
        Moved = 2,
        NoTransferAllowed = 4
    }
}
