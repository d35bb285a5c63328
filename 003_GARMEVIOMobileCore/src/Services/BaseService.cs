/*
 * Wraps HttpClient calls for the app's API services so that derived services get back an
 * HttpMessageModel instead of handling exceptions themselves; the model carries a success flag, a
 * message and the JSON-deserialized payload. Each request method first checks connectivity through
 * IDeviceDataService and turns the network activity indicator on around the call. Failures are
 * reported through the OnApiErrorMessage event after a one-second delay. HttpRequest targets the
 * single AppInfo.Api.BaseUrl and falls back to the stored session token, while
 * HttpAuthenticationRequest and HttpNonAuthenticatedRequest walk AppInfo.Api.ApiUrls in order
 * until one answers. The static Create*Params helpers build the NameValueCollection query
 * parameters that these methods append to the path.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Shared.Dto;
using Xamarin.Essentials;
using Xamarin.Forms;
using XLabs.Ioc;
using GARMEVIO.Mobile.Shared.Extensions;

namespace GARMEVIO.Mobile.Core.Services
{
    /// <summary>
    /// Derived services call the PutHttp, PostHttp, GetHttp and DeleteHttp wrappers rather than
    /// building clients. Handlers attach to OnApiErrorMessage on a service instance, so they only
    /// hear that instance's failures.
    /// </summary>
    public class BaseService
    {
        #region Constructors

        /// <summary>
        /// Both dependencies are resolved once in the constructor and shared by every request
        /// method; they are internal so derived services in this assembly can use them as well.
        /// </summary>
        internal readonly ILogService _logService;
        internal readonly IDataRepository _dataRepository;

        public BaseService()
        {
            // Resolver.Resolve needs the XLabs container to be configured before any service is
            // constructed. The repository supplies the stored settings and session token that are
            // read on each request.
            _dataRepository = Resolver.Resolve<IDataRepository>();
            _logService = Resolver.Resolve<ILogService>();
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised from a Task.Run delegate, so handlers run on a thread-pool thread rather than the
        /// UI thread and must marshal back themselves before touching the UI.
        /// </summary>
        public event EventHandler<HttpErrorModel> OnApiErrorMessage;

        /// <summary>
        /// Routes a missing connection through the same event as API errors, with only Message set
        /// and no status code.
        /// </summary>
        protected void FireOnConnectionNotFound()
        {
            FireOnApiErrorMessage(new HttpErrorModel()
            {
                Message = "No Internet connection detected."
            });
        }

        private void FireOnApiErrorMessage(HttpErrorModel errorModel)
        {
            // This Fires the OnApiErrorMessage event and allows the launcher to subscribe to it
            Task.Run(async delegate
            {
                // The task is not awaited, so the caller has usually returned its result before
                // the event fires one second later. An exception thrown by a handler is not seen
                // by the request method's caller.
                await Task.Delay(1000);
                OnApiErrorMessage?.Invoke(this, errorModel);
            });
        }

        #endregion

        #region Http Requests

        /// <summary>
        /// Builds an HttpClient that carries the same Authorization header as API calls and
        /// publishes it through MessagingCenter under the "SetupCachedImageService" message, with
        /// this service as the sender.
        /// </summary>
        public void SetupCachedImageService(string accessToken = null)
        {
            // This read sits outside the try, but GetSettings already catches database errors and
            // falls back to default settings.
            var settings = _dataRepository.GetSettings();

            try
            {
                var client = new HttpClient();
                // An explicit token wins. The stored session token is used only when none is
                // passed, and with neither the client carries no Authorization header.
                if (accessToken == null && settings.HasSessionToken)
                {
                    accessToken = settings.SessionToken;
                }

                if (accessToken != null)
                {
                    // TryAddWithoutValidation sends the token string exactly as stored; no scheme
                    // prefix is added here.
                    client.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", accessToken);
                }

                // The client is not disposed here, because it is handed on to whoever subscribes
                // to this message.
                MessagingCenter.Send(this, "SetupCachedImageService", client);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Sends one request to AppInfo.Api.BaseUrl and returns a model that is filled only with a
        /// deserialized payload or an error message, so callers check IsSuccess rather than
        /// catching exceptions. Only Get, Post, Put and Delete are matched; any other method sends
        /// nothing and returns the model without a response.
        /// </summary>
        public async Task<HttpMessageModel<T>> HttpRequest<T>(HttpMethod method, string path, NameValueCollection parameters = null, Object body = null, string accessToken = null)
        {
            var response = new HttpMessageModel<T>();
            HttpResponseMessage httpResponse = null;

            var deviceDataService = Resolver.Resolve<IDeviceDataService>();
            // With no connection the request is not attempted: the event is raised and the fresh
            // model is returned, and the activity indicator is never switched on.
            if (!deviceDataService.HasInternet())
            {
                FireOnConnectionNotFound();
                return response;
            }

            deviceDataService.ShowNetworkActivity(true);

            var settings = _dataRepository.GetSettings();

            try
            {
                using (var client = new HttpClient())
                {
                    // Relative paths resolve by standard URI rules. A base ending in /api/ with
                    // path items gives /api/items, while a base without the trailing slash would
                    // drop its last segment.
                    client.BaseAddress = new Uri(AppInfo.Api.BaseUrl);

                    // Token rule: a passed token is used and also copied into
                    // settings.SessionToken on the settings object read above. With no token
                    // passed, the stored session token is used if the settings report one.
                    if (accessToken == null)
                    {
                        if (settings.HasSessionToken)
                        {
                            accessToken = settings.SessionToken;
                        }
                    }
                    else
                    {
                        settings.SessionToken = accessToken;
                    }

                    if (accessToken != null)
                    {
                        client.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", accessToken);
                    }

                    // UriHelper.ToQueryString turns the parameters into a query string, which is
                    // appended to the relative path before the request is sent.
                    if (parameters != null)
                    {
                        path += GARMEVIO.Mobile.Shared.Extensions.UriHelper.ToQueryString(parameters);
                    }

                    // Each verb has its own if and at most one of them matches, so httpResponse is
                    // assigned at most once. GET is sent before any body is prepared because it
                    // never carries one.
                    if (method == HttpMethod.Get)
                    {
                        httpResponse = await client.GetAsync(path);
                    }

                    HttpContent bodyContent = null;

                    // Body rule shared with the other request methods: an HttpContent is sent as
                    // given, any other non-null object is serialized to UTF-8 JSON, and a null
                    // body is sent as no content.
                    if (method == HttpMethod.Post || method == HttpMethod.Put)
                    {
                        bodyContent = body as HttpContent;

                        if (bodyContent == null && body != null)
                        {
                            var jsonBody = JsonConvert.SerializeObject(body);
                            bodyContent = new StringContent(jsonBody, Encoding.UTF8, "application/json");
                        }
                    }

                    if (method == HttpMethod.Delete)
                    {
                        httpResponse = await client.DeleteAsync(path);
                    }

                    if (method == HttpMethod.Post)
                    {
                        httpResponse = await client.PostAsync(path, bodyContent);
                    }

                    if (method == HttpMethod.Put)
                    {
                        httpResponse = await client.PutAsync(path, bodyContent);
                    }

                    // httpResponse stays null when the method matched none of the four verbs, and
                    // the model then goes back unfilled.
                    if (httpResponse != null)
                    {
                        // The body is read before the status check because both branches parse it.
                        var results = await httpResponse.Content.ReadAsStringAsync();
                        if (!httpResponse.IsSuccessStatusCode)
                        {
                            // Error bodies are parsed as HttpErrorModel JSON. A non-JSON body
                            // throws here and lands in the general catch, which uses the exception
                            // text instead. If parsing yields null, Message stays unset and no
                            // event fires.
                            var errorModel = JsonConvert.DeserializeObject<HttpErrorModel>(results);
                            if (errorModel != null)
                            {
                                // The status code comes from the HTTP response, replacing any
                                // value parsed from the body.
                                errorModel.StatusCode = (int)httpResponse.StatusCode;
                                response.Message = errorModel.GetMessageOrDefault();
                                // Only non-success HTTP responses raise OnApiErrorMessage here.
                                // The exceptions caught below set Message without raising it.
                                FireOnApiErrorMessage(errorModel);
                            }
                        }
                        else
                        {
                            response.IsSuccess = true;
                            response.Response = JsonConvert.DeserializeObject<T>(results);
                        }
                    }
                }
            }
            catch (WebException)
            {
                // A WebException is mapped to a fixed unavailable-API message and is not logged.
                // Any other exception is logged, and its text becomes the message.
                response.Message = AppInfo.Material.Messages.UnavailableApi;
            }
            catch (Exception ex)
            {
                response.Message = ex.Message;
                _logService.LogError(ex);
            }
            finally
            {
                // The client is disposed by its using block. The response is disposed here so that
                // it is released even when reading or parsing threw.
                httpResponse?.Dispose();
            }

            // Reached on every path after the connectivity check, because both catches swallow
            // their exception.
            deviceDataService.ShowNetworkActivity(false);
            return response;
        }

        /// <summary>
        /// Login-style call that tries each URL in AppInfo.Api.ApiUrls in order and returns the
        /// first successful result, stamping the answering URL onto it through IHasApiUrl. Every
        /// attempt is sent as a POST, whatever method is passed, with accessToken in a "sessions"
        /// header. The stored session token is not read.
        /// </summary>
        public async Task<HttpMessageModel<T>> HttpAuthenticationRequest<T>(HttpMethod method, string path, NameValueCollection parameters = null, Object body = null, string accessToken = null) where T : IHasApiUrl
        {
            // userFound decides whether an error is reported after the loop. errModel holds the
            // most recent failure seen across URLs.
            var userFound = false;
            HttpErrorModel errModel = null;

            var response = new HttpMessageModel<T>();

            var deviceDataService = Resolver.Resolve<IDeviceDataService>();
            if (!deviceDataService.HasInternet())
            {
                FireOnConnectionNotFound();
                return response;
            }

            deviceDataService.ShowNetworkActivity(true);

            var settings = _dataRepository.GetSettings();

            // Example: with ApiUrls [A, B], A answers 404 with a body whose Found is false, so B
            // is tried. B answers 200, and the user is returned with ApiUrl set to B. Had A's body
            // had Found true, the loop would stop at A and report A's error.
            foreach (var url in AppInfo.Api.ApiUrls)
            {
                try
                {
                    using (var client = new HttpClient())
                    {
                        // Each URL gets its own client, disposed when its attempt ends.
                        client.BaseAddress = new Uri(url);

                        client.DefaultRequestHeaders.TryAddWithoutValidation("sessions", accessToken);

                        // A fresh copy for each URL keeps the query string from being appended a
                        // second time on the next attempt.
                        var requestPath = path;
                        if (parameters != null)
                        {
                            requestPath += GARMEVIO.Mobile.Shared.Extensions.UriHelper.ToQueryString(parameters);
                        }

                        HttpContent bodyContent = null;
                        // The body is rebuilt for every URL using the same rule as HttpRequest: an
                        // HttpContent is sent as is, and other objects are serialized to UTF-8
                        // JSON.
                        bodyContent = body as HttpContent;

                        if (bodyContent == null && body != null)
                        {
                            var jsonBody = JsonConvert.SerializeObject(body);
                            bodyContent = new StringContent(jsonBody, Encoding.UTF8, "application/json");
                        }

                        // Attempts run one after another, not in parallel, so a slow or
                        // unreachable URL delays the ones after it.
                        using (var httpResponse = await client.PostAsync(requestPath, bodyContent))
                        {
                            if (httpResponse != null)
                            {
                                var results = await httpResponse.Content.ReadAsStringAsync();
                                if (!httpResponse.IsSuccessStatusCode)
                                {
                                    // Found true stops the search at this server; otherwise the
                                    // loop moves on to the next URL, and this error stays recorded
                                    // in case no later server succeeds.
                                    errModel = JsonConvert.DeserializeObject<HttpErrorModel>(results);
                                    errModel.StatusCode = (int)httpResponse.StatusCode;
                                    if (errModel.Found)
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    var founduser = JsonConvert.DeserializeObject<T>(results);
                                    // Records on the result the URL that answered successfully.
                                    founduser.ApiUrl = url;
                                    response.Response = founduser;
                                    response.Message = null;
                                    response.IsSuccess = true;
                                    userFound = true;
                                    break;
                                }
                            }
                        }
                    }

                }
                catch (WebException)
                {
                    // A connection failure at one URL is recorded with the fixed unavailable-API
                    // message, and the loop continues with the next URL.
                    errModel = new HttpErrorModel()
                    {
                        Message = AppInfo.Material.Messages.UnavailableApi
                    };
                }
                catch (Exception ex)
                {
                    errModel = new HttpErrorModel()
                    {
                        Message = ex.Message
                    };
                    // Only the general exception case is logged.
                    _logService.LogError(ex);
                }
            }

            if (!userFound)
            {
                response.IsSuccess = false;
                // The last recorded failure supplies both the returned message and the model that
                // is raised through OnApiErrorMessage.
                response.Message = errModel.GetMessageOrDefault();

                FireOnApiErrorMessage(errModel);
            }

            deviceDataService.ShowNetworkActivity(false);
            return response;
        }

        /// <summary>
        /// Unauthenticated variant of HttpRequest: no token header is sent, and each URL in
        /// AppInfo.Api.ApiUrls is tried in order until one returns a success status. Failures don't
        /// raise OnApiErrorMessage; Message holds the last failure, which may be an error body's
        /// message, the unavailable-API text or an exception's text.
        /// </summary>
        protected async Task<HttpMessageModel<T>> HttpNonAuthenticatedRequest<T>(HttpMethod method, string path, NameValueCollection parameters = null, Object body = null)
        {
            var response = new HttpMessageModel<T>();
            HttpResponseMessage httpResponse = null;
            var deviceDataService = Resolver.Resolve<IDeviceDataService>();

            if (!deviceDataService.HasInternet())
            {
                FireOnConnectionNotFound();
                return response;
            }

            deviceDataService.ShowNetworkActivity(true);

            // Only a success breaks the loop, so an error status from one server still lets the
            // next be tried. With ApiUrls [A, B], where A returns 500 and B returns 200, the
            // result is B's payload with an empty Message.
            foreach (var url in AppInfo.Api.ApiUrls)
            {
                try
                {
                    using (var client = new HttpClient())
                    {
                        client.BaseAddress = new Uri(url);

                        var requestPath = path;
                        if (parameters != null)
                        {
                            requestPath += GARMEVIO.Mobile.Shared.Extensions.UriHelper.ToQueryString(parameters);
                        }

                        if (method == HttpMethod.Get)
                        {
                            httpResponse = await client.GetAsync(requestPath);
                        }

                        HttpContent bodyContent = null;

                        if (method == HttpMethod.Post || method == HttpMethod.Put)
                        {
                            bodyContent = body as HttpContent;

                            if (bodyContent == null && body != null)
                            {
                                var jsonBody = JsonConvert.SerializeObject(body);
                                bodyContent = new StringContent(jsonBody, Encoding.UTF8, "application/json");
                            }
                        }

                        if (method == HttpMethod.Delete)
                        {
                            httpResponse = await client.DeleteAsync(requestPath);
                        }

                        if (method == HttpMethod.Post)
                        {
                            httpResponse = await client.PostAsync(requestPath, bodyContent);
                        }

                        if (method == HttpMethod.Put)
                        {
                            httpResponse = await client.PutAsync(requestPath, bodyContent);
                        }

                        if (httpResponse != null)
                        {
                            var results = await httpResponse.Content.ReadAsStringAsync();
                            // A failed status records its message and falls through to the next
                            // URL. If the body isn't valid error JSON, the exception catch records
                            // the exception text instead.
                            if (!httpResponse.IsSuccessStatusCode)
                            {
                                var errorModel = JsonConvert.DeserializeObject<HttpErrorModel>(results);
                                errorModel.StatusCode = (int)httpResponse.StatusCode;
                                response.Message = errorModel.GetMessageOrDefault();
                            }
                            else
                            {
                                // Message is reset to empty so that a failure text left by an
                                // earlier URL does not stay on a successful result.
                                response.Message = string.Empty;
                                response.IsSuccess = true;
                                response.Response = JsonConvert.DeserializeObject<T>(results);

                                break;
                            }
                        }

                        bodyContent = null;
                    }
                }
                catch (WebException)
                {
                    response.Message = AppInfo.Material.Messages.UnavailableApi;
                }
                catch (Exception ex)
                {
                    response.Message = ex.Message;
                }
                finally
                {
                    // httpResponse is declared outside the loop and disposed after each attempt,
                    // including the successful one after break, once its body has been read.
                    httpResponse?.Dispose();
                }
            }

            deviceDataService.ShowNetworkActivity(false);
            return response;
        }

        /// <summary>
        /// PutHttp, PostHttp and GetHttp forward an optional token; when given, it replaces the
        /// stored session token for that call under HttpRequest's token rule.
        /// </summary>
        public async Task<HttpMessageModel<T>> PutHttp<T>(string path, NameValueCollection parameters = null, Object requestBody = null, string accessToken = null)
        {
            return await HttpRequest<T>(HttpMethod.Put, path, parameters, requestBody, accessToken);
        }

        public async Task<HttpMessageModel<T>> PostHttp<T>(string path, NameValueCollection parameters = null, Object requestBody = null, string accessToken = null)
        {
            return await HttpRequest<T>(HttpMethod.Post, path, parameters, requestBody, accessToken);
        }

        /// <summary>
        /// Only POST is exposed for the multi-URL authentication path. T must implement IHasApiUrl
        /// so that the answering URL can be recorded on it.
        /// </summary>
        public async Task<HttpMessageModel<T>> PostHttpAuthentication<T>(string path, NameValueCollection parameters = null, Object requestBody = null, string accessToken = null) where T : IHasApiUrl
        {
            return await HttpAuthenticationRequest<T>(HttpMethod.Post, path, parameters, requestBody, accessToken);
        }

        public async Task<HttpMessageModel<T>> GetHttp<T>(string path, NameValueCollection parameters = null, string accessToken = null)
        {
            return await HttpRequest<T>(HttpMethod.Get, path, parameters, null, accessToken);
        }

        /// <summary>
        /// Takes no token parameter, so deletes use the stored session token whenever the settings
        /// hold one.
        /// </summary>
        public async Task<HttpMessageModel<T>> DeleteHttp<T>(string path, NameValueCollection parameters = null)
        {
            return await HttpRequest<T>(HttpMethod.Delete, path, parameters);
        }

        #endregion

        #region Construct Parameters

        /// <summary>
        /// The nested collections in the initializer are merged through
        /// NameValueCollection.Add(NameValueCollection), giving one flat set of keys. This overload
        /// sends search even when it is empty.
        /// </summary>
        internal static NameValueCollection CreateParams(int page, string searchTerm = "")
        {
            return new NameValueCollection
            {
                new NameValueCollection
                {
                    { "page", page.ToString() }
                },
                new NameValueCollection
                {
                    { "search", searchTerm }
                }
            };

        }

        /// <summary>
        /// Unlike the two-argument overload, an empty search or categoryId and a null
        /// onlyPositiveQuantities are left out entirely. Example: page 2, pageSize 10, empty search
        /// and category, and onlyPositiveQuantities true yield page=2, pageSize=10,
        /// returnDistinctAssignedToIds=False and onlypositives=true. The first flag keeps
        /// bool.ToString casing, while onlypositives is lower-cased.
        /// </summary>
        internal static NameValueCollection CreateParams(int page = 1, int pageSize = 25, string searchTerm = "",
            string categoryId = "", bool? onlyPositiveQuantities = null, bool returnDistinctAssignedToIds = false)
        {
            var initial = new NameValueCollection
            {
                new NameValueCollection
                {
                    { "page", page.ToString() }
                },
                new NameValueCollection
                {
                    { "pageSize", pageSize.ToString() }
                },
                new NameValueCollection
                {
                    { "returnDistinctAssignedToIds", returnDistinctAssignedToIds.ToString() }
                }
            };

            if(!string.IsNullOrEmpty(searchTerm))
            {
                initial.Add(new NameValueCollection
                {
                    { "search", searchTerm }
                });
            }

            if (!string.IsNullOrEmpty(categoryId))
            {
                initial.Add(new NameValueCollection
                {
                    { "CategoryId", categoryId}
                });
            }

            if (onlyPositiveQuantities.HasValue)
            {
                initial.Add(new NameValueCollection
                {
                    { "onlypositives", onlyPositiveQuantities.Value.ToString().ToLower() }
                });
            }

            return initial;
        }

        /// <summary>
        /// All three keys are always sent, so an empty queryTerm still produces a query key with an
        /// empty value.
        /// </summary>
        internal static NameValueCollection CreateQueryParams(int page = 1, int pageSize = 25, string queryTerm = "")
        {
            return new NameValueCollection
            {
                new NameValueCollection
                {
                    { "page", page.ToString() }
                },
                new NameValueCollection
                {
                    { "pageSize", pageSize.ToString() }
                },
                new NameValueCollection
                {
                    { "query", queryTerm}
                }
            };
        }

        /// <summary>
        /// All five keys are sent regardless of value, so an empty dataType, search or CategoryId
        /// arrives as an empty value rather than being omitted.
        /// </summary>
        internal static NameValueCollection CreateDataTypeParams(string dataType = "", int page = 1, int pageSize = 25, string searchTerm = "", string categoryId = "")
        {
            return new NameValueCollection
            {
                new NameValueCollection
                {
                    { "page", page.ToString() }
                },
                new NameValueCollection
                {
                    { "pageSize", pageSize.ToString() }
                },
                new NameValueCollection
                {
                    { "dataType", dataType }
                },
                new NameValueCollection
                {
                    { "search", searchTerm }
                },
                new NameValueCollection
                {
                    { "CategoryId", categoryId }
                }
            };
        }

        /// <summary>
        /// search and barcode are always included, barcode even when null. entitytype and the three
        /// flags are added only when given, and the flags are lower-cased to true or false.
        /// </summary>
        internal static NameValueCollection CreateEntityParams(int page = 1, int pageSize = 25, string searchTerm = "", string entityType = "", bool? isStockpoint = null, string barcode = null, bool? isNoTransfer = null, bool? usePermittedStockpointId = null)
        {
            var initial = new NameValueCollection
            {
                new NameValueCollection
                {
                    { "page", page.ToString() }
                },
                new NameValueCollection
                {
                    { "pageSize", pageSize.ToString() }
                },
                new NameValueCollection
                {
                    { "search", searchTerm }
                },
                new NameValueCollection
                {
                    { "barcode", barcode }
                }
            };

            if(!string.IsNullOrEmpty(entityType))
            {
                initial.Add(new NameValueCollection
                {
                    { "entitytype", entityType }
                });
            }

            if (isStockpoint.HasValue)
            {
                initial.Add(new NameValueCollection
                {
                    { "isstockpoint", isStockpoint.Value.ToString().ToLower() }
                });
            }

            if (isNoTransfer.HasValue)
            {
                initial.Add(new NameValueCollection
                {
                    { "isnotransfer", isNoTransfer.ToString().ToLower() }
                });
            }

            if (usePermittedStockpointId.HasValue)
            {
                initial.Add(new NameValueCollection
                {
                    { "usepermittedstockpointid", usePermittedStockpointId.ToString().ToLower() }
                });
            }

            return initial;
        }

        #endregion

    }
}
