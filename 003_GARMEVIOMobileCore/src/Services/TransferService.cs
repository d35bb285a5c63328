/*
 * Keeps one transfer ticket and one express ticket, each a header row with item lines, in the
 * local SQLite store reached through _dataRepository, and turns them into a multipart POST to the
 * "Transfer" endpoint. Pages edit a ticket through the create, update and delete methods, which
 * write rows straight away. The Clear methods drop and recreate both tables of a ticket and insert
 * a fresh header with a new RecordId. SubmitLocalTransferTicket sends the stored transfer rows,
 * while SubmitExpressTicket maps the express header and lines onto a transfer ticket so both go
 * through SubmitTransferTicket. The line methods, UpdateExpressTicketDetails and the Clear methods
 * catch and log failures; UpdateTransferFrom, UpdateTransferTicket, UpdateTransferHasExplicitFrom
 * and the submits let exceptions pass to the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Shared.Dto;
using Newtonsoft.Json;

namespace GARMEVIO.Mobile.Core.Services
{
    /// <summary>
    /// Manages the single transfer ticket and the single express ticket kept in local SQLite, and
    /// submits them.
    /// </summary>
    public class TransferService : BaseService
    {
        #region Transfer ticket
        public SqlTransferTicket GetTransferTicket()
        {
            return _dataRepository.GetTransferTicket();
        }

        public List<SqlTransferItem> GetTransferItems()
        {
            return _dataRepository.GetTransferItems();
        }

        /// <summary>
        /// A line with the same inventory-key hash is merged by adding to its quantity. Null means
        /// the insert failed and the error has been logged.
        /// </summary>
        public SqlTransferItem CreateTransferItem(SqlTransferTicket ticket, ToolModel tool, int quantity = 1, string meterLevel = null)
        {
            // A failure in the lookup, the update or the insert lands in the catch, which logs it
            // and falls through to the null return.
            try
            {
                var connection = _dataRepository.SqlConnection();

                // Lines are merged only by hash: with an empty InvKeyHash no lookup is made, so
                // every call inserts a new line, even for a ToolId already listed. Example: two
                // calls for hash "h" with quantities 2 and 3 leave one line with Quantity 5.
                var existing = string.IsNullOrEmpty(tool.InvKeyHash) ? null :
                    connection.Table<SqlTransferItem>().Where(x => x.Hash == tool.InvKeyHash).FirstOrDefault();
                if (existing != null)
                {
                    // The merged total is stored as given; the rule that forces a unique item to 1
                    // applies only when a new line is built below.
                    existing.Quantity += quantity;
                    connection.Update(existing);
                    return existing;
                }

                // ModelDescription is filled from the tool's ToolDescription and Name from its
                // ModelDescription, so code reading a line must use that pairing. A unique item
                // gets Quantity 1 whatever was asked; other types keep the requested amount, e.g.
                // 4 stays 4.
                var result = new SqlTransferItem
                {
                    ToolId = tool.Id,
                    ModelDescription = tool.ToolDescription,
                    Name = tool.ModelDescription,
                    Hash = tool.InvKeyHash,
                    Quantity = tool.ItemType == ItemType.UniqueItem ? 1 : quantity,
                    ItemNumber = tool.Number,
                    ImageUrl = tool.Image,
                    Type = tool.ItemType,
                    ModelId = tool.ModelId,
                    KitNumber = tool.ParentKitNumber,
                    Retired = tool.Retired,
                    MeterLevel = meterLevel
                };

                connection.Insert(result);
                return result;
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Only updates the From of the transfer ticket; a missing cost center or cost code clears
        /// the stored one.
        /// </summary>
        public void UpdateTransferFrom(UpdateSelectedItem fromEntity, UpdateSelectedItem fromCostCode, UpdateSelectedItem fromCostCenter)
        {
            // The header is used without a null check, so a ticket row must already exist;
            // ClearTransferTicket is what inserts one.
            var ticket = _dataRepository.GetTransferTicket();

            // The From entity changes only for a non-empty selection; a null or empty one leaves
            // FromId and FromName as stored, unlike the cost fields below.
            if (fromEntity != null && !fromEntity.IsEmpty)
            {
                ticket.FromId = fromEntity.Id;
                ticket.FromName = fromEntity.Name;
            }

            // Each cost field is overwritten on every call: a null or empty selection stores
            // Guid.Empty and a null name, and SubmitTransferTicket later sends Guid.Empty as null.
            ticket.FromCostCenterId = fromCostCenter != null && !fromCostCenter.IsEmpty ? fromCostCenter.Id : Guid.Empty;
            ticket.FromCostCenterName = fromCostCenter != null && !fromCostCenter.IsEmpty ? fromCostCenter.Name : null;
            ticket.FromCostCodeId = fromCostCode != null && !fromCostCode.IsEmpty ? fromCostCode.Id : Guid.Empty;
            ticket.FromCostCodeName = fromCostCode != null && !fromCostCode.IsEmpty ? fromCostCode.Name : null;

            _dataRepository.SqlConnection().Update(ticket);
        }

        /// <summary>
        /// Stores the header fields the transfer ticket page has changed on the ticket row.
        /// </summary>
        public void UpdateTransferTicket(SqlTransferTicket ticket)
        {
            // Update writes the row by its primary key, so every field on ticket, changed or not,
            // replaces the stored value.
            _dataRepository.SqlConnection().Update(ticket);
        }

        public void DeleteTransferItem(Guid id)
        {
            try
            {
                var connection = _dataRepository.SqlConnection();
                // The first line whose ToolId matches is deleted; an unknown id does nothing, and
                // errors are logged rather than thrown.
                var item = connection.Table<SqlTransferItem>().Where(x => x.ToolId == id).FirstOrDefault();
                if (item != null)
                {
                    connection.Delete(item);
                }
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }
        }

        /// <summary>
        /// A unique item always keeps quantity 1.
        /// </summary>
        public void UpdateTransferItemQuantity(Guid id, int quantity)
        {
            try
            {
                var connection = _dataRepository.SqlConnection();
                var item = connection.Table<SqlTransferItem>().Where(x => x.ToolId == id).FirstOrDefault();
                if (item != null)
                {
                    // Example: asking for 5 on a unique item stores 1, and on any other type
                    // stores 5; zero or negative amounts are stored as given.
                    item.Quantity = item.Type == ItemType.UniqueItem ? 1 : quantity;
                    connection.Update(item);
                }
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }
        }

        public void UpdateTransferHasExplicitFrom(bool hasExplicitFrom)
        {
            // Like UpdateTransferFrom, this reads the header and writes it straight back, so the
            // header row must exist.
            var ticket = _dataRepository.GetTransferTicket();
            ticket.HasExplicitFrom = hasExplicitFrom;
            _dataRepository.SqlConnection().Update(ticket);
        }

        /// <summary>
        /// Removes the lines and starts a new ticket; with clearFrom false the From stays.
        /// </summary>
        public void ClearTransferTicket(bool clearFrom)
        {
            try
            {
                var connection = _dataRepository.SqlConnection();
                // The old header is read before the drop, because dropping the table loses it and
                // its From is needed afterwards.
                var old = _dataRepository.GetTransferTicket();

                // Dropping and recreating the tables empties them, removing the header as well as
                // every line.
                connection.DropTable<SqlTransferTicket>();
                connection.DropTable<SqlTransferItem>();
                connection.CreateTable<SqlTransferTicket>();
                connection.CreateTable<SqlTransferItem>();

                // A new RecordId makes the next submit carry an identity different from the ticket
                // just cleared.
                var ticket = new SqlTransferTicket { RecordId = Guid.NewGuid() };
                // Only the From fields and HasExplicitFrom carry over; To, notes, return date,
                // document number and delivered-by start empty.
                if (!clearFrom && old != null)
                {
                    ticket.FromId = old.FromId;
                    ticket.FromName = old.FromName;
                    ticket.FromCostCenterId = old.FromCostCenterId;
                    ticket.FromCostCenterName = old.FromCostCenterName;
                    ticket.FromCostCodeId = old.FromCostCodeId;
                    ticket.FromCostCodeName = old.FromCostCodeName;
                    ticket.HasExplicitFrom = old.HasExplicitFrom;
                }

                connection.Insert(ticket);
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }
        }

        public Task<HttpMessageModel<TransferResponseDto>> SubmitLocalTransferTicket(byte[] image)
        {
            // Submits the stored header together with every stored line, as the repository returns
            // them.
            return SubmitTransferTicket(image, GetTransferTicket(), GetTransferItems());
        }

        /// <summary>
        /// Posts the ticket with its lines and the signature. Guid.Empty marks a cost center, cost
        /// code or responsible party as not set, so those are left out, as in MoveService.
        /// </summary>
        public async Task<HttpMessageModel<TransferResponseDto>> SubmitTransferTicket(byte[] image, SqlTransferTicket ticket, List<SqlTransferItem> items)
        {
            // Each line is identified one way only: a line with a hash sends InvKeyHash and a null
            // ItemId, and a line without one sends its ToolId as ItemId. A null
            // ToResponsiblePartyId is first turned into Guid.Empty and then, like any empty id,
            // into null. DeliveredByDate is the device's local time at submit, set only when a
            // delivered-by person is chosen.
            var data = new TransferRequestDto
            {
                RecordId = ticket.RecordId,
                ToId = ticket.ToId,
                FromId = ticket.FromId,
                FromCostCenterId = NullIfEmpty(ticket.FromCostCenterId),
                FromCostCodeId = NullIfEmpty(ticket.FromCostCodeId),
                ToCostCenterId = NullIfEmpty(ticket.ToCostCenterId),
                ToCostCodeId = NullIfEmpty(ticket.ToCostCodeId),
                ToResponsiblePartyId = NullIfEmpty(ticket.ToResponsiblePartyId ?? Guid.Empty),
                DeliveredById = ticket.DeliveredById,
                DeliveredByDate = ticket.DeliveredById.HasValue ? DateTime.Now : (DateTime?)null,
                ReturnDate = ticket.ReturnDate,
                DocNumber = ticket.DocumentNo,
                Notes = ticket.Notes,
                Lines = items.Select(line => new TransferRequestLineDto
                {
                    ItemId = string.IsNullOrEmpty(line.Hash) ? (Guid?)line.ToolId : null,
                    Quantity = line.Quantity,
                    PickTicketPickedId = line.PickTicketPickedId,
                    Meter = line.MeterLevel,
                    InvKeyHash = string.IsNullOrEmpty(line.Hash) ? null : line.Hash
                }).ToList()
            };

            // The relative path "Transfer" and the multipart body go to PostHttp, whose result
            // wraps the TransferResponseDto.
            return await PostHttp<TransferResponseDto>("Transfer", null, TransferContent(data, image));
        }

        /// <summary>
        /// Example: Guid.Empty becomes null, and any other id passes through unchanged.
        /// </summary>
        private static Guid? NullIfEmpty(Guid id) => id == Guid.Empty ? (Guid?)null : id;

        /// <summary>
        /// The request as JSON and the signature as a file, in one multipart form.
        /// </summary>
        private static MultipartFormDataContent TransferContent(TransferRequestDto data, byte[] image)
        {
            var content = new MultipartFormDataContent();
            // The JSON part is named "request"; the form field names and the file name are what
            // the endpoint reads.
            content.Add(new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json"), "request");
            // A null image sends the request part alone, with no file part.
            if (image != null)
            {
                var imageContent = new StreamContent(new MemoryStream(image));
                // The part is labelled application/octet-stream while its file name is
                // signature.jpg.
                imageContent.Headers.Add("Content-Type", "application/octet-stream");
                content.Add(imageContent, "file", "signature.jpg");
            }
            return content;
        }
        #endregion

        #region Express ticket
        public SqlExpressTicket GetExpressTicket()
        {
            return _dataRepository.GetExpressTicket();
        }

        public List<SqlExpressTicketItem> GetExpressTicketItems()
        {
            return _dataRepository.GetExpressTicketItems();
        }

        /// <summary>
        /// Stores the check in / check out settings, creating the ticket row when there is none.
        /// </summary>
        public void UpdateExpressTicketDetails(bool isExpressCheckIn, UpdateSelectedItem location, UpdateSelectedItem costCenter, UpdateSelectedItem costCode, UpdateSelectedItem employee, DateTime? returnDate, UpdateSelectedItem responsibleParty)
        {
            try
            {
                var connection = _dataRepository.SqlConnection();
                // A missing header is created here with a new RecordId, so this method can be the
                // first write to the express tables.
                var ticket = _dataRepository.GetExpressTicket();
                var isNew = ticket == null;
                if (isNew)
                    ticket = new SqlExpressTicket { RecordId = Guid.NewGuid() };

                ticket.IsExpressCheckIn = isExpressCheckIn;
                // Every selection argument is dereferenced, so a null location, cost center, cost
                // code, employee or responsible party throws before any write; the catch logs it
                // and nothing is saved.
                ticket.LocationId = location.Id;
                ticket.LocationName = location.Name;
                ticket.CostCenterId = costCenter.Id;
                ticket.CostCenterName = costCenter.Name;
                ticket.CostCodeId = costCode.Id;
                ticket.CostCodeName = costCode.Name;
                ticket.EmployeeId = employee.Id;
                ticket.EmployeeName = employee.Name;
                ticket.ResponsiblePartyId = responsibleParty.Id;
                ticket.ResponsiblePartyName = responsibleParty.Name;
                ticket.ReturnDate = returnDate;

                // Insert or Update follows whether the row was found, since an Update of a row
                // that was never inserted would store nothing.
                if (isNew)
                    connection.Insert(ticket);
                else
                    connection.Update(ticket);
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }
        }

        /// <summary>
        /// Null means the insert failed and the error has been logged.
        /// </summary>
        public SqlExpressTicketItem CreateExpressTicketItem(Guid id, string invKeyHash, string name, string assetId, string image, ItemType itemType, Guid modelId, string toolDescription,
            int quantity, int qtyReturned, bool isReturned, string invStatus, bool qtyRequested, bool isSelected)
        {
            try
            {
                // Expected keeps the starting quantity; UpdateExpressItem changes only Quantity,
                // so Expected stays at the count given here. ShouldTransfer is taken from
                // qtyRequested.
                var result = new SqlExpressTicketItem
                {
                    ToolId = id,
                    Hash = invKeyHash,
                    Name = name,
                    ItemNumber = assetId,
                    ImageUrl = image,
                    Type = itemType,
                    ModelId = modelId,
                    ModelDescription = toolDescription,
                    Quantity = quantity,
                    Expected = quantity,
                    ShouldTransfer = qtyRequested,
                    IsSelected = isSelected
                };

                _dataRepository.SqlConnection().Insert(result);
                return result;
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }

            return null;
        }

        public void UpdateExpressItem(Guid id, int quantity, bool qtyRequested, bool isSelected)
        {
            try
            {
                var connection = _dataRepository.SqlConnection();
                // An unknown id returns without writing anything.
                var item = connection.Table<SqlExpressTicketItem>().Where(x => x.ToolId == id).FirstOrDefault();
                if (item == null)
                    return;

                // No unique-item rule applies to express lines; the quantity is stored as given.
                item.Quantity = quantity;
                item.ShouldTransfer = qtyRequested;
                item.IsSelected = isSelected;
                connection.Update(item);
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }
        }

        public void DeleteExpressTicketItem(Guid id)
        {
            try
            {
                var connection = _dataRepository.SqlConnection();
                // Only the first line with a matching ToolId is removed; errors are logged rather
                // than thrown.
                var item = connection.Table<SqlExpressTicketItem>().Where(x => x.ToolId == id).FirstOrDefault();
                if (item != null)
                    connection.Delete(item);
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }
        }

        /// <summary>
        /// Removes the lines and the settings; with clearLocation false the selected location stays.
        /// </summary>
        public void ClearExpressTicket(bool clearLocation)
        {
            try
            {
                var connection = _dataRepository.SqlConnection();
                // The old header is read before the drop because the drop loses it.
                var old = _dataRepository.GetExpressTicket();

                connection.DropTable<SqlExpressTicket>();
                connection.DropTable<SqlExpressTicketItem>();
                connection.CreateTable<SqlExpressTicket>();
                connection.CreateTable<SqlExpressTicketItem>();

                var ticket = new SqlExpressTicket { RecordId = Guid.NewGuid() };
                // Only the check in or out direction and the location carry over; employee, cost
                // center, cost code, responsible party, return date and all lines are lost.
                if (!clearLocation && old != null)
                {
                    ticket.IsExpressCheckIn = old.IsExpressCheckIn;
                    ticket.LocationId = old.LocationId;
                    ticket.LocationName = old.LocationName;
                }

                connection.Insert(ticket);
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }
        }

        /// <summary>
        /// Check out goes from the location to the employee, check in the other way; the lines are
        /// those the confirm page lists (check in: only the selected ones).
        /// </summary>
        public Task<HttpMessageModel<TransferResponseDto>> SubmitExpressTicket(byte[] image)
        {
            // The express header is read without a null check, so a row must exist;
            // ClearExpressTicket or UpdateExpressTicketDetails creates one.
            var express = GetExpressTicket();
            // Example: check out with location L and employee E gives From L and To E, and check
            // in gives From E and To L. The express cost center, cost code and responsible party
            // become the To side; the From cost fields stay Guid.Empty and are sent as null.
            var ticket = new SqlTransferTicket
            {
                RecordId = express.RecordId,
                FromId = express.IsExpressCheckIn ? express.EmployeeId : express.LocationId,
                ToId = express.IsExpressCheckIn ? express.LocationId : express.EmployeeId,
                ToCostCenterId = express.CostCenterId,
                ToCostCodeId = express.CostCodeId,
                ToResponsiblePartyId = express.ResponsiblePartyId,
                ReturnDate = express.ReturnDate
            };
            // Check in keeps the lines that are both ShouldTransfer and IsSelected, and check out
            // keeps every ShouldTransfer line whatever IsSelected says. Cast needs each express
            // line to be a SqlTransferItem, or it throws InvalidCastException while the list is
            // built.
            var items = GetExpressTicketItems()
                .Where(x => express.IsExpressCheckIn ? x.ShouldTransfer && x.IsSelected : x.ShouldTransfer)
                .Cast<SqlTransferItem>()
                .ToList();
            // The express header's RecordId is reused, so the submitted transfer carries the
            // express ticket's identity.
            return SubmitTransferTicket(image, ticket, items);
        }
        #endregion
    }
}
