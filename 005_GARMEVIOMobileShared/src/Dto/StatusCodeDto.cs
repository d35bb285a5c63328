/*
 * Status code record with a link table and flags for transferability, service, destruction and
 * lost-and-found routing, plus Deleted and Inactive.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class StatusCodeDto  
    {
        /// <summary>
        /// Model.Link resolves through the enclosing GARMEVIO.Mobile.Shared namespace, since that
        /// Model namespace is not imported here.
        /// </summary>
        public IDictionary<string, Model.Link> Links { get; set; }
        public Guid Id { get; set; }
        public string Description { get; set; }
        public string Number { get; set; }
        public bool IsTransferrable { get; set; }
        public bool NeedsService { get; set; }
        public bool Destroyed { get; set; }
        public bool SendToLostAndFound { get; set; }
        public bool Deleted { get; set; }
        public bool Inactive { get; set; }
    }
}
