/*
 * Pairs a string key with a Guid value.
 */
using System;

namespace GARMEVIO.Mobile.Core.DataModels.View
{
    public class DescriptionRequests
    {

        public string Key { get; set; }

        public Guid Value { get; set; }

    }
}
