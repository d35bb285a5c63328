using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GARMEVIO.Billing.Contracts;
using GARMEVIO.Billing.Contracts.DataSets;
using GARMEVIO.Billing.Contracts.Dtos;
using GARMEVIO.Billing.Contracts.Enums;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    /// <summary>
    /// Client-side proxy for the rate sheet service. Every method builds a name-to-value content
    /// map and sends it under the operation name, so the keys must keep matching the server's
    /// parameter names exactly.
    /// </summary>
    public class RateSheetServiceRemote : ApiClientBase, IRateSheetService
    {
        public RateSheetServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            // Set once here, and every request from this instance goes under this service name; it
            // must match the name the server exposes.
            ServiceName = "RateSheetService";
        }
        
        
        #region Methods
        
        #region GetRateSheetHeader
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public RateSheetHeaderDto GetRateSheetHeader(Principal p, Guid rateSheetId)
        {
            // A fresh content map per call, so arguments from one request never carry over into
            // the next.
            var _dic = GetContents();
            // The caller's identity travels under the key "p" like any other argument; renaming
            // this key breaks the server's lookup of the user.
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "rateSheetId", rateSheetId);
            // The operation name is passed as a literal string and is not checked at compile time,
            // so a typo here only fails at run time.
            return SendRequest<RateSheetHeaderDto>("GetRateSheetHeader", _dic);
        }
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public async Task<RateSheetHeaderDto> GetRateSheetHeaderAsync(Principal p, Guid rateSheetId)
        {
            // The async variant builds exactly the same content as the blocking one; keep the two
            // in step whenever an argument is added or renamed.
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "rateSheetId", rateSheetId);
            return await SendRequestAsync<RateSheetHeaderDto>("GetRateSheetHeader", _dic);
        }
        #endregion
        
        #region SaveRateSheetHeader
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public void SaveRateSheetHeader(Principal p, RateSheetHeaderDto header)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "header", header);
            // Nothing is returned; a failure on the server side surfaces only as the documented
            // ApiClientException.
            SendRequest("SaveRateSheetHeader", _dic);
        }
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public async Task SaveRateSheetHeaderAsync(Principal p, RateSheetHeaderDto header)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "header", header);
            await SendRequestAsync("SaveRateSheetHeader", _dic);
        }
        #endregion
        
        #region SaveRateSheetLines
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public void SaveRateSheetLines(Principal p, IEnumerable<RateSheetLineDto> lines)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            // The sequence is sent as given; an empty sequence is still sent, and what the server
            // does with it is up to the server.
            AppendContent(_dic, "lines", lines);
            SendRequest("SaveRateSheetLines", _dic);
        }
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public async Task SaveRateSheetLinesAsync(Principal p, IEnumerable<RateSheetLineDto> lines)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "lines", lines);
            await SendRequestAsync("SaveRateSheetLines", _dic);
        }
        #endregion
        
        #region SaveRateSheetViews
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public void SaveRateSheetViews(Principal p, IEnumerable<RateSheetViewDto> views)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "views", views);
            SendRequest("SaveRateSheetViews", _dic);
        }
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public async Task SaveRateSheetViewsAsync(Principal p, IEnumerable<RateSheetViewDto> views)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "views", views);
            await SendRequestAsync("SaveRateSheetViews", _dic);
        }
        #endregion
        
        #region SaveRateSheetLine
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public void SaveRateSheetLine(Principal p, RateSheetLineDto line)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "line", line);
            // Sends a single line under the key "line", while SaveRateSheetLines sends many under
            // "lines"; the two operations are distinct on the server.
            SendRequest("SaveRateSheetLine", _dic);
        }
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public async Task SaveRateSheetLineAsync(Principal p, RateSheetLineDto line)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "line", line);
            await SendRequestAsync("SaveRateSheetLine", _dic);
        }
        #endregion
        
        #region CopyRateSheet
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public void CopyRateSheet(Principal p, Guid existingRateSheetId, Guid newRateSheetId)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            // Both ids go by name, so swapping the existing and new ids at the call site is not
            // caught here; it would copy in the wrong direction.
            AppendContent(_dic, "existingRateSheetId", existingRateSheetId);
            AppendContent(_dic, "newRateSheetId", newRateSheetId);
            SendRequest("CopyRateSheet", _dic);
        }
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public async Task CopyRateSheetAsync(Principal p, Guid existingRateSheetId, Guid newRateSheetId)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "existingRateSheetId", existingRateSheetId);
            AppendContent(_dic, "newRateSheetId", newRateSheetId);
            await SendRequestAsync("CopyRateSheet", _dic);
        }
        #endregion
        
        #region GetRateSheetBrowserView
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public dsRateSheetBrowserView GetRateSheetBrowserView(Principal p)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            // The response is read into the typed dataset named in the type argument, so that type
            // must match what the server returns.
            return SendRequest<dsRateSheetBrowserView>("GetRateSheetBrowserView", _dic);
        }
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public async Task<dsRateSheetBrowserView> GetRateSheetBrowserViewAsync(Principal p)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            return await SendRequestAsync<dsRateSheetBrowserView>("GetRateSheetBrowserView", _dic);
        }
        #endregion
        
        #region GetRateSheetsDDL
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public System.Data.DataSet GetRateSheetsDDL(Principal p, RateSheetType type)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "type", type);
            // The result is read back as a plain DataSet through a separate send path, not through
            // the generic typed one.
            return SendRequestReturnDataSet("GetRateSheetsDDL", _dic);
        }
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public async Task<System.Data.DataSet> GetRateSheetsDDLAsync(Principal p, RateSheetType type)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "type", type);
            return await SendRequestReturnDataSetAsync("GetRateSheetsDDL", _dic);
        }
        #endregion
        
        #endregion

    }
}
