using System;

namespace GARMEVIO.Count.Contracts
{
    /// <summary>
    /// Contract type that ICountInvService passes.
    /// </summary>
    public class CountTicket
    {
        public Guid? CountLocationId { get; set; }
    }
}
