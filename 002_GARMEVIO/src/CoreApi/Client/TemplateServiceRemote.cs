/*
 * Implements ITemplateService by passing template reads, searches, deletes and writes to the
 * ApiClientBase send helpers. Header, lines, detail lines and report detail are each fetched by a
 * separate call keyed by a header id, so gathering every part of one template takes one call per
 * part. Writes come in two shapes. Save appends a TemplateDto through AppendContent, while Update
 * appends a whole DataSet through AppendDataSet. Deletes differ in what they return: a bool for a
 * header, an int for lines by header, and nothing for lines by id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using GARMEVIO.Pick.Contracts;
using GARMEVIO.Users.Client;
using GARMEVIO.Worker.Core.Helpers;

namespace GARMEVIO.CoreApi.Client
{
    /// <inheritdoc />
    /// <summary>
    /// Remote Client to the /GARMEVIO/Service CoreApi to Templates
    /// </summary>
    public class TemplateServiceRemote
        : ApiClientBase, ITemplateService
    {
        /// <inheritdoc />
        public TemplateServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) 
            : base(apiUrl, authToken) => ServiceName = nameof(TemplateService);


        /// <inheritdoc />
        /// <summary>
        /// Get report detail for a template header id
        /// </summary>
        /// <param name="p">login user</param>
        /// <param name="templateHeaderId">template header id</param>
        public List<TemplateDetailReportDto> GetReportDetail(Principal p, Guid templateHeaderId)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            // The header id is the only filter sent besides the principal. The reply is typed as
            // report-detail rows, not as template lines.
            this.AppendContent(content, nameof(templateHeaderId), templateHeaderId);

            var methodName = nameof(GetReportDetail);
            // An empty list and a null reply are not told apart here; whatever the helper yields
            // goes straight to the caller.
            return SendRequest<List<TemplateDetailReportDto>>(methodName, content);
        }

        /// <inheritdoc />
        /// <summary>
        /// Get report detail for a template header id
        /// </summary>
        /// <param name="p">login user</param>
        /// <param name="templateHeaderId">template header id</param>
        public async Task<List<TemplateDetailReportDto>> GetReportDetailAsync(Principal p, Guid templateHeaderId)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(templateHeaderId), templateHeaderId);

            var methodName = nameof(GetReportDetail);
            // Awaits the same operation, GetReportDetail, that the synchronous version names.
            return await SendRequestAsync<List<TemplateDetailReportDto>>(methodName, content);
        }


        /// <inheritdoc />
        /// <summary>
        /// Get Header 
        /// </summary>
        /// <param name="p">login user</param>
        /// <param name="headerId">header Id</param>
        public TemplateHeaderDto GetHeader(Principal p, Guid headerId)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            // GetHeader, GetLines and GetDetailLines all append the id under the key headerId, so
            // the same Guid can be passed to each to gather one template's parts.
            this.AppendContent(content, nameof(headerId), headerId);

            var methodName = nameof(GetHeader);
            // A single TemplateHeaderDto is expected back, unlike the list-returning methods
            // around it.
            return SendRequest<TemplateHeaderDto>(methodName, content);
        }

        /// <inheritdoc />
        /// <summary>
        /// Get Header 
        /// </summary>
        /// <param name="p">login user</param>
        /// <param name="headerId">header Id</param>
        public async Task<TemplateHeaderDto> GetHeaderAsync(Principal p, Guid headerId)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(headerId), headerId);

            var methodName = nameof(GetHeader);
            return await SendRequestAsync<TemplateHeaderDto>(methodName, content);
        }


        /// <inheritdoc />
        /// <summary>
        /// Get Lines 
        /// </summary>
        /// <param name="p">login user</param>
        /// <param name="headerId">header Id</param>
        public List<TemplateLineDto> GetLines(Principal p, Guid headerId)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(headerId), headerId);

            var methodName = nameof(GetLines);
            // Lines are fetched under their own operation name; detail lines need the separate
            // GetDetailLines call.
            return SendRequest<List<TemplateLineDto>>(methodName, content);
        }

        /// <inheritdoc />
        /// <summary>
        /// Get Lines 
        /// </summary>
        /// <param name="p">login user</param>
        /// <param name="headerId">header Id</param>
        public async Task<List<TemplateLineDto>> GetLinesAsync(Principal p, Guid headerId)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(headerId), headerId);

            var methodName = nameof(GetLines);
            return await SendRequestAsync<List<TemplateLineDto>>(methodName, content);
        }


        /// <inheritdoc />
        /// <summary>
        /// Get detail lines 
        /// </summary>
        /// <param name="p">login user</param>
        /// <param name="headerId">header Id</param>
        public List<TemplateLineDetailDto> GetDetailLines(Principal p, Guid headerId)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            // Same key and id as GetLines, but routed to the GetDetailLines operation and typed as
            // TemplateLineDetailDto.
            this.AppendContent(content, nameof(headerId), headerId);

            var methodName = nameof(GetDetailLines);
            return SendRequest<List<TemplateLineDetailDto>>(methodName, content);
        }

        /// <inheritdoc />
        /// <summary>
        /// Get detail lines 
        /// </summary>
        /// <param name="p">login user</param>
        /// <param name="headerId">header Id</param>
        public async Task<List<TemplateLineDetailDto>> GetDetailLinesAsync(Principal p, Guid headerId)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(headerId), headerId);

            var methodName = nameof(GetDetailLines);
            return await SendRequestAsync<List<TemplateLineDetailDto>>(methodName, content);
        }


        /// <inheritdoc />
        /// <summary>
        /// Get type 
        /// </summary>
        /// <param name="p">login user</param>
        /// <return>Template types</return>
        public List<TemplateTypeDto> GetTypes(Principal p)
        {
            // Types are read with only the principal, so the list does not depend on any template
            // id.
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);

            var methodName = nameof(GetTypes);
            return SendRequest<List<TemplateTypeDto>>(methodName, content);
        }

        /// <inheritdoc />
        /// <summary>
        /// Get type 
        /// </summary>
        /// <param name="p">login user</param>
        /// <return>Template types</return>
        public async Task<List<TemplateTypeDto>> GetTypesAsync(Principal p)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);

            var methodName = nameof(GetTypes);
            return await SendRequestAsync<List<TemplateTypeDto>>(methodName, content);
        }


        /// <inheritdoc />
        public bool DeleteHeader(Principal p, Guid headerId)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            // Sends only the header id, and this method does not call DeleteLines first.
            this.AppendContent(content, nameof(headerId), headerId);

            var methodName = nameof(DeleteHeader);
            // The helper's bool is returned as is.
            return SendRequest<bool>(methodName, content);
        }

        /// <inheritdoc />
        public async Task<bool> DeleteHeaderAsync(Principal p, Guid headerId)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(headerId), headerId);

            var methodName = nameof(DeleteHeader);
            return await SendRequestAsync<bool>(methodName, content);
        }


        /// <inheritdoc />
        /// <summary>
        /// Delete lines given header id
        /// </summary>
        /// <param name="p">user</param>
        /// <param name="headerId">header id</param>
        public int DeleteLines(Principal p, Guid headerId)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(headerId), headerId);

            var methodName = nameof(DeleteLines);
            // Unlike DeleteHeader, the reply here is typed as int, and the caller receives it
            // without any check.
            return SendRequest<int>(methodName, content);
        }

        /// <inheritdoc />
        /// <summary>
        /// Delete lines given header id
        /// </summary>
        /// <param name="p">user</param>
        /// <param name="headerId">header id</param>
        public async Task<int> DeleteLinesAsync(Principal p, Guid headerId)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(headerId), headerId);

            var methodName = nameof(DeleteLines);
            return await SendRequestAsync<int>(methodName, content);
        }


        /// <inheritdoc />
        /// <summary>
        /// Delete lines given line ids
        /// </summary>
        /// <param name="p">user</param>
        /// <param name="lineIds">line ids</param>
        public void DeleteLinesById(Principal p, List<Guid> lineIds)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            // Takes a list of line ids instead of a header id and appends the whole list as a
            // single value. Unlike DeleteLines, it returns nothing.
            this.AppendContent(content, nameof(lineIds), lineIds);

            var methodName = nameof(DeleteLinesById);
            // The untyped SendRequest is used because no result is returned.
            SendRequest(methodName, content);
        }

        /// <inheritdoc />
        /// <summary>
        /// Delete lines given line ids
        /// </summary>
        /// <param name="p">user</param>
        /// <param name="lineIds">line ids</param>
        public async Task DeleteLinesByIdAsync(Principal p, List<Guid> lineIds)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(lineIds), lineIds);

            var methodName = nameof(DeleteLinesById);
            await SendRequestAsync(methodName, content);
        }


        /// <inheritdoc />
        /// <summary>
        /// Find templates 
        /// </summary>
        /// <param name="p">login user</param>
        /// <param name="templateTypeId">template type id (optional)</param>
        /// <param name="categoryId">category id (optional)</param>
        /// <return>Template</return>
        public List<TemplateHeaderDto> Find(Principal p, Guid? templateTypeId, Guid? categoryId)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            // Both filters are nullable Guids and are appended even when null, so a caller can
            // pass neither, one or both. How a null filter is treated is left to the helper and
            // the operation it calls.
            this.AppendContent(content, nameof(templateTypeId), templateTypeId);
            this.AppendContent(content, nameof(categoryId), categoryId);

            var methodName = nameof(Find);
            // Find returns headers only; the lines of a found template need a GetLines call with
            // its id.
            return SendRequest<List<TemplateHeaderDto>>(methodName, content);
        }

        /// <inheritdoc />
        /// <summary>
        /// Find templates 
        /// </summary>
        /// <param name="p">login user</param>
        /// <param name="templateTypeId">template type id (optional)</param>
        /// <param name="categoryId">category id (optional)</param>
        /// <return>Template</return>
        public async Task<List<TemplateHeaderDto>> FindAsync(Principal p, Guid? templateTypeId, Guid? categoryId)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(templateTypeId), templateTypeId);
            this.AppendContent(content, nameof(categoryId), categoryId);

            var methodName = nameof(Find);
            return await SendRequestAsync<List<TemplateHeaderDto>>(methodName, content);
        }


        /// <inheritdoc />
        public void Update(Principal p, DataSet ds)
        {
            // Update takes a DataSet rather than a DTO, which makes it the only method here that
            // needs a different append helper.
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            // The DataSet goes through AppendDataSet, while the principal before it still goes
            // through AppendContent.
            this.AppendDataSet(content, nameof(ds), ds);

            var methodName = nameof(Update);
            // The operation string is Update, the same as in TasksStatusesServiceRemote, but the
            // ServiceName set in each constructor differs.
            SendRequest(methodName, content);
        }

        /// <inheritdoc />
        public async Task UpdateAsync(Principal p, DataSet ds)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendDataSet(content, nameof(ds), ds);

            var methodName = nameof(Update);
            await SendRequestAsync(methodName, content);
        }


        /// <inheritdoc />
        public void Save(Principal p, TemplateDto template)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            // Save appends the full TemplateDto under the key template. It is the DTO-based write,
            // while Update above carries a DataSet.
            this.AppendContent(content, nameof(template), template);

            var methodName = nameof(Save);
            SendRequest(methodName, content);
        }

        /// <inheritdoc />
        public async Task SaveAsync(Principal p, TemplateDto template)
        {
            var content = GetContents();
            this.AppendContent(content, nameof(p), p);
            this.AppendContent(content, nameof(template), template);

            var methodName = nameof(Save);
            // Awaits the untyped send with the operation name Save, matching the synchronous Save.
            await SendRequestAsync(methodName, content);
        }
    }
}
