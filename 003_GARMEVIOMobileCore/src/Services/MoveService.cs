/*
 * Builds a move ticket and its item lines in the local database while the user prepares a move,
 * then sends both to the server. Item lines are added, re-counted or removed as tools are scanned.
 * Ticket details such as from, to, cost codes, cost centers and notes are written onto the stored
 * ticket. SubmitTicket reads the ticket and lines back into one request. ClearMoveTicket rebuilds
 * both tables and seeds a fresh ticket, resetting the move. Several methods log exceptions through
 * the log service rather than throwing them.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Shared.Dto;
using GARMEVIO.Mobile.Shared.Model;

namespace GARMEVIO.Mobile.Core.Services
{
    public class MoveService : BaseService
    {
        public List<SqlMoveItem> GetMoveItems ()
        {
            return _dataRepository.GetMoveItems();
        }

        public SqlMoveTicket GetMoveTicket()
        {
            return _dataRepository.GetMoveTicket();
        }

        public SqlMoveItem CreateMoveItem (SqlMoveTicket ticket, ToolModel tool, int quantity = 1, string meterLevel = null)
        {
            try
            {
                var connection = _dataRepository.SqlConnection();

                // An item with an inventory key hash is merged into an existing line with the same
                // hash. An item without a hash always gets a new line.
                var sqltool = string.IsNullOrEmpty(tool.InvKeyHash) ? null : connection.Table<SqlMoveItem>().Where(x => x.Hash == tool.InvKeyHash).FirstOrDefault();
                if (sqltool != null)
                {
                    // Merging adds to the stored count: a line holding 3 that is scanned again
                    // with quantity 2 is set to 5. UpdateItemQuantity keeps unique items at 1.
                    UpdateItemQuantity(sqltool.ToolId, sqltool.Quantity + quantity);
                    return sqltool;
                }

                // A unique item is stored with quantity 1 whatever quantity the caller passes.
                var result = new SqlMoveItem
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
                // On any failure the error is logged and the method returns null, so callers must
                // handle a missing line.
                _logService.LogError(ex);
            }
            return null;
        }

        public void DeleteMoveItem(Guid id)
        {
            try
            {
                var connection = _dataRepository.SqlConnection();
                // Lines are matched by tool id. When none matches, nothing is deleted and no error
                // is raised.
                var tool = connection.Table<SqlMoveItem>().Where(x => x.ToolId == id).FirstOrDefault();
                if (tool != null)
                {
                    connection.Delete(tool);
                }
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }
        }

        public void ClearMoveTicket()
        {
            try
            {
                var connection = _dataRepository.SqlConnection();
                
                // Dropping and recreating both tables empties every line and ticket in one step.
                // Inserting a ticket with a new RecordId then leaves one fresh ticket, whose
                // RecordId SubmitTicket sends as the move's record id.
                connection.DropTable<SqlMoveTicket>();
                connection.DropTable<SqlMoveItem>();

                connection.CreateTable<SqlMoveTicket>();
                connection.CreateTable<SqlMoveItem>();

                var ticket = new SqlMoveTicket();
                ticket.RecordId = Guid.NewGuid();

                connection.Insert(ticket);
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }
        }

        public void UpdateItemQuantity (Guid id, int quantity)
        {
            try
            {
                var connection = _dataRepository.SqlConnection();
                var result = connection.Table<SqlMoveItem>().Where(x => x.ToolId == id).FirstOrDefault();
                if (result != null)
                    result.Quantity = result.Type == ItemType.UniqueItem ? 1 : quantity;
                connection.Update(result);
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }
        }

        public async Task<HttpMessageModel<MoveResponseDto>> SubmitTicket()
        {
            var lines = GetMoveItems();
            var ticket = _dataRepository.GetMoveTicket();

            var data = new MoveRequestDto
            {
                RecordId = ticket.RecordId,
                ToId = ticket.ToId,
                FromId = ticket.FromId,
                Lines = new List<MoveRequestLineDto>()
            };

            // Cost center and cost code ids are sent only when set. Guid.Empty, which UpdateFrom
            // and UpdateDetails write for a cleared value, leaves the request field unset.
            if (ticket.ToCostCenterId != Guid.Empty)
                data.ToCostCenterId = ticket.ToCostCenterId;

            if (ticket.ToCostCodeId != Guid.Empty)
                data.ToCostCodeId = ticket.ToCostCodeId;

            if(ticket.FromCostCodeId != Guid.Empty)
                data.FromCostCodeId = ticket.FromCostCodeId;

            if (ticket.FromCostCenterId != Guid.Empty)
                data.FromCostCenterId = ticket.FromCostCenterId;

            data.Notes = ticket.Notes;

            foreach (var line in lines)
            {           
                var newLine = new MoveRequestLineDto
                {
                    ItemId = string.IsNullOrEmpty(line.Hash) ? (Guid?)line.ToolId : null,
                    Quantity = line.Quantity,
                    Meter = line.MeterLevel,
                    InvKeyHash = string.IsNullOrEmpty(line.Hash) ? null : line.Hash
                    
                };

                data.Lines.Add(newLine);
            }

            return await PostHttp<MoveResponseDto>("Move", null, data);
        }

        /// <summary>
        /// Only update the From location.  Useful when ScanItem page, where the user already has a move ticket in progress,
        /// and they have scanned an item but want to override one or more 'From' in the move ticket entry.
        /// </summary>
        public void UpdateMoveFrom (UpdateSelectedItem fromEntity, UpdateSelectedItem fromCostCode, UpdateSelectedItem fromCostCenter)
        {
            // Unlike UpdateDetails, this method has no try/catch, so database errors reach the
            // caller.
            var ticket = _dataRepository.GetMoveTicket();
            UpdateFrom(ticket, fromEntity, fromCostCode, fromCostCenter);
            var connection = _dataRepository.SqlConnection();
            connection.Update(ticket);
        }

        /// <summary>
        /// Forces the existance of a 'from' (if barcode selected an item via a kanban barcode)
        /// </summary>
        public void UpdateMoveHasExplicitFrom(bool hasExplicitFrom)
        {
            var ticket = _dataRepository.GetMoveTicket();
            ticket.HasExplicitFrom = hasExplicitFrom;
            var connection = _dataRepository.SqlConnection();
            connection.Update(ticket);
        }

        public void UpdateDetails(UpdateSelectedItem selectedFrom, UpdateSelectedItem selectedTo, UpdateSelectedItem fromCostCode, UpdateSelectedItem fromCostCenter, UpdateSelectedItem toCostCode, UpdateSelectedItem toCostCenter, string notes, EntityType? selectedToType, bool hasExplicitFrom)
        {
            try
            {
                var connection = _dataRepository.SqlConnection();
                var ticket = _dataRepository.GetMoveTicket();

                UpdateFrom(ticket, selectedFrom, fromCostCode, fromCostCenter);

                // The destination is overwritten only when a non-empty selection is given. Passing
                // null keeps the current To entity and its type.
                if (selectedTo != null && !selectedTo.IsEmpty)
                {
                    ticket.ToId = selectedTo.Id;
                    ticket.ToName = selectedTo.Name;
                    ticket.ToType = selectedToType;
                }

                // The destination cost center and cost code are cleared when not supplied. For
                // example, passing null for toCostCode sets ToCostCodeId to Guid.Empty and its
                // name to null.
                if (toCostCenter != null && !toCostCenter.IsEmpty)
                {
                    ticket.ToCostCenterId = toCostCenter.Id;
                    ticket.ToCostCenterName = toCostCenter.Name;
                }
                else
                {
                    ticket.ToCostCenterId = System.Guid.Empty;
                    ticket.ToCostCenterName = null;
                }

                if (toCostCode != null && !toCostCode.IsEmpty)
                {
                    ticket.ToCostCodeId = toCostCode.Id;
                    ticket.ToCostCodeName = toCostCode.Name;
                }
                else
                {
                    ticket.ToCostCodeId = System.Guid.Empty;
                    ticket.ToCostCodeName = null;
                }

                ticket.HasExplicitFrom = hasExplicitFrom;
                ticket.Notes = notes;

                connection.Update(ticket);
            }
            catch (Exception ex)
            {
                _logService.LogError(ex);
            }
        }

        /// <summary>
        /// Applies the same rules to the From side. The From entity is kept when no selection is
        /// given, but the From cost center and cost code are reset to Guid.Empty and null whenever
        /// their selection is null or empty. So UpdateMoveFrom called with only a new entity also
        /// clears both From cost fields.
        /// </summary>
        private void UpdateFrom( 
            SqlMoveTicket ticket, UpdateSelectedItem fromEntity, 
            UpdateSelectedItem fromCostCode, 
            UpdateSelectedItem fromCostCenter)
        {
            if (fromEntity != null && !fromEntity.IsEmpty)
            {
                ticket.FromId = fromEntity.Id;
                ticket.FromName = fromEntity.Name;
            }

            if (fromCostCenter != null && !fromCostCenter.IsEmpty)
            {
                ticket.FromCostCenterId = fromCostCenter.Id;
                ticket.FromCostCenterName = fromCostCenter.Name;
            }
            else
            {
                ticket.FromCostCenterId = System.Guid.Empty;
                ticket.FromCostCenterName = null;
            }

            if (fromCostCode != null && !fromCostCode.IsEmpty)
            {
                ticket.FromCostCodeId = fromCostCode.Id;
                ticket.FromCostCodeName = fromCostCode.Name;
            }
            else
            {
                ticket.FromCostCodeId = System.Guid.Empty;
                ticket.FromCostCodeName = null;
            }
        }
    }
}
