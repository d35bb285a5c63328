/*
 * Carries one assignment row as a flat data object with no behavior: who holds an item, its owner
 * and manager, its status and quantity, and its stockpoint, bin, kit and return details. An
 * OrmLite Alias lets one property bind to a differently named column.
 */
using ServiceStack.DataAnnotations;
using System;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class AssignmentDto
    {
        public string OrgId { get; set; }
        public Guid AssignedToId { get; set; }
        public string AssignedToName { get; set; }
        public Guid OwnerId { get; set; }
        public string OwnerName { get; set; }
        public Guid? ManagerId { get; set; }
        public string ManagerName { get; set; }
        public Guid ItemId { get; set; }
        public Guid? ModelId { get; set; }
        public Guid? StatusCodeId { get; set; }
        public string Status { get; set; }
        public int Quantity { get; set; }
        public bool PersonalIssue { get; set; }
        public bool IsStockpoint { get; set; }
        /// <summary>
        /// OrmLite binds this property to a column named NonTransferable instead of
        /// IsNonTransferable.
        /// </summary>
        [Alias("NonTransferable")]
        public bool IsNonTransferable { get; set; }
        public string Class { get; set; }
        public string Department { get; set; }
        public string EntityType { get; set; }
        public string InvKeyHash { get; set; }
        public string Bin { get; set; }
        public string ItemTypeId { get; set; }
        public string KitId { get; set; }
        public string KitNumber { get; set; }
        /// <summary>
        /// Not nullable, so an unset value reads as DateTime.MinValue, unlike the nullable
        /// ReturnDate on ItemBaseDto.
        /// </summary>
        public DateTime ReturnDate { get; set; }
        public string EntityTypeName { get; set; }
    }
}
