/*
 * Pairs a status code id with its title and number text.
 */
using System;

namespace GARMEVIO.Mobile.Core.DataModels
{
    public class StatusCodeModel
    {
        public Guid Id { get; set; }
        public string Title { get; set; }
        public string Number { get; set; }
    }
}
