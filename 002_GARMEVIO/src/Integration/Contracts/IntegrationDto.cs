/*
 * Describes one integration: name, setting name, company id, description, category, enabled flag
 * and integration type id.
 */
using System;

namespace GARMEVIO.Integration.Contracts
{
    public class IntegrationDto
    {
        public string Name { get; set; }

        public string SettingName { get; set; }

        public string CompanyId { get; set; }

        public string Description { get; set; }

        public string Category { get; set; }

        public bool IsEnabled { get; set; }

        public Guid IntegrationTypeId { get; set; }
    }
}
