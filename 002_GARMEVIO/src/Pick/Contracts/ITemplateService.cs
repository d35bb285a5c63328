/*
 * Defines template operations for a principal. It reads a template's header, lines, detail lines
 * and report detail, lists the template types, and finds headers by type and category. It deletes
 * a header, all lines of a header, or chosen lines by id, and saves either a whole TemplateDto or
 * DataSet edits through Update. Every call has a Task-returning twin.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Pick.Contracts
{
    public interface ITemplateService
    {
        List<TemplateDetailReportDto> GetReportDetail(Principal p, Guid templateHeaderId);
        Task<List<TemplateDetailReportDto>> GetReportDetailAsync(Principal p, Guid templateHeaderId);

        TemplateHeaderDto GetHeader(Principal p, Guid headerId);
        Task<TemplateHeaderDto> GetHeaderAsync(Principal p, Guid headerId);

        List<TemplateLineDto> GetLines(Principal p, Guid headerId);
        Task<List<TemplateLineDto>> GetLinesAsync(Principal p, Guid headerId);

        List<TemplateLineDetailDto> GetDetailLines(Principal p, Guid headerId);
        Task<List<TemplateLineDetailDto>> GetDetailLinesAsync(Principal p, Guid headerId);

        List<TemplateTypeDto> GetTypes(Principal p);
        Task<List<TemplateTypeDto>> GetTypesAsync(Principal p);

        /// <summary>
        /// The three deletes report back differently: DeleteHeader returns a bool, DeleteLines an
        /// int, and DeleteLinesById nothing.
        /// </summary>
        bool DeleteHeader(Principal p, Guid headerId);
        Task<bool> DeleteHeaderAsync(Principal p, Guid headerId);

        int DeleteLines(Principal p, Guid headerId);
        Task<int> DeleteLinesAsync(Principal p, Guid headerId);

        void DeleteLinesById(Principal p, List<Guid> lineIds);
        Task DeleteLinesByIdAsync(Principal p, List<Guid> lineIds);

        /// <summary>
        /// Both filters are nullable Guids, so Find can be called with either, both or neither.
        /// </summary>
        List<TemplateHeaderDto> Find(Principal p, Guid? templateTypeId, Guid? categoryId);
        Task<List<TemplateHeaderDto>> FindAsync(Principal p, Guid? templateTypeId, Guid? categoryId);
        void Update(Principal p, DataSet ds);
        Task UpdateAsync(Principal p, DataSet ds);

        void Save(Principal p, TemplateDto template);
        Task SaveAsync(Principal p, TemplateDto template);

    }
}
