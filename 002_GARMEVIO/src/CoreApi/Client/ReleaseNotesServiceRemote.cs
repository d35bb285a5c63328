/*
 * Fetches release notes from the remote "ReleaseNotesService", either as a list or as one note by
 * id. Each call has a blocking and an awaitable form, and both forms build the same base-class
 * content dictionary and use the same operation name.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GARMEVIO.Erp.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class ReleaseNotesServiceRemote : ApiClientBase, IReleaseNotesService
    {
        public ReleaseNotesServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            ServiceName = "ReleaseNotesService";
        }
        
        
        #region Methods
        
        #region GetAllReleaseNotes
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public List<ReleaseNotesDto> GetAllReleaseNotes(Principal p, int? top)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            // top is nullable and appended unchanged, so null is sent as null; the client sets no
            // bound or default on how many notes are asked for.
            AppendContent(_dic, "top", top);
            return SendRequest<List<ReleaseNotesDto>>("GetAllReleaseNotes", _dic);
        }
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public async Task<List<ReleaseNotesDto>> GetAllReleaseNotesAsync(Principal p, int? top)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "top", top);
            return await SendRequestAsync<List<ReleaseNotesDto>>("GetAllReleaseNotes", _dic);
        }
        #endregion
        
        #region GetReleaseNote
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public ReleaseNotesDto GetReleaseNote(Principal p, Guid id)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "id", id);
            // A single note is asked for by its Guid id, and the generic argument makes
            // SendRequest return it as one ReleaseNotesDto rather than a list.
            return SendRequest<ReleaseNotesDto>("GetReleaseNote", _dic);
        }
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public async Task<ReleaseNotesDto> GetReleaseNoteAsync(Principal p, Guid id)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "id", id);
            // The awaitable form sends the same "GetReleaseNote" name with the same "p" and "id"
            // keys.
            return await SendRequestAsync<ReleaseNotesDto>("GetReleaseNote", _dic);
        }
        #endregion
        
        #endregion

    }
}
