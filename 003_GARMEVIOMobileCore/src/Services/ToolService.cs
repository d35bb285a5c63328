/*
 * Wraps the inventory web API for tools through the GetHttp, PostHttp and PutHttp helpers
 * inherited from BaseService, each returning a wrapper with IsSuccess and Response. Reads fetch an
 * item, kit, model or paged list by id and turn the DTOs into app models with DataMapper. Writes
 * build request DTOs for new models, items, categories, manufacturers and descriptions, or for
 * updates, including multipart uploads that carry a model image. Each item update first reads the
 * current item through GetToolById and builds its request from it, so a GET always comes before
 * the PUT. Some methods catch and log exceptions and return false, while others let them reach the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Mapper;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Shared.Dto;
using GARMEVIO.Mobile.Shared.Model;

namespace GARMEVIO.Mobile.Core.Services
{
    /// <summary>
    /// Holds no state of its own; it relies on _logService, _dataRepository and the HTTP helpers
    /// from BaseService.
    /// </summary>
    public class ToolService : BaseService
    {
        /// <summary>
        /// Posts a status change for the inventory entry identified by the hash and returns the
        /// server's IsSuccess flag. If the call throws, or returns null so that reading IsSuccess
        /// throws, the error is logged and false is returned.
        /// </summary>
        public async Task<bool> UpdateStatus(string inventoryHash, Guid? statusId = null, int quantity = 1, string notes = null)
        {
            try
            {
                var request = new StatusChangeRequestDto
                {
                    InventoryKeyHash = inventoryHash,
                    StatusCodeId = statusId,
                    Quantity = quantity
                };

                // The request DTO is sent as the POST body, and the second argument, query
                // parameters, is left null.
                var model = await PostHttp<DefaultResponseDto>("StatusChanges", null,request);
                return model.IsSuccess;
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }

            return false;
        }

        /// <summary>
        /// Sends each item type to its own getter, which differ in endpoint and DTO shape; any
        /// other ItemType value yields null without making a call.
        /// </summary>
        public async Task<ToolModel> GetToolById(Guid id, ItemType itemType)
        {
            if(itemType == ItemType.QuantityItem)
                return await GetQuantityToolById(id);
            if (itemType == ItemType.MaterialItem)
                return await GetMaterialToolById(id);
            if (itemType == ItemType.UniqueItem)
                return await GetUniqueToolById(id);
            if (itemType == ItemType.Kit)
                return await GetKitById(id);
            return null;
        }

        /// <summary>
        /// Returns null when the call returns no wrapper or the wrapper has no Response, so callers
        /// must handle null both for a missing item and for a failed request.
        /// </summary>
        public async Task<ToolModel> GetUniqueToolById(Guid id)
        {
            var result = await GetHttp<UniqueItemDto>($"UniqueItem/{id}");
            if (result?.Response == null)
                return null;
            
            return DataMapper.Map(result.Response);
        }

        /// <summary>
        /// Builds a full update from the current item, since the PUT replaces every field. For each
        /// field, an argument that is not null wins; otherwise the value already stored is kept.
        /// </summary>
        public async Task<bool> UpdateUniqueItem(Guid id, string meterUom = null, string assignedToName = null, Guid? categoryId = null, string assignedEntityType = null, string number = null, string managerName = null, Guid? ownerId = null, bool? isNonTransferable = null, string categoryName = null, string ownerName = null, string barcode = null, string rfid = null, Guid? modelId = null, Guid? descriptionId = null, string manufacturerName = null, string modelName = null, string vehicleLicensePlate = null, bool? isDeleted = null, bool? isAtStockpoint = null, string orgId = null, int? quantity = null, Guid? managerId = null, string modelDescription = null, bool? isPersonalIssue = null, Guid? unitOfMeasureId = null, string invKeyHash = null, Guid? assignedToId = null, bool? isInactive = null, DateTime? vehicleLicensePlateExpiration = null, string meterLevel = null, string serialNumber = null, System.IO.Stream image = null, Guid? responsiblePartyId = null)
        {
            try
            {
                // Only update what we have been asked to update
                var original = await GetToolById(id, ItemType.UniqueItem);

                // Because ?? only replaces null, a field cannot be cleared by passing null; a
                // caller must pass a non-null value such as an empty string to overwrite it.
                var request = new UpdateUniqueItemRequestDto
                {
                    Id = id,
                    MeterUom = meterUom ?? original.MeterUom,
                    AssignedToName = assignedToName ?? original.AssignedToName,
                    CategoryId = categoryId ?? original.CategoryId,
                    AssignedEntityType = assignedEntityType ?? original.AssignedEntityType,
                    Number = number ?? original.Number,
                    ManagerName = managerName ?? original.ManagerName,
                    OwnerId = ownerId ?? original.OwnerId,
                    ItemTypeName = ItemType.UniqueItem.ToString(),
                    IsTransferable = isNonTransferable == null ? !original.IsNonTransferable : !(bool)isNonTransferable,
                    CategoryName = categoryName ?? original.CategoryName,
                    OwnerName = ownerName ?? original.OwnerName,
                    Barcode = barcode ?? original.Barcode,
                    Rfid = rfid ?? original.Rfid,
                    ModelId = modelId ?? original.ModelId,
                    DescriptionId = descriptionId ?? original.DescriptionId,
                    ManufacturerName = manufacturerName ?? original.ManufacturerName,
                    ModelName = modelName ?? original.ModelName,
                    VehicleLicensePlate = vehicleLicensePlate ?? original.VehicleLicensePlate,
                    IsDeleted = isDeleted ?? original.IsDeleted,
                    IsAtStockpoint = isAtStockpoint ?? original.IsAtStockpoint,
                    OrgId = orgId ?? original.OrgId,
                    Quantity = quantity ?? original.Quantity,
                    ManagerId = managerId ?? original.ManagerId,
                    ModelDescription = modelDescription ?? original.ModelDescription,
                    IsPersonalIssue = isPersonalIssue ?? original.IsPersonalIssue,
                    UnitOfMeasureId = unitOfMeasureId ?? original.UnitOfMeasureId,
                    InvKeyHash = invKeyHash ?? original.InvKeyHash,
                    AssignedToId = assignedToId ?? original.AssignedToId,
                    IsInactive = isInactive ?? original.IsInactive,
                    VehicleLicensePlateExpiration = vehicleLicensePlateExpiration ?? original.VehicleLicensePlateExpiration,
                    MeterLevel = meterLevel ?? original.MeterLevel,
                    SerialNumber = serialNumber ?? original.SerialNumber,
                    ResponsiblePartyId = responsiblePartyId ?? original.ResponsiblePartyId
                };
                
                // A null reply counts as failure and is not an exception.
                var model = await PutHttp<DefaultResponseDto>($"UniqueItem/{id}", null,request);
                if (model == null)
                    return false;
                return model.IsSuccess;
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }

            return false;
        }

        /// <summary>
        /// Reads the current material item and sends an ItemPostDto to the MaterialItem endpoint.
        /// </summary>
        public async Task<bool> UpdateMaterialItem(Guid id, string meterUom = null, string assignedToName = null, Guid? categoryId = null, string assignedEntityType = null, string number = null, string managerName = null, Guid? ownerId = null, bool? isNonTransferable = null, string categoryName = null, string ownerName = null, string barcode = null, Guid? modelId = null, Guid? descriptionId = null, string manufacturerName = null, string modelName = null, string vehicleLicensePlate = null, bool? isDeleted = null, bool? isAtStockpoint = null, string orgId = null, int? quantity = null, Guid? managerId = null, string modelDescription = null, bool? isPersonalIssue = null, Guid? unitOfMeasureId = null, string invKeyHash = null, Guid? Id = null, Guid? assignedToId = null, bool? isInactive = null, DateTime? vehicleLicensePlateExpiration = null, string meterLevel = null, string serialNumber = null, System.IO.Stream image = null)
        {
            try
            {
                var original = await GetToolById(id, ItemType.MaterialItem);

                // The barcode argument is sent as given, while item number, model id and serial
                // number are copied from the fetched item. ModelId.ToString() turns the Guid into
                // the text form MasterId expects.
                var request = new ItemPostDto
                {
                    BarCode = barcode,
                    ItemNumber = original.Number,
                    MasterId = original.ModelId.ToString(),
                    SerialNumber = original.SerialNumber
                };
                
                var model = await PutHttp<DefaultResponseDto>($"MaterialItem/{id}", null,request);
                if (model == null)
                    return false;
                return model.IsSuccess;
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }

            return false;
        }

        /// <summary>
        /// Follows the same steps as UpdateMaterialItem, but loads the item as a quantity item and
        /// PUTs to the QuantityItem endpoint.
        /// </summary>
        public async Task<bool> UpdateQuantityItem(Guid id, string meterUom = null, string assignedToName = null, Guid? categoryId = null, string assignedEntityType = null, string number = null, string managerName = null, Guid? ownerId = null, bool? isNonTransferable = null, string categoryName = null, string ownerName = null, string barcode = null, Guid? modelId = null, Guid? descriptionId = null, string manufacturerName = null, string modelName = null, string vehicleLicensePlate = null, bool? isDeleted = null, bool? isAtStockpoint = null, string orgId = null, int? quantity = null, Guid? managerId = null, string modelDescription = null, bool? isPersonalIssue = null, Guid? unitOfMeasureId = null, string invKeyHash = null, Guid? Id = null, Guid? assignedToId = null, bool? isInactive = null, DateTime? vehicleLicensePlateExpiration = null, string meterLevel = null, string serialNumber = null, System.IO.Stream image = null)
        {
            try
            {
                var original = await GetToolById(id, ItemType.QuantityItem);

                // If GetToolById returned null, reading original.Number throws, and the catch logs
                // it and returns false.
                var request = new ItemPostDto
                {
                    BarCode = barcode,
                    ItemNumber = original.Number,
                    MasterId = original.ModelId.ToString(),
                    SerialNumber = original.SerialNumber
                };
                
                var model = await PutHttp<DefaultResponseDto>($"QuantityItem/{id}", null,request);
                if (model == null)
                    return false;
                return model.IsSuccess;
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }

            return false;
        }

        /// <summary>
        /// Reads a QuantityItemDto and maps it, returning null when the response or its payload is
        /// missing.
        /// </summary>
        public async Task<ToolModel> GetQuantityToolById(Guid id)
        {
            var result = await GetHttp<QuantityItemDto>($"QuantityItem/{id}");
            if (result?.Response == null)
                return null;

            return DataMapper.Map(result.Response);
        }

        public async Task<ToolModel> GetMaterialToolById(Guid id)
        {
            // Material items are read into the same QuantityItemDto shape as quantity items; only
            // the route differs.
            var result = await GetHttp<QuantityItemDto>($"MaterialItem/{id}");
            if (result?.Response == null)
                return null;

            return DataMapper.Map(result.Response);
        }

        /// <summary>
        /// Kits use their own KitDto, which DataMapper turns into a ToolModel like the other item
        /// types.
        /// </summary>
        public async Task<ToolModel> GetKitById(Guid id)
        {
            var result = await GetHttp<KitDto>($"Kit/{id}");
            if (result?.Response == null)
                return null;

            return DataMapper.Map(result.Response);
        }

        /// <summary>
        /// Posts the itemIds string as the request body instead of sending it in the query, and
        /// maps the returned unique items to ToolModels; returns null when the response is missing.
        /// </summary>
        public async Task<List<ToolModel>> GetItems(string itemIds)
        {
            var result = await PostHttp<List<UniqueItemDto>>("Item/Item/GetItemsById", null, itemIds);
            if (result?.Response == null)
                return null;

            return DataMapper.Map(result.Response);
        }


        /// <summary>
        /// Request body for the bulk assignments query; JSON serialization sends page, page size
        /// and the list of item ids in a single POST.
        /// </summary>
        private class AssignmentParameters
        {
            public int Page { get; set; }
            public int PageSize { get; set; }
            public List<Guid> Ids { get; set; }
        }

        /// <summary>
        /// Fetches one page of assignments for one item and copies the paging metadata into a
        /// model-level result set. With the defaults this asks for page 1 with up to 250 records.
        /// </summary>
        public async Task<PagedResultSet<AssignmentModel>> GetAssignments(Guid id, ItemType itemType = ItemType.QuantityItem, int page = 1, int pageSize = 250, bool returnDistinctAssignedToIds = false)
        {
            // CreateParams builds the query parameters for the GET, including the flag that asks
            // for distinct assigned-to ids.
            var parameters = CreateParams(page, pageSize, returnDistinctAssignedToIds: returnDistinctAssignedToIds);
            
            // The enum name forms the route, so ItemType.QuantityItem with an id gives
            // "QuantityItem/{id}/Assignments".
            var result = await GetHttp<PagedResultSet<AssignmentDto>>($"{itemType}/{id}/Assignments", parameters);

            if (result?.Response == null)
                return null;

            // Only the Results list is mapped; Page, PageSize and TotalRecordCount are copied
            // unchanged, so callers can keep paging.
            var data = DataMapper.Map(result.Response.Results);
            
            return new PagedResultSet<AssignmentModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = data
            };
        }

        /// <summary>
        /// Bulk form of GetAssignments for many item ids; it posts them in the body because a list
        /// of Guids does not fit a route.
        /// </summary>
        public async Task<PagedResultSet<AssignmentModel>> GetAssignmentsForItems(List<Guid> ids, ItemType itemType = ItemType.QuantityItem, int page = 1, int pageSize = 250)
        {
            var parameters = new AssignmentParameters
            {
                Page = page,
                PageSize = pageSize,
                Ids = ids
            };

            // The route uses the plural enum name, so ItemType.UniqueItem gives
            // "UniqueItems/Assignments".
            var result = await PostHttp<PagedResultSet<AssignmentDto>>($"{itemType}s/Assignments", null, parameters);

            if (result?.Response == null)
                return null;

            var data = DataMapper.Map(result.Response.Results);

            return new PagedResultSet<AssignmentModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = data
            };
        }

        /// <summary>
        /// Pages through the item summaries inside a kit, 250 per page by default, and keeps the
        /// server's paging metadata.
        /// </summary>
        public async Task<PagedResultSet<ItemSummaryModel>> GetKitContent(Guid id, int page = 1, int pageSize = 250)
        {
            var parameters = CreateParams(page, pageSize);
            
            var result = await GetHttp<PagedResultSet<ItemSummaryDto>>($"Kit/{id}/ItemSummaries", parameters);

            if (result?.Response == null)
                return null;

            var data = DataMapper.Map(result.Response.Results);

            return new PagedResultSet<ItemSummaryModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = data
            };
        }

        /// <summary>
        /// Creates a model from the app-side data model and returns the new id, or null when the
        /// server reports failure.
        /// </summary>
        public async Task<Guid?> CreateNewModel(ModelDataModel createModel)
        {
            var newModel = DataMapper.Map(createModel);
            var result = await PostHttp<DefaultResponseDto>("Model", null, newModel);

            // Nothing here catches exceptions, so a null result or a failing call reaches the
            // caller as an exception instead of null.
            if (!result.IsSuccess)
                return null;

            return result.Response.Id;
        }
        /// <summary>
        /// Creates a unique item that is already assigned to the given id and name, and returns the
        /// id the server gives it.
        /// </summary>
        public async Task<Guid?> CreateUniqueItem(Guid modelId, string toolNumber, string serialNumber, string barcode, string rfidCode, Guid assignmentId, string assignmentName)
        {
            var newItem = new UniqueItemDto
            {
                ModelId = modelId,
                Number = toolNumber,
                SerialNumber = serialNumber,
                Barcode = barcode,
                Rfid = rfidCode,
                AssignedToId = assignmentId,
                AssignedToName = assignmentName
            };
            // A successful reply carries the new id in Response.Id; an unsuccessful one returns
            // null.
            var result = await PostHttp<DefaultResponseDto>("UniqueItem", null, newItem);

            if (!result.IsSuccess)
                return null;

            return result.Response.Id;
        }

        /// <summary>
        /// Adds a quantity of an existing item to the stockpoint named in the route, so
        /// stockpointId travels in the URL and not in the body.
        /// </summary>
        public async Task<bool> TrackNewQuantityItem(Guid modelId, Guid itemId, Guid stockpointId, int quantity)
        {
            var request = new QuantityItemStockPostDto
            {
                ModelId = modelId,
                ItemId = itemId,
                Quantity = quantity
            };
            var result = await PostHttp<DefaultResponseDto>($"QuantityItem/QuantityItem/Stock/{stockpointId.ToString()}", null, request);

            // If the call returned null, reading IsSuccess throws a NullReferenceException, and
            // this catch turns that into false.
            try
            {
                return result.IsSuccess;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same as TrackNewQuantityItem, but posts to the MaterialItem stock route.
        /// </summary>
        public async Task<bool> TrackNewMaterialItem(Guid modelId, Guid itemId, Guid stockpointId, int quantity)
        {
            var request = new QuantityItemStockPostDto
            {
                ModelId = modelId,
                ItemId = itemId,
                Quantity = quantity
            };
            var result = await PostHttp<DefaultResponseDto>($"MaterialItem/MaterialItem/Stock/{stockpointId.ToString()}", null, request);

            try
            {
                return result.IsSuccess;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Creates a model and its first item in one POST and returns the new model's id.
        /// </summary>
        public async Task<Guid?> CreateQuantityItemAndModel(ModelDataModel model, string itemNumber, string barcode, int quantity, ItemType itemType)
        {
            var modelDto = DataMapper.Map(model);
            // The organisation id comes from the locally stored settings, not from the caller's
            // model.
            modelDto.OrgId = _dataRepository.GetSettings().OrgId;
            var request = new QuantityItemNewPostDto
            {
                Model = modelDto,
                Item = new ItemPostDto
                {
                    ItemNumber = itemNumber,
                    MasterId = model.ModelId?.ToString() ?? "",
                    BarCode = barcode
                }
            };

            // Only QuantityItem selects the quantity endpoint; any other item type, Kit and
            // UniqueItem included, is posted to MaterialItem.
            var endpoint = itemType == ItemType.QuantityItem ? "QuantityItem" : "MaterialItem";

            var result = await PostHttp<ModelItemIdDto>(endpoint, null, request);

            if (!result.IsSuccess)
                return null;

            // A successful reply with no Response makes the property read throw; the catch returns
            // null.
            try
            {
                return result.Response.ModelId;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Creates a category with the given description and type and returns its id, or null when
        /// the server reports failure.
        /// </summary>
        public async Task<Guid?> SaveNewCategory(string text, string typeId)
        {
            var category = new CategoryDto
            {
                Description = text,
                Number = "",
                TypeId = typeId
            };
            var result = await PostHttp<DefaultResponseDto>("Category", null, category);

            if (!result.IsSuccess)
                return null;

            return result.Response.Id;
        }

        /// <summary>
        /// Creates a manufacturer by name only and returns the new id, or null when the server
        /// reports failure.
        /// </summary>
        public async Task<Guid?> SaveNewManufacturer(string text)
        {
            var manufacturer = new ManufacturerDto
            {
                Name = text,
                Number = ""
            };
            var result = await PostHttp<DefaultResponseDto>("Manufacturer", null, manufacturer);

            if (!result.IsSuccess)
                return null;

            return result.Response.Id;
        }

        /// <summary>
        /// Creates a description of the given type and returns its id; a null result throws,
        /// because nothing here catches exceptions.
        /// </summary>
        public async Task<Guid?> SaveNewDescription(string text, string descType)
        {
            var description = new DescriptionDto {Description = text, DescriptionType = descType};
            var result = await PostHttp<DefaultResponseDto>("Description", null, description);

            if (!result.IsSuccess)
                return null;

            return result.Response.Id;
        }

        /// <summary>
        /// Loads the current model, overwrites the editable fields and sends the whole model back,
        /// either as JSON or together with an image. Returns false without writing when the model
        /// cannot be loaded.
        /// </summary>
        public async Task<bool> UpdateModel(Guid modelId, Guid? manufacturerId, string modelName, Guid? categoryId, Guid? descriptionId, string manufacturerUpc, System.IO.Stream modelImage = null)
        {
            var modelRes = await GetHttp<ModelDto>($"Model/{modelId}");
            if (modelRes?.Response == null)
                return false;
            modelRes.Response.ManufacturerId = manufacturerId;
            modelRes.Response.Model = modelName;
            // Category and description are stored as non-nullable Guids, so a null argument is
            // sent as Guid.Empty, while the manufacturer id stays nullable.
            modelRes.Response.CategoryId = categoryId ?? Guid.Empty;
            modelRes.Response.DescriptionId = descriptionId ?? Guid.Empty;
            modelRes.Response.UpcNumber = manufacturerUpc;
            var updateModel = modelRes.Response;

            HttpMessageModel<DefaultResponseDto> response;
            
            // With an image, the request goes to a different route as multipart form data: a JSON
            // part named "model" and a binary part named "file".
            if (modelImage != null)
            {
                // The stream is read when the request is sent, so the caller must keep it open
                // until the PUT completes.
                var multipartContent = new MultipartFormDataContent();
                var textContent = new StringContent(JsonConvert.SerializeObject(updateModel), System.Text.Encoding.UTF8, "application/json");
                textContent.Headers.Add("Content-Disposition", "form-data; name=\"model\"");
                multipartContent.Add(textContent, "model");

                var content = new StreamContent(modelImage);
                content.Headers.Add("Content-Type", "application/octet-stream");
                content.Headers.Add("Content-Disposition", "form-data; name=\"file\"; filename=\"modelimage.jpg\"");
                multipartContent.Add(content, "file", "modelimage.jpg");
                response = await PutHttp<DefaultResponseDto>($"ModelWithImage/{modelId}", null, multipartContent);
            }
            else
            {
                response = await PutHttp<DefaultResponseDto>($"Model/{modelId}", null, updateModel);
            }

            // If the PUT returns null, reading IsSuccess here throws to the caller.
            return response.IsSuccess;
        }

        /// <summary>
        /// Uploads only an image for an existing model, as a POST to the Image route, unlike the
        /// multipart PUT in UpdateModel that also sends the model fields.
        /// </summary>
        public async Task<bool> UpdateModelImage(Guid modelId, System.IO.Stream image)
        {
            // Argument checks throw before any request is built, so the caller gets an exception
            // and not a false result.
            if (image == null) throw new ArgumentNullException("image");
            if (modelId == Guid.Empty) throw new ArgumentOutOfRangeException("modelId");
            
            var multipartContent = new MultipartFormDataContent();
            var content = new StreamContent(image);
            content.Headers.Add("Content-Type", "application/octet-stream");
            content.Headers.Add("Content-Disposition", "form-data; name=\"file\"; filename=\"modelimage.jpg\"");

            multipartContent.Add(content, "file", "modelimage.jpg");

            var response = await PostHttp<DefaultResponseDto>($"Image/{modelId}", null, multipartContent);

            return response.IsSuccess;
        }
        /// <summary>
        /// Fetches the owner choices for moving an item away from transferFromId. Empty Guids are
        /// rejected with an exception before any call.
        /// </summary>
        public async Task<List<OwnerOptionsModel>> GetOwnerOptions(Guid transferFromId, Guid itemId)
        {
            if (transferFromId == Guid.Empty) throw new ArgumentOutOfRangeException("transferFromId");
            if (itemId == Guid.Empty) throw new ArgumentOutOfRangeException("itemId");

            var ownerRes = await GetHttp<List<OwnerOptionsModel>>($"QuantityItem/QuantityItem/OwnerOptions/{transferFromId}/{itemId}");
            
            // A missing payload and a reply with IsSuccess false both give null, so callers cannot
            // tell the two apart.
            if (ownerRes?.Response == null)
                return null;
            if (!ownerRes.IsSuccess)
                return null;
            return ownerRes.Response;
        }
    }
}
