/*
 * Converts the records exchanged with the server into the mobile models used by screens and view
 * models, and converts some models back for saving. Every conversion is a static method that
 * depends only on its argument, so calls need no set-up and no particular order. Most are
 * overloads named Map, and the compiler picks one by the argument's static type. The list
 * overloads loop over, or select through, the single-item overloads and keep input order. Missing
 * nullable values are usually replaced by defaults such as Guid.Empty, 0, false or
 * DateTime.MinValue, and a few fields are parsed or formatted as strings along the way.
 */
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.DataModels.View;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Core.ViewModels.Receiving;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Shared.Dto;
using GARMEVIO.Mobile.Shared.Dto.Receipts;
using GARMEVIO.Requisitions.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using GARMEVIO.Mobile.Shared.Dto.ServiceRequest;
using GARMEVIO.Mobile.Shared.Dto.EquipmentUsageLog;

namespace GARMEVIO.Mobile.Core.Mapper
{
    /// <summary>
    /// The class has no fields, so each method's result depends only on its argument. Because
    /// nearly every method is called Map, adding an overload whose parameter type converts from an
    /// existing one can change which overload existing calls bind to. Overloads cannot differ by
    /// return type alone, so when one source type maps to two targets, one target needs a distinct
    /// name.
    /// </summary>
    public static class DataMapper
    {
        #region Employees

        /// <summary>
        /// Builds an employee model field by field. A null CostCenterId or CostCodeId on the dto
        /// becomes Guid.Empty, so code reading the model checks for Guid.Empty rather than null.
        /// The dto's Barcode lands in the model's BarCode. A null dto throws NullReferenceException
        /// on the first property read.
        /// </summary>
        public static EmployeeModel Map(EmployeeDetailDto dto)
        {
            var model = new EmployeeModel
            {
                FirstName = dto.FirstName,
                LastName = dto.LastName,
                Description = dto.Description,
                Id = dto.Id,
                CostCenterId = dto.CostCenterId ?? Guid.Empty,
                CostCodeId = dto.CostCodeId ?? Guid.Empty,
                StockLocation = dto.StockLocation,
                Department = dto.Department,
                Number = dto.Number,
                BarCode = dto.Barcode,
                Supervisor = dto.Supervisor,
                Phone = dto.Phone,
                Phone2 = dto.Phone2,
                Email = dto.Email,
                Address = dto.Address,
                Address2 = dto.Address2,
                City = dto.City,
                State = dto.State,
                Zip = dto.Zip,
                Country = dto.Country
            };

            return model;
        }

        /// <summary>
        /// Maps each employee in enumeration order. An empty sequence returns an empty list. A null
        /// sequence throws at the foreach, and a null element throws inside the single-item Map.
        /// </summary>
        public static List<EmployeeModel> Map(IEnumerable<EmployeeDetailDto> list)
        {
            var results = new List<EmployeeModel>();

            foreach (EmployeeDetailDto dto in list)
            {
                results.Add(Map(dto));
            }

            return results;
        }

        #endregion

        #region Locations

        /// <summary>
        /// Copies a location field by field. Unlike the employee map, the cost center and cost code
        /// ids are copied as they are, so they can stay null here; the conversion to EntityModel
        /// below supplies the Guid.Empty default.
        /// </summary>
        public static LocationModel Map(LocationDetailDto dto)
        {
            var model = new LocationModel
            {
                Id = dto.Id,
                Description = dto.Description,
                CostCenterId = dto.CostCenterId,
                CostCodeId = dto.CostCodeId,
                EntityType = dto.EntityType,
                IsStockpoint = dto.IsStockpoint,
                Number = dto.Number,
                Notes = dto.Notes,
                Address = dto.Address,
                Address2 = dto.Address2,
                City = dto.City,
                State = dto.State,
                Zip = dto.Zip,
                Country = dto.Country,
                Phone = dto.Phone,
                Phone2 = dto.Phone2
            };

            return model;
        }

        public static List<LocationModel> Map(IEnumerable<LocationDetailDto> list)
        {
            var results = new List<LocationModel>();

            foreach (LocationDetailDto dto in list)
            {
                results.Add(Map(dto));
            }

            return results;
        }

        /// <summary>
        /// Turns a location into the generic EntityModel so that locations and employees can be
        /// handled alike. Null cost ids become Guid.Empty, the Description becomes the Name, and
        /// Type is fixed to Location.
        /// </summary>
        public static EntityModel Map(LocationModel model)
        {
            var entityModel = new EntityModel
            {
                Id = model.Id,
                CostCenterId = model.CostCenterId ?? Guid.Empty,
                CostCodeId = model.CostCodeId ?? Guid.Empty,
                Name = model.Description,
                Type = EntityType.Location
            };

            return entityModel;
        }

        /// <summary>
        /// The employee counterpart of the location conversion above. The cost ids are already
        /// non-nullable here because the dto map defaulted them, so they are copied directly.
        /// Description becomes Name, and Type is fixed to Employee.
        /// </summary>
        public static EntityModel Map(EmployeeModel model)
        {
            var entityModel = new EntityModel
            {
                Id = model.Id,
                CostCenterId = model.CostCenterId,
                CostCodeId = model.CostCodeId,
                Name = model.Description,
                Type = EntityType.Employee
            };

            return entityModel;
        }

        #endregion

        #region Entity

        /// <summary>
        /// Straight copy of an entity summary, including the ParentId link and the Latitude and
        /// Longitude values, with no defaults applied.
        /// </summary>
        public static EntitySummaryModel Map(EntitySummaryDto dto)
        {
            var model = new EntitySummaryModel
            {
                Id = dto.Id,
                ParentId = dto.ParentId,
                EntityType = dto.EntityType,
                Number = dto.Number,
                Description = dto.Description,
                IsStockpoint = dto.IsStockpoint,
                Latitude = dto.Latitude,
                Longitude = dto.Longitude
            };

            return model;
        }

        /// <summary>
        /// Maps each summary in input order; an empty input returns an empty list.
        /// </summary>
        public static List<EntitySummaryModel> Map(IEnumerable<EntitySummaryDto> list)
        {
            var results = new List<EntitySummaryModel>();

            foreach (EntitySummaryDto dto in list)
            {
                results.Add(Map(dto));
            }

            return results;
        }
        #endregion Entity
        #region CostCenter / Code
        /// <summary>
        /// The dto's Description becomes the model's Name. AllowSelectGlobalCostCodes is carried
        /// over so the model can tell whether codes outside this center may be chosen.
        /// </summary>
        public static CostCenterModel Map(CostCenterDto dto)
        {
            var model = new CostCenterModel
            {
                Id = dto.Id,
                Name = dto.Description,
                AllowSelectGlobalCostCodes = dto.AllowSelectGlobalCostCodes
            };

            return model;
        }

        /// <summary>
        /// The dto's Description becomes the Name. CostCenterId is kept so that each code stays
        /// linked to the center it belongs to.
        /// </summary>
        public static CostCodeModel Map(CostCodeDto dto)
        {
            var model = new CostCodeModel
            {
                Id = dto.Id,
                Name = dto.Description,
                CostCenterId = dto.CostCenterId
            };

            return model;
        }
        #endregion CostCenter / Code
        #region Category

        /// <summary>
        /// Copies the category id, description and type name.
        /// </summary>
        public static CategoryModel Map(CategoryDetailDto dto)
        {
            var model = new CategoryModel
            {
                Id = dto.Id,
                Description = dto.Description,
                CategoryTypeName = dto.CategoryTypeName
            };

            return model;
        }

        public static List<CategoryModel> Map(IEnumerable<CategoryDetailDto> list)
        {
            var results = new List<CategoryModel>();

            foreach (CategoryDetailDto dto in list)
            {
                results.Add(Map(dto));
            }

            return results;
        }
        #endregion Category
        #region ItemSummary

        /// <summary>
        /// A null Quantity becomes 0 and a null AssignedToId becomes Guid.Empty, so after mapping a
        /// missing quantity looks the same as a quantity of zero, and an unassigned item carries an
        /// empty id.
        /// </summary>
        public static ItemSummaryModel Map(ItemSummaryDto dto)
        {
            var model = new ItemSummaryModel
            {
                Id = dto.Id,
                Number = dto.Number,
                Barcode = dto.Barcode,
                ModelId = dto.ModelId,
                ModelName = dto.ModelName,
                ModelDescriptionId = dto.ModelDescriptionId,
                ModelDescription = dto.ModelDescription,
                CategoryName = dto.CategoryName,
                ItemType = dto.ItemType,
                ItemTypeName = dto.ItemTypeName,
                IsTransferable = dto.IsTransferable,
                Quantity = dto.Quantity ?? 0,
                ManufacturerName = dto.ManufacturerName,
                Image = dto.Image,
                AssignedTo = dto.AssignedTo,
                AssignedToId = dto.AssignedToId ?? Guid.Empty,
                MeterRequired = dto.MeterRequired,
                MeterLevel = dto.MeterLevel
            };

            return model;
        }

        public static List<ItemSummaryModel> Map(IEnumerable<ItemSummaryDto> list)
        {
            var results = new List<ItemSummaryModel>();

            foreach (ItemSummaryDto dto in list)
            {
                results.Add(Map(dto));
            }

            return results;
        }
        #endregion
        #region ItemSummaryMini

        /// <summary>
        /// Copies the compact item summary, with its two display lines, image URL and master
        /// number.
        /// </summary>
        public static ItemSummaryMiniModel Map(ItemSummaryMiniDto dto)
        {
            var model = new ItemSummaryMiniModel
            {
                Id = dto.Id,
                Category = dto.Category,
                ImageUrl = dto.ImageUrl,
                Line1 = dto.Line1,
                Line2 = dto.Line2,
                MasterNumber = dto.MasterNumber
            };

            return model;
        }

        public static List<ItemSummaryMiniModel> Map(IEnumerable<ItemSummaryMiniDto> list)
        {
            var results = new List<ItemSummaryMiniModel>();

            foreach (ItemSummaryMiniDto dto in list)
            {
                results.Add(Map(dto));
            }

            return results;
        }
        #endregion ItemSummaryMini
        #region Items

        /// <summary>
        /// Converts a sequence of unique items into tool models in input order through the
        /// UniqueItemDto overload.
        /// </summary>
        public static List<ToolModel> Map(IEnumerable<UniqueItemDto> list)
        {
            var results = new List<ToolModel>();

            foreach (UniqueItemDto dto in list)
            {
                results.Add(Map(dto));
            }

            return results;
        }

        /// <summary>
        /// Builds a tool model from a unique item. A null ReturnDate becomes DateTime.MinValue, a
        /// null IsAtStockpoint becomes false and a null ReplacementCost becomes 0m.
        /// IsNonTransferable is set as the negation of IsTransferable, so the two flags always
        /// disagree. Retired and PersonalIssue repeat IsRetired and IsPersonalIssue under model
        /// names, and ItemType goes into ItemTypeMethod. This overload also fills UnitOfMeasureId,
        /// the responsible-party fields, the vehicle plate fields and MeterRequiredOnTransfer,
        /// which the quantity-item and kit overloads leave at their defaults.
        /// </summary>
        public static ToolModel Map(UniqueItemDto dto)
        {
            var item = new ToolModel
            {
                ItemTypeName = dto.ItemTypeName,
                Id = dto.Id,
                Barcode = dto.Barcode,
                Rfid = dto.Rfid,
                UnitOfMeasureId = dto.UnitOfMeasureId,
                MeterLevel = dto.MeterLevel,
                Bin = dto.Bin,
                SerialNumber = dto.SerialNumber,
                Notes = dto.Notes,
                ManufacturerName = dto.ManufacturerName,
                ModelDescription = dto.ModelDescription,
                ModelName = dto.ModelName,
                Image = dto.Image,
                CategoryName = dto.CategoryName,
                Class = dto.Class,
                CategoryId = dto.CategoryId,

                StatusCodeId = dto.StatusCodeId,

                Status = dto.Status,
                ReturnDate = dto.ReturnDate ?? DateTime.MinValue,
                OrgId = dto.OrgId,
                Number = dto.Number,
                MeterUom = dto.MeterUom,
                IsDeleted = dto.IsDeleted,
                IsInactive = dto.IsInactive,
                ModelId = dto.ModelId,
                DescriptionId = dto.DescriptionId,
                IsPersonalIssue = dto.IsPersonalIssue,
                Quantity = dto.Quantity,
                AssignedEntityType = dto.AssignedEntityType,
                InvKeyHash = dto.InvKeyHash,
                IsAtStockpoint = dto.IsAtStockpoint ?? false,

                IsTransferable = dto.IsTransferable,
                OwnerId = dto.OwnerId,

                OwnerName = dto.OwnerName,
                ManagerName = dto.ManagerName,
                ManagerId = dto.ManagerId,
                Department = dto.Department,
                ParentKitId = dto.ParentKitId,
                ParentKitNumber = dto.ParentKitNumber,
                Upc = dto.Upc,
                AssignedToId = dto.AssignedToId,
                AssignedToName = dto.AssignedToName,
                ResponsiblePartyId = dto.ResponsiblePartyId,
                ResponsiblePartyName = dto.ResponsiblePartyName,
                VehicleLicensePlate = dto.VehicleLicensePlate,
                VehicleLicensePlateExpiration = dto.VehicleLicensePlateExpiration,

                ItemTypeMethod = dto.ItemType,
                Retired = dto.IsRetired,
                IsNonTransferable = !dto.IsTransferable,
                PersonalIssue = dto.IsPersonalIssue,
                MeterRequiredOnTransfer = dto.MeterRequiredOnTransfer,
                LostFoundId = dto.LostFoundId,
                ReplacementCost = dto.ReplacementCost ?? 0m
            };

            return item;
        }

        /// <summary>
        /// Same mapping as the unique-item overload, except that UnitOfMeasureId, the
        /// responsible-party fields, the vehicle plate fields and MeterRequiredOnTransfer are not
        /// set and keep the ToolModel defaults. The defaults for ReturnDate, IsAtStockpoint and
        /// ReplacementCost and the derived IsNonTransferable follow the same rules. A change to a
        /// shared field should be made in all three item overloads so the tool models stay
        /// consistent.
        /// </summary>
        public static ToolModel Map(QuantityItemDto dto)
        {
            var item = new ToolModel
            {
                ItemTypeName = dto.ItemTypeName,
                Id = dto.Id,
                Barcode = dto.Barcode,
                Rfid = dto.Rfid,
                MeterLevel = dto.MeterLevel,
                Bin = dto.Bin,
                SerialNumber = dto.SerialNumber,
                Notes = dto.Notes,
                ManufacturerName = dto.ManufacturerName,
                ModelDescription = dto.ModelDescription,
                ModelName = dto.ModelName,
                Image = dto.Image,
                CategoryName = dto.CategoryName,
                Class = dto.Class,
                CategoryId = dto.CategoryId,
                StatusCodeId = dto.StatusCodeId,

                Status = dto.Status,
                ReturnDate = dto.ReturnDate ?? DateTime.MinValue,
                OrgId = dto.OrgId,
                Number = dto.Number,
                MeterUom = dto.MeterUom,
                IsDeleted = dto.IsDeleted,
                IsInactive = dto.IsInactive,
                ModelId = dto.ModelId,
                DescriptionId = dto.DescriptionId,
                IsPersonalIssue = dto.IsPersonalIssue,
                Quantity = dto.Quantity,
                AssignedEntityType = dto.AssignedEntityType,
                InvKeyHash = dto.InvKeyHash,
                IsAtStockpoint = dto.IsAtStockpoint ?? false,

                IsTransferable = dto.IsTransferable,
                OwnerId = dto.OwnerId,
                OwnerName = dto.OwnerName,
                ManagerName = dto.ManagerName,
                ManagerId = dto.ManagerId,
                Department = dto.Department,
                ParentKitId = dto.ParentKitId,
                ParentKitNumber = dto.ParentKitNumber,
                Upc = dto.Upc,
                AssignedToId = dto.AssignedToId,
                AssignedToName = dto.AssignedToName,

                ItemTypeMethod = dto.ItemType,
                Retired = dto.IsRetired,
                IsNonTransferable = !dto.IsTransferable,
                PersonalIssue = dto.IsPersonalIssue,
                LostFoundId = dto.LostFoundId,
                ReplacementCost = dto.ReplacementCost ?? 0m
            };

            return item;
        }

        /// <summary>
        /// Kit version of the item mapping. It sets the same fields as the quantity-item overload
        /// and applies the same null defaults. ParentKitId and ParentKitNumber are copied like any
        /// other field.
        /// </summary>
        public static ToolModel Map(KitDto dto)
        {
            var item = new ToolModel
            {
                ItemTypeName = dto.ItemTypeName,
                Id = dto.Id,
                Barcode = dto.Barcode,
                Rfid = dto.Rfid,
                MeterLevel = dto.MeterLevel,
                Bin = dto.Bin,
                SerialNumber = dto.SerialNumber,
                Notes = dto.Notes,
                ManufacturerName = dto.ManufacturerName,
                ModelDescription = dto.ModelDescription,
                ModelName = dto.ModelName,
                Image = dto.Image,
                CategoryName = dto.CategoryName,
                Class = dto.Class,
                CategoryId = dto.CategoryId,
                StatusCodeId = dto.StatusCodeId,

                Status = dto.Status,
                ReturnDate = dto.ReturnDate ?? DateTime.MinValue,
                OrgId = dto.OrgId,
                Number = dto.Number,
                MeterUom = dto.MeterUom,
                IsDeleted = dto.IsDeleted,
                IsInactive = dto.IsInactive,
                ModelId = dto.ModelId,
                DescriptionId = dto.DescriptionId,
                IsPersonalIssue = dto.IsPersonalIssue,
                Quantity = dto.Quantity,
                AssignedEntityType = dto.AssignedEntityType,
                InvKeyHash = dto.InvKeyHash,
                IsAtStockpoint = dto.IsAtStockpoint ?? false,

                IsTransferable = dto.IsTransferable,
                OwnerId = dto.OwnerId,

                OwnerName = dto.OwnerName,
                ManagerName = dto.ManagerName,
                ManagerId = dto.ManagerId,
                Department = dto.Department,
                ParentKitId = dto.ParentKitId,
                ParentKitNumber = dto.ParentKitNumber,
                Upc = dto.Upc,
                AssignedToId = dto.AssignedToId,
                AssignedToName = dto.AssignedToName,

                ItemTypeMethod = dto.ItemType,
                Retired = dto.IsRetired,
                IsNonTransferable = !dto.IsTransferable,
                PersonalIssue = dto.IsPersonalIssue,
                LostFoundId = dto.LostFoundId,
                ReplacementCost = dto.ReplacementCost ?? 0m
            };

            return item;
        }
        #endregion

        #region StatusCodes

        /// <summary>
        /// The dto's Description becomes the model's Title, alongside the id and number.
        /// </summary>
        public static StatusCodeModel Map(StatusCodeDto dto)
        {
            var model = new StatusCodeModel
            {
                Id = dto.Id,
                Number = dto.Number,
                Title = dto.Description
            };

            return model;
        }

        /// <summary>
        /// Maps each status code in input order.
        /// </summary>
        public static List<StatusCodeModel> Map(IEnumerable<StatusCodeDto> list)
        {
            var results = new List<StatusCodeModel>();

            foreach (StatusCodeDto dto in list)
            {
                results.Add(Map(dto));
            }

            return results;
        }

        #endregion
        #region CountTicket

        /// <summary>
        /// Has its own name because CountTicketDto also maps to CountTicketModel, and two Map
        /// overloads cannot differ only in their return type. The dto's Entity becomes AssignedTo.
        /// </summary>
        public static VerifyTicketModel MapVerifyTicket(CountTicketDto dto) =>
            new VerifyTicketModel
            {
                Id = dto.Id,
                Number = dto.Number,
                CreatedOn = dto.CreatedOn,
                StockpointId = dto.StockpointId,
                AssignedTo = dto.Entity
            };

        /// <summary>
        /// The list overload for count tickets always produces verify-ticket models. Callers that
        /// need CountTicketModel objects have to call MapCountTicket for each item themselves.
        /// </summary>
        public static List<VerifyTicketModel> Map(IEnumerable<CountTicketDto> list)
        {
            var results = new List<VerifyTicketModel>();

            foreach (CountTicketDto dto in list)
            {
                results.Add(MapVerifyTicket(dto));
            }

            return results;
        }

        /// <summary>
        /// Same fields as MapVerifyTicket plus Summary, which the verify model does not carry.
        /// </summary>
        public static CountTicketModel MapCountTicket(CountTicketDto dto) =>
            new CountTicketModel
            {
                Id = dto.Id,
                Number = dto.Number,
                CreatedOn = dto.CreatedOn,
                StockpointId = dto.StockpointId,
                AssignedTo = dto.Entity,
                Summary = dto.Summary
            };

        /// <summary>
        /// Renames the counting fields into verify terms: CountedBy becomes VerifiedBy, CountedOn
        /// becomes VerifiedOn, CountTicketId becomes TicketId, InventoryKeyHash becomes
        /// InventoryHash and Note becomes Notes.
        /// </summary>
        public static VerifyTicketItemLineModel Map(CountTicketItemLineSummaryDto dto) =>
            new VerifyTicketItemLineModel
            {
                Id = dto.Id,
                Count = dto.Count,
                ItemType = dto.ItemType,
                TicketId = dto.CountTicketId,
                InventoryHash = dto.InventoryKeyHash,
                Notes = dto.Note,
                VerifiedBy = dto.CountedBy,
                VerifiedOn = dto.CountedOn
            };

        /// <summary>
        /// Builds one verify item and its lines. The model's Id is the dto's ItemId, CurrentCount
        /// becomes VerifiedCount and Category becomes GroupedBy, which the screens can use for
        /// grouping. Lines is created with a capacity equal to the dto's line count, so a null
        /// LineItems throws here before any line is mapped.
        /// </summary>
        public static VerifyTicketItemModel Map(CountTicketItemSummaryDto dto)
        {
            var result = new VerifyTicketItemModel
            {
                Image = dto.Image,
                Description = dto.Description,
                ManufacturerName = dto.ManufacturerName,
                Model = dto.Model,
                VerifiedBy = dto.VerifiedBy,
                ItemTypeName = dto.ItemTypeName,
                Status = dto.Status,
                PersonalIssue = dto.PersonalIssue,
                Owner = dto.Owner,
                ExpectedCount = dto.ExpectedCount,
                GroupedBy = dto.Category,
                InventoryHash = dto.InventoryKeyHash,
                Id = dto.ItemId,
                VerifiedCount = dto.CurrentCount,
                VerifiedOn = dto.VerifiedDate,
                Verified = dto.IsVerified,
                Notes = dto.Note,
                ItemNumber = dto.Number,
                TicketId = dto.CountTicketId,
                Lines = new List<VerifyTicketItemLineModel>(dto.LineItems.Count)
            };

            // Each count line goes through the line overload and is appended in the dto's order.
            // For example, a dto with three lines yields a Lines list of three verify line models
            // in the same order.
            dto.LineItems.ForEach(e => result.Lines.Add(Map(e)));

            return result;
        }

        /// <summary>
        /// Maps each item summary, with its nested lines, in input order.
        /// </summary>
        public static List<VerifyTicketItemModel> Map(IEnumerable<CountTicketItemSummaryDto> list)
        {
            var results = new List<VerifyTicketItemModel>();

            foreach (CountTicketItemSummaryDto dto in list)
            {
                results.Add(Map(dto));
            }

            return results;
        }
        #endregion CountTicket
        #region Search

        /// <summary>
        /// Guid.Parse turns the string Id into a Guid. It throws FormatException for text that is
        /// not a GUID and ArgumentNullException for null, and either exception aborts the whole
        /// list map below. The three display names are read from Metadata through the helper, so
        /// keys that are absent give empty strings rather than errors.
        /// </summary>
        public static SuggestionModel Map(SuggestionDetailDto dto)
        {
            var model = new SuggestionModel
            {
                Id = Guid.Parse(dto.Id),
                Value = dto.Value,
                Type = dto.Type,
                Rollup = dto.Rollup,
                ItemTypeName = dto.ItemTypeName,
                Number = dto.Number,
                Metadata = dto.Metadata,
                GroupBy = dto.ResultType,
                AssignedToName = GetMetadataOrEmpty(dto, "AssignedTo"),
                ManufacturerName = GetMetadataOrEmpty(dto, "ManufacturerName"),
                ModelName = GetMetadataOrEmpty(dto, "ModelName")
            };

            return model;
        }

        /// <summary>
        /// Returns the metadata value when the key exists and string.Empty otherwise. For example,
        /// Metadata holding only "ModelName" gives that value for ModelName and "" for AssignedTo.
        /// A key that is present with a null value returns null, and a null Metadata dictionary
        /// throws.
        /// </summary>
        private static string GetMetadataOrEmpty(SuggestionDetailDto model, string key)
        {
            if (model.Metadata.ContainsKey(key))
            {
                return model.Metadata[key];
            }

            return string.Empty;
        }

        /// <summary>
        /// Maps each suggestion in order. One unparsable Id throws and no partial list is returned.
        /// </summary>
        public static List<SuggestionModel> Map(IEnumerable<SuggestionDetailDto> list)
        {
            var results = new List<SuggestionModel>();

            foreach (SuggestionDetailDto dto in list)
            {
                results.Add(Map(dto));
            }

            return results;
        }

        #endregion
        #region Assignments

        /// <summary>
        /// AssignedToName fills both Title and AssignedToName, and EntityTypeName becomes
        /// LocationType. Quantity, ReturnDate and the stock-point flag are copied without defaults.
        /// </summary>
        public static AssignmentModel Map(AssignmentDto dto)
        {
            var model = new AssignmentModel
            {
                IsStockpoint = dto.IsStockpoint,
                ItemId = dto.ItemId,
                Quantity = dto.Quantity,
                ReturnDate = dto.ReturnDate,
                Title = dto.AssignedToName,
                LocationType = dto.EntityTypeName,
                Bin = dto.Bin,
                AssignedToId = dto.AssignedToId,
                AssignedToName = dto.AssignedToName,
                InvKeyHash = dto.InvKeyHash
            };

            return model;
        }

        public static List<AssignmentModel> Map(IEnumerable<AssignmentDto> list)
        {
            var results = new List<AssignmentModel>();

            foreach (AssignmentDto dto in list)
            {
                results.Add(Map(dto));
            }

            return results;
        }
        #endregion Assignments
        #region Requisition Ticket methods
        /// <summary>
        /// Builds the save payload from a requisition ticket model. The flag
        /// IsRequisitionRequestTicket and the item lines are not part of this payload; items are
        /// mapped separately through the RequisitionTicketItemModel overloads.
        /// </summary>
        public static RequisitionSaveDto Map(RequisitionTicketModel dto)
        {
            var result = new RequisitionSaveDto();
            result.Id = dto.Id;
            // The model keeps the number as an int and the dto keeps it as a string. With the
            // TryParse in the RequisitionDto map, a stored number of "00042" is read back as 42
            // and sent again as "42".
            result.Number = dto.Number.ToString();
            result.CostCodeId = dto.CostCodeId;
            result.CostCodeName = dto.CostCodeName;
            result.CostCenterId = dto.CostCenterId;
            result.CostCenterName = dto.CostCenterName;
            result.Note = dto.Note;
            result.DeliverToEntityName = dto.DeliverToName;
            result.DeliverToEntityId = dto.DeliverToId;
            result.DeliverFromEntityId = dto.DeliverFromId;
            result.DeliverFromEntityName = dto.DeliverFromName;
            result.DueBy = dto.DueDate;
            // The raw status string read from the server goes back unchanged, so an unrecognised
            // status survives a round trip.
            result.Status = dto.StatusStringRaw;

            return result;
        }

        /// <summary>
        /// Outgoing item conversion. It copies the quantities and ids but sets no image field,
        /// while the reverse map below fills ImageUrl from Image, so an image cannot be written
        /// back through this path. UndecidedQuantity is not sent either.
        /// </summary>
        public static RequisitionItemDto Map(RequisitionTicketItemModel dto) => new RequisitionItemDto
        {
                ItemType = dto.ItemType,
                RequisitionId = dto.RequisitionId,
                ItemId = dto.ItemId,
                DescriptionId = dto.DescriptionId,
                ModelId = dto.ModelId,
                Model = dto.Model,
                Manufacturer = dto.Manufacturer,
                OrgId = dto.OrgId,
                Id = dto.Id,
                Description = dto.Description,
                RequestedQuantity = dto.RequestedQuantity,
                FulfilledQuantity = dto.FulfilledQuantity,
                Generic = dto.Generic
            };

        /// <summary>
        /// Maps each ticket item to a dto in input order.
        /// </summary>
        public static List<RequisitionItemDto> Map(IEnumerable<RequisitionTicketItemModel> list)
        {
            var results = new List<RequisitionItemDto>();

            foreach (RequisitionTicketItemModel dto in list) { results.Add(Map(dto)); }

            return results;
        }

        /// <summary>
        /// Incoming item conversion. It copies the same fields as the outgoing map plus the dto's
        /// Image, which becomes ImageUrl.
        /// </summary>
        public static RequisitionTicketItemModel Map(RequisitionItemDto dto) =>
            new RequisitionTicketItemModel
            {
                ItemType = dto.ItemType,
                RequisitionId = dto.RequisitionId,
                ItemId = dto.ItemId,
                DescriptionId = dto.DescriptionId,
                ModelId = dto.ModelId,
                Model = dto.Model,
                Manufacturer = dto.Manufacturer,
                OrgId = dto.OrgId,
                Id = dto.Id,
                Description = dto.Description,
                RequestedQuantity = dto.RequestedQuantity,
                FulfilledQuantity = dto.FulfilledQuantity,
                Generic = dto.Generic,
                ImageUrl = dto.Image
            };

        /// <summary>
        /// Maps each requisition item dto in input order.
        /// </summary>
        public static List<RequisitionTicketItemModel> Map(IEnumerable<RequisitionItemDto> list)
        {
            var results = new List<RequisitionTicketItemModel>();

            foreach (var dto in list) { results.Add(Map(dto)); }

            return results;
        }

        /// <summary>
        /// The dto number is text. It is parsed into an int, and when parsing fails the number
        /// stays 0. For example, "1234" gives 1234, while "R-12", null, or "3000000000" (too large
        /// for int) all give 0, so several unparsable tickets can share the number 0.
        /// </summary>
        public static RequisitionTicketModel Map(RequisitionDto dto)
        {
            var result = 0;

            if (int.TryParse(dto.Number, out var r))
            {
                result = r;
            }

            // IsRequisitionRequestTicket comes from the dto here, whereas the request-dto overload
            // below always sets it to true; both kinds of record end up as the same model type,
            // told apart by this flag.
            return new RequisitionTicketModel
            {
                Id = dto.Id,
                Number = result,
                CostCodeId = dto.CostCodeId,
                CostCodeName = dto.CostCodeName,
                CostCenterId = dto.CostCenterId,
                CostCenterName = dto.CostCenterName,
                Note = dto.Note,
                DeliverToName = dto.DeliverToEntityName,
                DeliverToId = dto.DeliverToEntityId,
                DeliverFromName = dto.DeliverFromEntityName,
                DeliverFromId = dto.DeliverFromEntityId,
                DueDate = dto.DueBy,
                StatusStringRaw = dto.Status,
                IsRequisitionRequestTicket = dto.IsRequisitionRequest
            };
        }

        /// <summary>
        /// Maps a requisition request onto the same ticket model as a requisition. The header id
        /// becomes Id, the requested-to and requested-from parties become DeliverTo and
        /// DeliverFrom, the enum status is converted to text through ToEnumText, and
        /// IsRequisitionRequestTicket is always true. CostCenterName is not set here.
        /// </summary>
        public static RequisitionTicketModel Map(RequisitionRequestDto dto) =>
            new RequisitionTicketModel
            {
                Id = dto.RequisitionRequestHeaderId,
                Number = dto.Number,
                CostCodeId = dto.RequestedToCostCodeId,
                CostCodeName = dto.CostCode,
                CostCenterId = dto.RequestedToCostCenterId,
                Note = dto.Note,
                DeliverToName = dto.RequestedTo,
                DeliverToId = dto.RequestedToId,
                DeliverFromName = dto.RequestedFrom,
                DeliverFromId = dto.RequestedFromId,
                DueDate = dto.RequestedDueDate,
                StatusStringRaw = dto.Status.ToEnumText(),
                IsRequisitionRequestTicket = true
            };

        /// <summary>
        /// TransferredQuantity becomes FulfilledQuantity and UndecidedQuantity is carried across.
        /// Generic is not set, so it keeps the model's default.
        /// </summary>
        public static RequisitionTicketItemModel Map(RequisitionRequestItemReadDto dto) =>
            new RequisitionTicketItemModel
            {
                Id = dto.Id,
                ItemId = dto.ItemId,
                ItemType = dto.ItemType,
                Model = dto.Model,
                Description = dto.Description,
                DescriptionId = dto.DescriptionId,
                ModelId = dto.ModelId,
                RequestedQuantity = dto.RequestedQuantity,
                FulfilledQuantity = dto.TransferredQuantity,
                UndecidedQuantity = dto.UndecidedQuantity,
                ImageUrl = dto.ImageUrl,
                Manufacturer = dto.Manufacturer,
                OrgId = dto.OrgId,
                RequisitionId = dto.RequisitionId
            };

        /// <summary>
        /// Takes a List rather than an IEnumerable, so the argument's static type must be a List of
        /// request item dtos for this overload to be chosen.
        /// </summary>
        public static List<RequisitionTicketItemModel> Map(List<RequisitionRequestItemReadDto> list)
        {
            var results = new List<RequisitionTicketItemModel>();
            foreach (var dto in list) { results.Add(Map(dto)); }

            return results;
        }

        /// <summary>
        /// Maps each requisition in input order through the parsing overload above.
        /// </summary>
        public static List<RequisitionTicketModel> Map(IEnumerable<RequisitionDto> list)
        {
            var results = new List<RequisitionTicketModel>();

            foreach (RequisitionDto dto in list)
            {
                results.Add(Map(dto));
            }

            return results;
        }
        #endregion
        #region Items / Models

        /// <summary>
        /// Translates the three known item types by name. Any other value, including values added
        /// to ItemType later, becomes ItemTracking.None.
        /// </summary>
        private static ItemTracking MapItemType(ItemType itemType)
        {
            switch (itemType)
            {
                case ItemType.MaterialItem:

                    return ItemTracking.MaterialItem;

                case ItemType.QuantityItem:

                    return ItemTracking.QuantityItem;

                case ItemType.UniqueItem:

                    return ItemTracking.UniqueItem;

                default:

                    return ItemTracking.None;
            }
        }

        /// <summary>
        /// Copies the catalogue model: the dto's Id becomes ModelId, Description becomes
        /// DescriptionName, Category becomes CategoryName, UpcNumber becomes ManufacturerUpc and
        /// ItemType becomes ItemTypeCharacter. A null ReplacementCost becomes 0m.
        /// </summary>
        public static ModelDataModel Map(ModelDto dto)
        {
            var model = new ModelDataModel
            {
                TrackingMethod = dto.TrackingMethod,
                CategoryId = dto.CategoryId,
                DescriptionId = dto.DescriptionId,
                ManufacturerId = dto.ManufacturerId,
                ManufacturerDescription = dto.ManufacturerDescription,
                Image = dto.Image,
                Number = dto.Number,
                ModelId = dto.Id,
                DescriptionName = dto.Description,
                CategoryName = dto.Category,
                ManufacturerName = dto.Manufacturer,
                ManufacturerUpc = dto.UpcNumber,
                ItemTypeCharacter = dto.ItemType,
                ModelName = dto.Model,
                ReplacementCost = dto.ReplacementCost ?? 0m
            };

            // This step reads ItemTypeEnum from the newly built model rather than from the dto, so
            // it can only run once the initializer has filled the model.
            model.ItemTrackingMethod = ExtensionMethods.ToItemTracking(model.ItemTypeEnum);

            return model;
        }

        /// <summary>
        /// Reverse of the catalogue mapping for saving. Image, ReplacementCost and
        /// ItemTrackingMethod are not written, so a round trip through both maps loses them.
        /// </summary>
        public static ModelDto Map(ModelDataModel model) =>
            new ModelDto
            {
                Number = model.Number,
                DescriptionId = model.DescriptionId,
                CategoryId = model.CategoryId,
                ManufacturerId = model.ManufacturerId,
                ManufacturerDescription = model.ManufacturerDescription,
                TrackingMethod = model.TrackingMethod,
                Id = model.ModelId,
                Description = model.DescriptionName,
                Category = model.CategoryName,
                Manufacturer = model.ManufacturerName,
                UpcNumber = model.ManufacturerUpc,
                ItemType = model.ItemTypeCharacter,
                Model = model.ModelName
            };

        #endregion Items / Models
        #region Descriptions
        /// <summary>
        /// A null description Id becomes Guid.Empty, and the description text becomes the Name.
        /// </summary>
        public static CreateEntityModel Map(DescriptionDto dto)
        {
            var model = new CreateEntityModel
            {
                Id = dto.Id ?? Guid.Empty,
                Name = dto.Description
            };

            return model;
        }

        /// <summary>
        /// Maps each description in input order.
        /// </summary>
        public static List<CreateEntityModel> Map(IEnumerable<DescriptionDto> list)
        {
            var results = new List<CreateEntityModel>();

            foreach (DescriptionDto dto in list)
            {
                results.Add(Map(dto));
            }

            return results;
        }
        #endregion Descriptions
        #region Pick

        /// <summary>
        /// Copies a pick ticket, with its from and for parties and their cost centers and codes.
        /// The dto's Number becomes TicketNumber.
        /// </summary>
        public static PickTicketModel Map(PickTicketDto dto) =>
            new PickTicketModel
            {
                Id = dto.Id,
                FromId = dto.FromId,
                From = dto.From,
                ForId = dto.ForId,
                For = dto.For,
                RequestedById = dto.RequestedById,
                RequestedBy = dto.RequestedBy,
                FromCostCenterId = dto.FromCostCenterId,
                FromCostCenter = dto.FromCostCenter,
                ForCostCenterId = dto.ForCostCenterId,
                ForCostCenter = dto.ForCostCenter,
                FromCostCodeId = dto.FromCostCodeId,
                FromCostCode = dto.FromCostCode,
                ForCostCodeId = dto.ForCostCodeId,
                ForCostCode = dto.ForCostCode,
                RequestDate = dto.RequestDate,
                DueDate = dto.DueDate,
                Note = dto.Note,
                RequisitionNumber = dto.RequisitionNumber,
                Status = dto.Status,
                TicketNumber = dto.Number
            };

        /// <summary>
        /// Select followed by ToList builds the whole list at once and keeps input order.
        /// </summary>
        public static List<PickTicketModel> Map(IEnumerable<PickTicketDto> list) =>
            list.Select(dto => Map(dto)).ToList();

        /// <summary>
        /// A null PickedQuantity or Quantity becomes 0, so a line with no recorded quantities shows
        /// 0 picked of 0 requested. Picked becomes IsPicked and Image becomes ImageUrl.
        /// </summary>
        public static PickModelModel Map(PickModelDto dto) =>
            new PickModelModel
            {
                ModelId = dto.ModelId,
                ToPickLineId = dto.ToPickLineId,
                Description = dto.Description,
                Manufacturer = dto.Manufacturer,
                Model = dto.Model,
                Category = dto.Category,
                Bin = dto.Bin,
                PickedAmount = dto.PickedQuantity ?? 0,
                RequestedAmount = dto.Quantity ?? 0,
                IsPicked = dto.Picked,
                ImageUrl = dto.Image
            };

        /// <summary>
        /// Maps each pick model line, in input order.
        /// </summary>
        public static List<PickModelModel> Map(IEnumerable<PickModelDto> list) =>
            list.Select(dto => Map(dto)).ToList();

        /// <summary>
        /// Fills only the pick and transfer fields of ToolModel and leaves the rest at their
        /// defaults. Null ModelId and ItemId become Guid.Empty, Description becomes
        /// ModelDescription and ItemNumber becomes Number.
        /// </summary>
        public static ToolModel Map(PickedItemDto dto)
        {
            var result = new ToolModel
            {
                Image = dto.Image,
                ModelId = dto.ModelId ?? Guid.Empty,
                Quantity = dto.Quantity,
                IsPicked = dto.IsPicked,
                PickedLineId = dto.PickedLineId,
                TransferNumber = dto.TransferNumber,
                TransferDate = dto.TransferDate,
                IsTransferred = dto.IsTransferred,
                ModelDescription = dto.Description,
                ManufacturerName = dto.Manufacturer,
                ModelName = dto.Model,
                Number = dto.ItemNumber,
                Id = dto.ItemId ?? Guid.Empty,

                ItemTypeMethod = dto.ItemType
            };

            return result;
        }

        /// <summary>
        /// Maps each picked item, in input order.
        /// </summary>
        public static List<ToolModel> Map(IEnumerable<PickedItemDto> list) =>
            list.Select(dto => Map(dto)).ToList();

        #endregion Pick
        #region Receipts
        /// <summary>
        /// Converts the byte StatusId through PurchaseOrderStatus.FromByte and joins pairs of
        /// fields with ", ". For example, Number "1001" and Vendor "V1" give "1001, V1". A null
        /// part is concatenated as an empty string, so a missing vendor gives "1001, ".
        /// </summary>
        public static PurchaseOrderSummaryModel Map(PurchaseOrderSummaryDto dto) =>
            new PurchaseOrderSummaryModel
            {
                PurchaseOrderId = dto.Id,
                Status = PurchaseOrderStatus.FromByte(dto.StatusId),
                VendorSummary = dto.Number + ", " + dto.Vendor,
                DestinationSummary = dto.ShipToNumber + ", " + dto.ShipTo
            };

        /// <summary>
        /// The method group Map binds to the PurchaseOrderSummaryDto overload because that is the
        /// element type.
        /// </summary>
        public static List<PurchaseOrderSummaryModel> Map(IEnumerable<PurchaseOrderSummaryDto> dtos) => dtos.Select(Map).ToList();

        /// <summary>
        /// Builds the same summary from a header model: PONumber with VendorName, and
        /// DestinationEntityNumber with DestinationEntityName, in the same "a, b" format, so
        /// summaries from either source look alike.
        /// </summary>
        public static PurchaseOrderSummaryModel Map(PurchaseOrderHeaderModel model) =>
            new PurchaseOrderSummaryModel
            {
                PurchaseOrderId = model.PurchaseOrderId,
                Status = PurchaseOrderStatus.FromByte(model.StatusId),
                VendorSummary = model.PONumber + ", " + model.VendorName,
                DestinationSummary = model.DestinationEntityNumber + ", " + model.DestinationEntityName
            };

        /// <summary>
        /// Maps each header model to a summary, in input order.
        /// </summary>
        public static List<PurchaseOrderSummaryModel> Map(IEnumerable<PurchaseOrderHeaderModel> list)
        {
            var results = new List<PurchaseOrderSummaryModel>();

            foreach (var dto in list)
            {
                results.Add(Map(dto));
            }

            return results;
        }

        /// <summary>
        /// Flat copy of the purchase order header, with its destination, cost, ordering, shipping
        /// and vendor fields. No defaults or conversions are applied.
        /// </summary>
        public static PurchaseOrderHeaderModel Map(PurchaseOrderHeaderModelDto dto) =>
            new PurchaseOrderHeaderModel
            {
                PurchaseOrderId = dto.PurchaseOrderId,
                PONumber = dto.PONumber,
                StatusId = dto.StatusId,

                DestinationEntityId = dto.DestinationEntityId,
                DestinationEntityName = dto.DestinationEntityName,
                DestinationEntityNumber = dto.DestinationEntityNumber,
                DestinationEntityAddress = dto.DestinationEntityAddress,
                DestinationEntityAddress2 = dto.DestinationEntityAddress2,
                DestinationEntityCity = dto.DestinationEntityCity,
                DestinationEntityState = dto.DestinationEntityState,
                DestinationEntityZip = dto.DestinationEntityZip,
                DestinationEntityPhone = dto.DestinationEntityPhone,
                DestinationEntitySupervisor = dto.DestinationEntitySupervisor,
                DestinationEntitySupervisorPhone = dto.DestinationEntitySupervisorPhone,
                DestinationNotes = dto.DestinationNotes,

                CostCenterId = dto.CostCenterId,
                CostCenterName = dto.CostCenterName,
                CostCodeId = dto.CostCodeId,
                CostCodeName = dto.CostCodeName,

                ExpectedDeliveryDate = dto.ExpectedDeliveryDate,

                OrderDate = dto.OrderDate,
                OrderedById = dto.OrderedById,
                OrderedBy = dto.OrderedBy,

                Requisition = dto.Requisition,

                ShippingMethodId = dto.ShippingMethodId,
                ShippingMethodName = dto.ShippingMethodName,

                Notes = dto.Notes,

                VendorId = dto.VendorId,
                VendorName = dto.VendorName,
                VendorAddress = dto.VendorAddress,
                VendorAddress2 = dto.VendorAddress2,
                VendorCity = dto.VendorCity,
                VendorState = dto.VendorState,
                VendorZip = dto.VendorZip,
                VendorContact = dto.VendorContact,
                VendorContactPhone = dto.VendorContactPhone,
                VendorNotes = dto.VendorNotes
            };

        /// <summary>
        /// Maps each header dto in input order.
        /// </summary>
        public static List<PurchaseOrderHeaderModel> Map(IEnumerable<PurchaseOrderHeaderModelDto> list)
        {
            var results = new List<PurchaseOrderHeaderModel>();

            foreach (var dto in list)
            {
                results.Add(Map(dto));
            }

            return results;
        }

        /// <summary>
        /// The ordered, received and cancelled quantities are copied as they are. Nothing is
        /// computed from them here.
        /// </summary>
        public static PurchaseOrderLineModel Map(PurchaseOrderLineModelDto dto) =>
               new PurchaseOrderLineModel
               {
                   PurchaseOrderId = dto.PurchaseOrderId,
                   LineId = dto.LineId,
                   ItemType = dto.ItemType,

                   ModelId = dto.ModelId,
                   ModelNumber = dto.ModelNumber,
                   ModelDescription = dto.ModelDescription,
                   SKU = dto.SKU,
                   ImageUrl = dto.ImageUrl,

                   QuantityOrdered = dto.QuantityOrdered,
                   QuantityReceived = dto.QuantityReceived,
                   QuantityCancelled = dto.QuantityCancelled,

                   Model = dto.Model,
                   Manufacturer = dto.Manufacturer
               };

        /// <summary>
        /// Maps each purchase order line in input order.
        /// </summary>
        public static List<PurchaseOrderLineModel> Map(IEnumerable<PurchaseOrderLineModelDto> list)
        {
            var results = new List<PurchaseOrderLineModel>();

            foreach (var dto in list)
            {
                results.Add(Map(dto));
            }

            return results;
        }

        /// <summary>
        /// Copies a received item into a receipt line model, eleven fields with identical names.
        /// </summary>
        public static ReceiptLineModel Map(ReceiptItemDto dto) =>
            new ReceiptLineModel()
            {
                PurchaseOrderId = dto.PurchaseOrderId,
                PurchaseOrderLineId = dto.PurchaseOrderLineId,
                ReceiptItemId = dto.ReceiptItemId,
                ItemId = dto.ItemId,
                ItemNumber = dto.ItemNumber,
                ItemType = dto.ItemType,
                ItemDescription = dto.ItemDescription,
                Barcode = dto.Barcode,
                SerialNumber = dto.SerialNumber,
                ImageUrl = dto.ImageUrl,
                QuantityReceived = dto.QuantityReceived
            };

        /// <summary>
        /// Maps each receipt item in input order.
        /// </summary>
        public static List<ReceiptLineModel> Map(IEnumerable<ReceiptItemDto> list)
        {
            var results = new List<ReceiptLineModel>();

            foreach (var dto in list)
            {
                results.Add(Map(dto));
            }

            return results;
        }

        /// <summary>
        /// Exact mirror of the incoming receipt mapping, so a line that goes dto to model and back
        /// keeps all eleven fields.
        /// </summary>
        public static ReceiptItemDto Map(ReceiptLineModel model) =>
            new ReceiptItemDto
            {
                PurchaseOrderId = model.PurchaseOrderId,
                PurchaseOrderLineId = model.PurchaseOrderLineId,
                ReceiptItemId = model.ReceiptItemId,
                ItemId = model.ItemId,
                ItemNumber = model.ItemNumber,
                ItemType = model.ItemType,
                ItemDescription = model.ItemDescription,
                Barcode = model.Barcode,
                SerialNumber = model.SerialNumber,
                ImageUrl = model.ImageUrl,
                QuantityReceived = model.QuantityReceived
            };

        /// <summary>
        /// Maps each receipt line model back to a dto, in input order.
        /// </summary>
        public static List<ReceiptItemDto> Map(IEnumerable<ReceiptLineModel> list)
        {
            var results = new List<ReceiptItemDto>();

            foreach (var model in list)
            {
                results.Add(Map(model));
            }

            return results;
        }

        #endregion Receipts

        #region  ServiceRequest
        /// <summary>
        /// Maps each service request summary in input order.
        /// </summary>
        public static List<ServiceRequestSummaryModel> Map(IEnumerable<ServiceRequestSummaryDto> dtos)
        {
            var results = new List<ServiceRequestSummaryModel>();

            foreach (var dto in dtos)
            {
                results.Add(Map(dto));
            }
            return results;
        }
        
        /// <summary>
        /// Number becomes RequestNumber and Description becomes ServiceRequestedDescription.
        /// CreatedOn is turned into text as a two-digit month, two-digit day and four-digit year.
        /// In a .NET custom format, "/" is replaced by the current culture's date separator, so the
        /// text can vary with the device culture.
        /// </summary>
        public static ServiceRequestSummaryModel Map(ServiceRequestSummaryDto model)
        => new ServiceRequestSummaryModel
        {
            ServiceRequestId = model.ServiceRequestId,
            RequestNumber = model.Number,
            ItemId = model.ItemId,
            ItemDescription = model.ItemDescription,
            ServiceRequestedDescription = model.Description,
            RequestedDate = model.CreatedOn.ToString("MM/dd/yyyy")
        };
        #endregion

        #region EquipmentUsageLog
        /// <summary>
        /// A missing CreatedOn becomes an empty string. Otherwise the value is converted to a
        /// DateTime and formatted with the same month/day/year pattern as service requests. Both
        /// the numeric HoursUsed and the HoursUsedDisplay text are copied.
        /// </summary>
        public static EquipmentUsageLogSummaryModel Map(EquipmentUsageLogSummaryDto model) => new EquipmentUsageLogSummaryModel
        {
            ItemNumber = model.ItemNumber,
            CreatedOn = !model.CreatedOn.HasValue ? "" : Convert.ToDateTime(model.CreatedOn).ToString("MM/dd/yyyy"),
            HoursUsed = model.HoursUsed,
            HoursUsedDisplay = model.HoursUsedDisplay,
            Description = model.Description,
        };

        /// <summary>
        /// Maps each usage log summary in input order.
        /// </summary>
        public static List<EquipmentUsageLogSummaryModel> Map(IEnumerable<EquipmentUsageLogSummaryDto> dtos)
        {
            var results = new List<EquipmentUsageLogSummaryModel>();

            foreach (var dto in dtos)
            {
                results.Add(Map(dto));
            }
            return results;
        }
        #endregion

        #region
        /// <summary>
        /// A null MessageParentId becomes Guid.Empty, so a message with no parent carries an empty
        /// parent id. Message becomes CollaborationMessage. IsDraftMessage is not read here, so
        /// incoming messages keep the model's default for it.
        /// </summary>
        public static CollaborationMessagesModel Map(CollaborationMessagesDto dto) => new CollaborationMessagesModel
        {
            MessageId = dto.MessageId,
            MessageParentId = dto.MessageParentId ?? Guid.Empty,
            RecordId = dto.RecordId,
            RecordType = dto.RecordType,
            OrgId = dto.OrgId,
            CollaborationMessage = dto.Message,
            AuthorId = dto.AuthorId,
            CreatedOn = dto.CreatedOn,
            ModifiedOn = dto.ModifiedOn,
            ModifiedById = dto.ModifiedById,
            AuthorName = dto.AuthorName,
            NavigationId = dto.NavigationId,
            RecordNumber = dto.RecordNumber,
            RecipientsDto = dto.RecipientsDto
        };

        /// <summary>
        /// Maps each collaboration message in input order.
        /// </summary>
        public static List<CollaborationMessagesModel> Map(IEnumerable<CollaborationMessagesDto> dtos)
        {
            var results = new List<CollaborationMessagesModel>();

            foreach (var dto in dtos)
            {
                results.Add(Map(dto));
            }
            return results;
        }

        /// <summary>
        /// Reverse of the incoming message map, and the only direction that carries IsDraftMessage.
        /// A null parent id is again sent as Guid.Empty.
        /// </summary>
        public static CollaborationMessagesDto Map(CollaborationMessagesModel dto) => new CollaborationMessagesDto
        {
            MessageId = dto.MessageId,
            MessageParentId = dto.MessageParentId ?? Guid.Empty,
            RecordId = dto.RecordId,
            RecordType = dto.RecordType,
            OrgId = dto.OrgId,
            Message = dto.CollaborationMessage,
            AuthorId = dto.AuthorId,
            CreatedOn = dto.CreatedOn,
            ModifiedOn = dto.ModifiedOn,
            ModifiedById = dto.ModifiedById,
            AuthorName = dto.AuthorName,
            NavigationId = dto.NavigationId,
            RecordNumber = dto.RecordNumber,
            IsDraftMessage = dto.IsDraftMessage,
            RecipientsDto = dto.RecipientsDto
        };
        #endregion
    }
}
