/*
 * Talks to the server's attachments endpoints through the GetHttp and PostHttp helpers from
 * BaseService. It lists a record's attachments, fetches a link for a single attachment, and
 * uploads a new attachment as a multipart form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.DataModels.View;
using GARMEVIO.Mobile.Shared;
using Xamarin.Essentials;

namespace GARMEVIO.Mobile.Core.Services
{
    public class AttachmentsService : BaseService
    {
        public async Task<List<AttachmentModel>> GetAttachments(Guid recordId)
        {
            var url = $"attachments/{recordId}";
            var result = await GetHttp<List<AttachmentModel>>(url);
            // A failed call or a missing response gives an empty list instead of null.
            return result?.Response != null ? result.Response : new List<AttachmentModel>();
        }

        public async Task<string> GetLink(Guid attachmentId)
        {
            var url = $"attachments/{attachmentId}/link";
            var result = await GetHttp<string>(url);
            // Null when the call returned no result or no response.
            return result?.Response;
        }

        public async Task<AttachmentModel> SaveAttachment(Guid recordId, string summary, MemoryStream attachment)
        {
            var content = new MultipartFormDataContent();

            // The metadata travels as a JSON part named model, next to the binary part named file.
            var json = JsonConvert.SerializeObject(new
            {
                RecordId = recordId,
                Summary = summary
            });
            var stringContent = new StringContent(json, Encoding.UTF8, "application/json");
            stringContent.Headers.Add("Content-Disposition", "form-data; name=\"model\"");
            content.Add(stringContent, "model");

            var fileContent = new StreamContent(attachment);
            fileContent.Headers.Add("Content-Type", "application/octet-stream");
            // Every upload is labelled attachment.jpg with a generic binary content type, whatever
            // the stream actually holds.
            fileContent.Headers.Add("Content-Disposition", "form-data; name=\"file\"; filename=\"attachment.jpg\"");
            content.Add(fileContent, "file", "attachment.jpg");

            var result = await PostHttp<AttachmentModel>("attachments", null, content);
            // Returns null when the post did not succeed.
            return result.IsSuccess ? result.Response : null;
        }
    }
}
