namespace GARMEVIO.Requisitions.Contracts
{
    using System;
    using System.Collections.Generic;
    using GARMEVIO.Collaborate.Contracts;
    using GARMEVIO.Mobile.Shared.Dto;

    /// <summary>
    ///     Dto for RequisitionRequestHeader
    /// </summary>
    public class RequisitionRequestHeaderDto
    {
        /// <summary>
        ///     Gets or sets RequisitionRequestHeaderId
        /// </summary>
        public Guid RequisitionRequestHeaderId { get; set; }

        /// <summary>
        ///     Gets or sets OrgId
        /// </summary>
        public string OrgId { get; set; }

        /// <summary>
        ///     Gets or sets StockPointId
        /// </summary>
        public Guid? StockPointId { get; set; }

        /// <summary>
        ///     Gets or sets Number
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        ///     Gets or sets VendorId
        /// </summary>
        public Guid? VendorId { get; set; }

        /// <summary>
        ///     Gets or sets RequestedToId
        /// </summary>
        public Guid RequestedToId { get; set; }

        /// <summary>
        ///     Gets or sets RequestedToCostCenterId
        /// </summary>
        public Guid? RequestedToCostCenterId { get; set; }

        /// <summary>
        ///     Gets or sets RequestedToCostCodeId
        /// </summary>
        public Guid? RequestedToCostCodeId { get; set; }

        /// <summary>
        ///     Gets or sets RequestedFromId
        /// </summary>
        public Guid RequestedFromId { get; set; }

        /// <summary>
        ///     Gets or sets RequestedFromCostCenterId
        /// </summary>
        public Guid? RequestedFromCostCenterId { get; set; }

        /// <summary>
        ///     Gets or sets RequestedFromCostCodeId
        /// </summary>
        public Guid? RequestedFromCostCodeId { get; set; }

        /// <summary>
        ///     Gets or sets RequestedById
        /// </summary>
        public Guid? RequestedById { get; set; }

        /// <summary>
        ///     Gets or sets RequestedDueDate
        /// </summary>
        public DateTime? RequestedDueDate { get; set; }

        /// <summary>
        ///     Gets or sets Status
        /// </summary>
        public RequisitionRequestStatus Status { get; set; }

        /// <summary>
        ///     Gets or sets State
        /// </summary>
        public RequisitionRequestState State { get; set; }

        /// <summary>
        ///     Gets or sets Note
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        ///     Gets or sets OriginationId
        /// </summary>
        public Guid OriginationId { get; set; }

        /// <summary>
        ///     Gets or sets OriginationType
        /// </summary>
        public OriginationType OriginationType { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether Delete
        /// </summary>
        public bool Delete { get; set; }

        /// <summary>
        ///     Gets or sets CreatedById
        /// </summary>
        public Guid CreatedById { get; set; }

        /// <summary>
        ///     Gets or sets CreatedOn
        /// </summary>
        public DateTime CreatedOn { get; set; }

        /// <summary>
        ///     Gets or sets ModifiedOn
        /// </summary>
        public DateTime? ModifiedOn { get; set; }

        /// <summary>
        ///     Gets or sets ModifiedById
        /// </summary>
        public Guid? ModifiedById { get; set; }

        /// <summary>
        ///     Gets or sets RequestedTo
        /// </summary>
        public string RequestedTo { get; set; }

        /// <summary>
        ///     Gets or sets RequestedFrom
        /// </summary>
        public string RequestedFrom { get; set; }

        /// <summary>
        ///     Gets or sets RequestedBy
        /// </summary>
        public string RequestedBy { get; set; }

        /// <summary>
        ///     Gets or sets CreatedBy
        /// </summary>
        public string CreatedBy { get; set; }

        /// <summary>
        ///     Gets or sets ModifiedBy
        /// </summary>
        public string ModifiedBy { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether IsPickPurchaseActionTaken
        /// </summary>
        public bool IsPickPurchaseActionTaken { get; set; }

        /// <summary>
        ///     Gets or sets RequestedQty
        /// </summary>
        public int RequestedQty { get; set; }

        /// <summary>
        ///     Gets or sets PickQty
        /// </summary>
        public int PickQty { get; set; }

        /// <summary>
        ///     Gets or sets PurchaseQty
        /// </summary>
        public int PurchaseQty { get; set; }

        /// <summary>
        ///     Gets or sets RejectedQty
        /// </summary>
        public int RejectedQty { get; set; }

        /// <summary>
        ///     Gets or sets CostCode
        /// </summary>
        public string CostCode { get; set; }

        /// <summary>
        ///     Gets or sets CollaborateCount
        /// </summary>
        public int CollaborateCount { get; set; }

        /// <summary>
        ///     Gets or sets CollaborateReadMessageCount
        /// </summary>
        public int CollaborateReadMessageCount { get; set; }

        /// <summary>
        ///     Gets or sets AssignedToId
        /// </summary>
        public Guid? AssignedToId { get; set; }
    }

    /// <summary>
    ///     Dto for RequisitionRequestItem
    /// </summary>
    public class RequisitionRequestItemDto
    {
        /// <summary>
        ///     Gets or sets RequisitionRequestItemId
        /// </summary>
        public Guid RequisitionRequestItemId { get; set; }

        /// <summary>
        ///     Gets or sets RequisitionRequestHeaderId
        /// </summary>
        public Guid RequisitionRequestHeaderId { get; set; }

        /// <summary>
        ///     Gets or sets CategoryId
        /// </summary>
        public Guid CategoryId { get; set; }

        /// <summary>
        ///     Gets or sets Category
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        ///     Gets or sets OrgId
        /// </summary>
        public string OrgId { get; set; }

        /// <summary>
        ///     Gets or sets MasterId
        /// </summary>
        public Guid MasterId { get; set; }

        /// <summary>
        ///     Gets or sets ItemId
        /// </summary>
        public Guid? ItemId { get; set; }

        /// <summary>
        ///     Gets or sets CostCodeId
        /// </summary>
        public Guid? CostCodeId { get; set; }

        /// <summary>
        ///     Gets or sets RequestedQty
        /// </summary>
        public int RequestedQty { get; set; }

        /// <summary>
        ///     Gets or sets PickQty
        /// </summary>
        public int PickQty { get; set; }

        /// <summary>
        ///     Gets or sets PurchaseQty
        /// </summary>
        public int PurchaseQty { get; set; }

        /// <summary>
        ///     Gets or sets RejectedQty
        /// </summary>
        public int RejectedQty { get; set; }

        /// <summary>
        ///     Gets or sets ModelNumber
        /// </summary>
        public string ModelNumber { get; set; }

        /// <summary>
        ///     Gets or sets Description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether Deleted
        /// </summary>
        public bool Deleted { get; set; }

        /// <summary>
        ///     Gets or sets CreatedById
        /// </summary>
        public Guid CreatedById { get; set; }

        /// <summary>
        ///     Gets or sets CreatedOn
        /// </summary>
        public DateTime CreatedOn { get; set; }

        /// <summary>
        ///     Gets or sets ModifiedOn
        /// </summary>
        public DateTime? ModifiedOn { get; set; }

        /// <summary>
        ///     Gets or sets ModifiedById
        /// </summary>
        public Guid? ModifiedById { get; set; }

        /// <summary>
        ///     Gets or sets ActionQty
        /// </summary>
        public int ActionQty { get; set; }

        /// <summary>
        ///     Gets or sets CostCodeDescription
        /// </summary>
        public string CostCodeDescription { get; set; }

        /// <summary>
        ///     Gets or sets SumOfModelQty
        /// </summary>
        public int SumOfModelQty { get; set; }

        /// <summary>
        ///     Gets or sets SumOfModelAvailableQty
        /// </summary>
        public int SumOfModelAvailableQty { get; set; }

        /// <summary>
        ///     Gets or sets SumOfModelAllocatedQty
        /// </summary>
        public int SumOfModelAllocatedQty { get; set; }

        /// <summary>
        ///     Gets or sets TransferredQty
        /// </summary>
        public int TransferredQty { get; set; }
    }

    /// <summary>
    ///     Managed class for read from vwRequisitionRequestItem
    /// </summary>
    public class RequisitionRequestItemReadDto
    {
        /// <summary>
        ///     Gets or sets ItemType
        /// </summary>
        public string ItemType { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether HasImage
        /// </summary>
        public bool HasImage { get; set; }

        /// <summary>
        ///     Gets or sets ImageUrl
        /// </summary>
        public string ImageUrl { get; set; }

        /// <summary>
        ///     Gets or sets RequisitionId
        /// </summary>
        public Guid RequisitionId { get; set; }

        /// <summary>
        ///     Gets or sets ItemId
        /// </summary>
        public Guid? ItemId { get; set; }

        /// <summary>
        ///     Gets or sets DescriptionId
        /// </summary>
        public Guid DescriptionId { get; set; }

        /// <summary>
        ///     Gets or sets ModelId
        /// </summary>
        public Guid ModelId { get; set; }

        /// <summary>
        ///     Gets or sets OrgId
        /// </summary>
        public string OrgId { get; set; }

        /// <summary>
        ///     Gets or sets Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        ///     Gets or sets Description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        ///     Gets or sets RequestedQuantity
        /// </summary>
        public int RequestedQuantity { get; set; }

        /// <summary>
        ///     Gets or sets TransferredQuantity
        /// </summary>
        public int TransferredQuantity { get; set; }

        /// <summary>
        ///     Gets or sets UndecidedQuantity
        /// </summary>
        public int UndecidedQuantity { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether Generic
        /// </summary>
        public bool Generic { get; set; }

        /// <summary>
        ///     Gets or sets Model
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        ///     Gets or sets Manufacturer
        /// </summary>
        public string Manufacturer { get; set; }
    }

    /// <summary>
    ///     Dto for RequisitionSearchCriteria
    /// </summary>
    public class RequisitionSearchDto
    {
        /// <summary>
        ///     Gets or sets Query
        /// </summary>
        public string Query { get; set; }

        /// <summary>
        ///     Gets or sets PageNumber
        /// </summary>
        public int PageNumber { get; set; }

        /// <summary>
        ///     Gets or sets PageSize
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        ///     Gets or sets Manufacturer
        /// </summary>
        public string Manufacturer { get; set; }

        /// <summary>
        ///     Gets or sets Category
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        ///     Gets or sets Catalog
        /// </summary>
        public int Catalog { get; set; }

        /// <summary>
        ///     Gets or sets CurrentStopckpointId
        /// </summary>
        public Guid? CurrentStopckpointId { get; set; }

        /// <summary>
        ///     Gets or sets AssetKind
        /// </summary>
        public string AssetKind { get; set; }

        /// <summary>
        ///     Gets or sets ModelId
        /// </summary>
        public Guid? ModelId { get; set; }

        /// <summary>
        ///     Gets or sets MasterSubType
        /// </summary>
        public string MasterSubType { get; set; }

        /// <summary>
        ///     Gets or sets Template
        /// </summary>
        public string Template { get; set; }
    }

    /// <summary>
    ///     Managed class for returning SearchResults composed of cart items and key word counts
    /// </summary>
    public class RequisitionSearchResults
    {
        /// <summary>
        ///     Gets or sets CurrentPage
        /// </summary>
        public int CurrentPage { get; set; }

        /// <summary>
        ///     Gets or sets TotalPages
        /// </summary>
        public int TotalPages { get; set; }

        /// <summary>
        ///     Gets or sets PageSize
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        ///     Gets or sets TotalCount
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        ///     Gets or sets MatchingModels
        /// </summary>
        public IEnumerable<CartItemDto> MatchingModels { get; set; }

        /// <summary>
        ///     Gets or sets MatchingCategories
        /// </summary>
        public IEnumerable<GARMEVIO.Catalog.Contracts.Search.CategoryGroup> MatchingCategories { get; set; }

        /// <summary>
        ///     Gets or sets MatchingManufacturers
        /// </summary>
        public IEnumerable<GARMEVIO.Catalog.Contracts.Search.ManufacturerGroup> MatchingManufacturers { get; set; }

        /// <summary>
        ///     Gets or sets MatchingTemplates
        /// </summary>
        public IEnumerable<GARMEVIO.Stock.Contracts.ModelSearch.Dtos.TemplateGroup> MatchingTemplates { get; set; }
    }

    /// <summary>
    ///     Dto for RequisitionView
    /// </summary>
    public class RequisitionViewDto
    {
        /// <summary>
        ///     Gets or sets Id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        ///     Gets or sets DeliverToEntityName
        /// </summary>
        public string DeliverToEntityName { get; set; }

        /// <summary>
        ///     Gets or sets Number
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        ///     Gets or sets CreatedOn
        /// </summary>
        public DateTime CreatedOn { get; set; }

        /// <summary>
        ///     Gets or sets Items
        /// </summary>
        public List<RequisitionItemViewDto> Items { get; set; }
    }

    /// <summary>
    ///     Managed class for RequisitionWithItems
    /// </summary>
    public class RequisitionWithItemsDto
    {
        /// <summary>
        ///     Gets or sets Requisition
        /// </summary>
        public RequisitionDto Requisition { get; set; }

        /// <summary>
        ///     Gets or sets Items
        /// </summary>
        public List<RequisitionItemDto> Items { get; set; }
    }

    /// <summary>
    ///     Dto for RequistionRequestItemsHistory
    /// </summary>
    public class RequistionRequestItemsHistory
    {
        /// <summary>
        ///     Gets or sets RequisitionRequestItemHistoryId
        /// </summary>
        public Guid RequisitionRequestItemHistoryId { get; set; }

        /// <summary>
        ///     Gets or sets RequisitionRequestItemId
        /// </summary>
        public Guid RequisitionRequestItemId { get; set; }

        /// <summary>
        ///     Gets or sets OrgId
        /// </summary>
        public string OrgId { get; set; }

        /// <summary>
        ///     Gets or sets Number
        /// </summary>
        public int? Number { get; set; }

        /// <summary>
        ///     Gets or sets ActionId
        /// </summary>
        public Guid? ActionId { get; set; }

        /// <summary>
        ///     Gets or sets MasterId
        /// </summary>
        public Guid MasterId { get; set; }

        /// <summary>
        ///     Gets or sets Quantity
        /// </summary>
        public int Quantity { get; set; }

        /// <summary>
        ///     Gets or sets ActionType
        /// </summary>
        public ActionType ActionType { get; set; }

        /// <summary>
        ///     Gets or sets ActionTakenOn
        /// </summary>
        public DateTime ActionTakenOn { get; set; }

        /// <summary>
        ///     Gets or sets ActionTakenById
        /// </summary>
        public Guid ActionTakenById { get; set; }

        /// <summary>
        ///     Gets or sets Model
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        ///     Gets or sets Description
        /// </summary>
        public string Description { get; set; }
    }
}
