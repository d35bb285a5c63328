// Stand-in for ServiceStack.DataAnnotations (not served here): the attributes that the DTOs of 005 carry.
using System;

namespace ServiceStack.DataAnnotations
{
    /// <summary>Names the column a property maps to.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    public class AliasAttribute : Attribute
    {
        public string Name { get; set; }
        public AliasAttribute(string name) { Name = name; }
    }

    /// <summary>Names the schema a table lives in.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SchemaAttribute : Attribute
    {
        public string Name { get; set; }
        public SchemaAttribute(string name) { Name = name; }
    }

    /// <summary>Marks the primary key.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class PrimaryKeyAttribute : Attribute { }
}
