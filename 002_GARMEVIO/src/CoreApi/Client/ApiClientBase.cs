using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace GARMEVIO.CoreApi.Client
{
    /// <summary>
    /// Base class for Api Client wrappers.
    /// </summary>
    public class ApiClientBase
    {
        private IApiAuthToken _authToken;
        private IApiUrl _apiUrl;
        
        /// <summary>
        /// Name of the API service.
        /// </summary>
        public string ServiceName { get; protected set; }

        /// <summary>
        /// Creates a new instance of the ApiClientBase.
        /// </summary>
        /// <param name="url">ValvoTo core API url to connect to.</param>
        /// <param name="authToken">Authorization token to use in the HTTP request.</param>
        public ApiClientBase(IApiUrl url, IApiAuthToken authToken)
        {
            _apiUrl = url;
            _authToken = authToken;
        }

        #region Content Methods

        /// <summary>
        /// Creates a dictionary with a string key and value.
        /// </summary>
        /// <returns>Dictionary, &lt;String, String&gt;</returns>
        public Dictionary<string, string> GetContents()
        {
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// Creates the base URL from the api URL to the service name.
        /// Example: https://localhost/ValvoTo.Core.Api/Inventory
        /// </summary>
        /// <returns>String</returns>
        public string GetServiceUrl()
        {
            return _apiUrl.Url + "/" + ServiceName;
        }

        /// <summary>
        /// Creates the complete url for the HTTP request, to a specific method.
        /// </summary>
        /// <param name="methodName">API method to call.</param>
        /// <returns>String</returns>
        public string GetMethodUrl(string methodName)
        {
            return GetServiceUrl() + "/" + methodName;
        }

        /// <summary>
        /// Append content to the contents. Will automatically serialize the input value to Json.
        /// </summary>
        /// <typeparam name="T">Type of value to encode.</typeparam>
        /// <param name="contents">Contents to append to.</param>
        /// <param name="name">Name of the content to append.</param>
        /// <param name="value">Value to append.</param>
        public void AppendContent<T>(Dictionary<string, string> contents, string name, T value)
        {
            var json = JsonConvert.SerializeObject(value);
            contents.Add(name, json);
        }

        /// <summary>
        /// Takes a DataTable, encode it to Base64 and then appends it to the contents.
        /// </summary>
        /// <param name="contents">Contents to add to.</param>
        /// <param name="name">Name to append with.</param>
        /// <param name="value">DataTable to add.</param>
        public void AppendDataTable(Dictionary<string, string> contents, string name, DataTable value)
        {
            var base64String = value.ToBase64String();
            contents.Add(name, base64String);
        }

        /// <summary>
        /// Takes a DataSet, encodes it to Base64 and then appends it to the contents.
        /// </summary>
        /// <param name="contents">Contents to add to.</param>
        /// <param name="name">Name to add.</param>
        /// <param name="value">DataSet to add.</param>
        public void AppendDataSet(Dictionary<string, string> contents, string name, DataSet value)
        {
            var base64String = value.ToBase64String();
            contents.Add(name, base64String);
        }

        /// <summary>
        /// Takes an input stream, encodes the stream to Base64 and then appends it to the contents.
        /// </summary>
        /// <param name="contents">Contents to add to.</param>
        /// <param name="name">Name to add with.</param>
        /// <param name="stream">Input stream to add.</param>
        public void AppendStream(Dictionary<string, string> contents, string name, Stream stream)
        {
            if (stream != null)
            {
                using (var memoryStream = new MemoryStream())
                {
                    stream.CopyTo(memoryStream);
                    memoryStream.Position = 0;

                    var base64String = System.Convert.ToBase64String(memoryStream.ToArray());
                    
                    contents.Add(name, base64String);
                }
            }
            else
            {
                contents.Add(name, null);
            }
        }

        #endregion

        #region Generic Type Send Request Methods

        /// <summary>
        /// Sends an HTTP request to the API.
        /// </summary>
        /// <typeparam name="T">Type to return.</typeparam>
        /// <param name="method">API method to call.</param>
        /// <param name="contents">Key-Value pairs of data to send.</param>
        /// <param name="includeAuthToken">Determines if the authorization token should be sent with the HTTP request.</param>
        /// <param name="UseToken">The name some clients give includeAuthToken; either one sends the token.</param>
        /// <param name="isPost">The name some clients give includeAuthToken (every request is a POST); it sends the token too.</param>
        /// <returns>Type passed in.</returns>
        public T SendRequest<T>(string method, Dictionary<string, string> contents, bool includeAuthToken = false, bool UseToken = false, bool isPost = false)
        {
            Func<HttpResponseMessage, T> getValue = httpResponse =>
            {
                return GetResponseObject<T>(httpResponse).Body;
            };

            return SendRequest<T>(method, contents, includeAuthToken || UseToken || isPost, getValue);
        }

        /// <summary>
        /// Sends an HTTP request to the API.
        /// </summary>
        /// <typeparam name="T">Type to return.</typeparam>
        /// <param name="method">API method to call.</param>
        /// <param name="contents">Key-Value pairs of data to send.</param>
        /// <param name="includeAuthToken">Determines if the authorization token should be sent with the HTTP request.</param>
        /// <param name="UseToken">The name some clients give includeAuthToken; either one sends the token.</param>
        /// <param name="isPost">The name some clients give includeAuthToken (every request is a POST); it sends the token too.</param>
        /// <returns>Type passed in.</returns>
        public async Task<T> SendRequestAsync<T>(string method, Dictionary<string, string> contents, bool includeAuthToken = false, bool UseToken = false, bool isPost = false)
        {
            Func<HttpResponseMessage, Task<T>> getValue = async httpResponse =>
            {
                return (await GetResponseObjectAsync<T>(httpResponse)).Body;
            };

            return await SendRequestAsync<T>(method, contents, includeAuthToken || UseToken || isPost, getValue);
        }

        #endregion

        #region DataSet, DataTable, DataRow, Stream

        /// <summary>
        /// Sends an HTTP request to the API. Response is treated as a DataSet.
        /// </summary>
        /// <param name="method">API method to call.</param>
        /// <param name="contents">Key-Value pairs of data to send.</param>
        /// <param name="includeAuthToken">Determines if the authorization token should be sent with the HTTP request.</param>
        /// <param name="UseToken">The name some clients give includeAuthToken; either one sends the token.</param>
        /// <returns>DataSet</returns>
        public DataSet SendRequestReturnDataSet(string method, Dictionary<string, string> contents, bool includeAuthToken = false, bool UseToken = false)
        {
            Func<HttpResponseMessage, DataSet> getValue = (httpResponse) =>
            {
                var response = GetResponseObject<string>(httpResponse);
                var value = FromBase64String(response.Body);
                return (DataSet)value;
            };

            return SendRequest<DataSet>(method, contents, includeAuthToken || UseToken, getValue);
        }

        /// <summary>
        /// Sends an HTTP request to the API. Response is treated as a DataSet.
        /// </summary>
        /// <param name="method">API method to call.</param>
        /// <param name="contents">Key-Value pairs of data to send.</param>
        /// <param name="includeAuthToken">Determines if the authorization token should be sent with the HTTP request.</param>
        /// <param name="UseToken">The name some clients give includeAuthToken; either one sends the token.</param>
        /// <returns>DataSet</returns>
        public async Task<DataSet> SendRequestReturnDataSetAsync(string method, Dictionary<string, string> contents, bool includeAuthToken = false, bool UseToken = false)
        {
            Func<HttpResponseMessage, Task<DataSet>> getValue = async (httpResponse) =>
            {
                var response = await GetResponseObjectAsync<string>(httpResponse);
                var value = FromBase64String(response.Body);
                return (DataSet)value;
            };

            return await SendRequestAsync<DataSet>(method, contents, includeAuthToken || UseToken, getValue);
        }

        /// <summary>
        /// Sends an HTTP request to the API. Response is treated as a DataTable.
        /// </summary>
        /// <param name="method">API method to call.</param>
        /// <param name="contents">Key-Value pairs of data to send.</param>
        /// <param name="includeAuthToken">Determines if the authorization token should be sent with the HTTP request.</param>
        /// <returns>DataTable</returns>
        public DataTable SendRequestReturnDataTable(string method, Dictionary<string, string> contents, bool includeAuthToken = false)
        {
            Func<HttpResponseMessage, DataTable> getValue = (httpResponse) =>
            {
                var response = GetResponseObject<string>(httpResponse);
                var value = FromBase64String(response.Body);
                return (DataTable)value;
            };

            return SendRequest<DataTable>(method, contents, includeAuthToken, getValue);
        }

        /// <summary>
        /// Sends an HTTP request to the API. Response is treated as a DataTable.
        /// </summary>
        /// <param name="method">API method to call.</param>
        /// <param name="contents">Key-Value pairs of data to send.</param>
        /// <param name="includeAuthToken">Determines if the authorization token should be sent with the HTTP request.</param>
        /// <returns>DataTable</returns>
        public async Task<DataTable> SendRequestReturnDataTableAsync(string method, Dictionary<string, string> contents, bool includeAuthToken = false)
        {
            Func<HttpResponseMessage, Task<DataTable>> getValue = async (httpResponse) =>
            {
                var response = await GetResponseObjectAsync<string>(httpResponse);
                var value = FromBase64String(response.Body);
                return (DataTable)value;
            };

            return await SendRequestAsync<DataTable>(method, contents, includeAuthToken, getValue);
        }

        /// <summary>
        /// Sends an HTTP request to the API. Response is treated as a DataRow.
        /// </summary>
        /// <param name="method">API method to call.</param>
        /// <param name="contents">Key-Value pairs of data to send.</param>
        /// <param name="includeAuthToken">Determines if the authorization token should be sent with the HTTP request.</param>
        /// <returns>DataRow</returns>
        public DataRow SendRequestReturnDataRow(string method, Dictionary<string, string> contents, bool includeAuthToken = false)
        {
            Func<HttpResponseMessage, DataRow> getValue = (httpResponse) =>
            {
                var response = GetResponseObject<string>(httpResponse);
                var value = (DataTable)FromBase64String(response.Body);
                return value.Rows[0];
            };

            return SendRequest<DataRow>(method, contents, includeAuthToken, getValue);
        }

        /// <summary>
        /// Sends an HTTP request to the API. Response is treated as a DataRow.
        /// </summary>
        /// <param name="method">API method to call.</param>
        /// <param name="contents">Key-Value pairs of data to send.</param>
        /// <param name="includeAuthToken">Determines if the authorization token should be sent with the HTTP request.</param>
        /// <returns>DataRow</returns>
        public async Task<DataRow> SendRequestReturnDataRowAsync(string method, Dictionary<string, string> contents, bool includeAuthToken = false)
        {
            Func<HttpResponseMessage, Task<DataRow>> getValue = async (httpResponse) =>
            {
                var response = await GetResponseObjectAsync<string>(httpResponse);
                var value = (DataTable)FromBase64String(response.Body);
                return value.Rows[0];
            };

            return await SendRequestAsync<DataRow>(method, contents, includeAuthToken, getValue);
        }

        /// <summary>
        /// Sends an HTTP request to the API. Response is treated as a Stream.
        /// </summary>
        /// <param name="method">API method to call.</param>
        /// <param name="contents">Key-Value pairs of data to send.</param>
        /// <param name="includeAuthToken">Determines if the authorization token should be sent with the HTTP request.</param>
        /// <returns>Stream</returns>
        public Stream SendRequestReturnStream(string method, Dictionary<string, string> contents, bool includeAuthToken = false)
        {
            Func<HttpResponseMessage, Stream> getValue = (httpResponse) =>
            {
                return httpResponse.Content.ReadAsStreamAsync().Result;
            };

            return SendRequest<Stream>(method, contents, includeAuthToken, getValue);
        }

        /// <summary>
        /// Sends an HTTP request to the API. Response is treated as a Stream.
        /// </summary>
        /// <param name="method">API method to call.</param>
        /// <param name="contents">Key-Value pairs of data to send.</param>
        /// <param name="includeAuthToken">Determines if the authorization token should be sent with the HTTP request.</param>
        /// <returns>Stream</returns>
        public async Task<Stream> SendRequestReturnStreamAsync(string method, Dictionary<string, string> contents, bool includeAuthToken = false)
        {
            Func<HttpResponseMessage, Task<Stream>> getValue = async (httpResponse) =>
            {
                return await httpResponse.Content.ReadAsStreamAsync();
            };
            return await SendRequestAsync<Stream>(method, contents, includeAuthToken, getValue);
        }

        /// <summary>
        /// Sends an HTTP request to the API. Response is treated as an <c>Image</c>.
        /// </summary>
        /// <param name="method">API method to call.</param>
        /// <param name="contents">Key-Value pairs of data to send.</param>
        /// <param name="includeAuthToken">Determines if the authorization token should be sent with the HTTP request.</param>
        /// <returns>Image</returns>
        public Image SendRequestReturnImage(string method, Dictionary<string, string> contents, bool includeAuthToken = false)
        {
            Func<HttpResponseMessage, Image> getValue = (httpResponse) =>
            {
                var task = httpResponse.Content.ReadAsStreamAsync();

                // Check if the stream is readable and not empty first.
                using(Stream stream = task.Result)
                {
                    if(stream.CanRead && stream.Length > 0)
                    {
                        var memoryStream = new MemoryStream();
                        stream.CopyTo(memoryStream);
                        memoryStream.Position = 0;
                        return System.Drawing.Image.FromStream(memoryStream);
                    }

                    return null;
                }
            };

            return SendRequest<Image>(method, contents, includeAuthToken, getValue);
        }

        /// <summary>
        /// Sends an HTTP request to the API. Response is treated as an Image.
        /// </summary>
        /// <param name="method">API method to call.</param>
        /// <param name="contents">Key-Value pairs of data to send.</param>
        /// <param name="includeAuthToken">Determines if the authorization token should be sent with the HTTP request.</param>
        /// <returns>Image</returns>
        public async Task<Image> SendRequestReturnImageAsync(string method, Dictionary<string, string> contents, bool includeAuthToken = false)
        {
            Func<HttpResponseMessage, Task<Image>> getValue = async (httpResponse) =>
            {
                using (Stream stream = await httpResponse.Content.ReadAsStreamAsync())
                {
                    if (stream.CanRead && stream.Length > 0)
                    {
                        var memoryStream = new MemoryStream();
                        await stream.CopyToAsync(memoryStream);
                        memoryStream.Position = 0;
                        return System.Drawing.Image.FromStream(memoryStream);
                    }

                    return null;
                }
            };

            return await SendRequestAsync<Image>(method, contents, includeAuthToken, getValue);
        }

        #endregion

        #region Private Methods

        private T SendRequest<T>(string method, Dictionary<string, string> contents, bool includeAuthToken, Func<HttpResponseMessage, T> getValue)
        {
            var url = GetMethodUrl(method);
            using (var client = GetClient(includeAuthToken))
            {
                var httpContent = new StringContent(JsonConvert.SerializeObject(contents), Encoding.UTF8, "application/json");

                try
                {
                    var response = client.PostAsync(url, httpContent).Result;

                    // If an internal server error occurs (500), deserialize the response as an object. Then throw
                    // an Api exception with the exception information from the server.
                    if (response.StatusCode == HttpStatusCode.InternalServerError)
                    {
                        var ro = GetResponseObject<object>(response);
                        ThrowApiException(ro);
                    }

                    return getValue(response);
                }
                catch (AggregateException ex) when (ex.InnerException is HttpRequestException)
                {
                    var httpEx = ex.InnerException as HttpRequestException;

                    if (httpEx.InnerException is WebException)
                    {
                        // Connection exceptions are usually wrapped in a web exception so we can handle them
                        // as connection exceptions and not misc HTTP API exceptions.
                        throw new ApiConnectionException(httpEx.InnerException.Message, httpEx.InnerException);
                    }

                    throw httpEx;
                }
                catch (AggregateException ex)
                {
                    throw ex.InnerException;
                }
                catch (ApiException ex) when (ex.ExceptionType == "SqlException")
                {
                    throw new ApiException(
                        "A ValvoTo server error occurred. Please contact ValvoTo customer support.",
                        ex.ExceptionType,
                        ex.ExceptionStackTrace);
                }
                catch (Exception ex) when (ex.IsJsonReaderException())
                {
                    throw new ApiException("A ValvoTo server error occurred. Please contact ValvoTo customer support.");
                }
            }
        }

        private async Task<T> SendRequestAsync<T>(string method, Dictionary<string, string> contents, bool includeAuthToken, Func<HttpResponseMessage, Task<T>> getValue)
        {
            var url = GetMethodUrl(method);
            using (var client = GetClient(includeAuthToken))
            {
                var httpContent = new StringContent(JsonConvert.SerializeObject(contents), Encoding.UTF8, "application/json");

                try
                {
                    var response = await client.PostAsync(url, httpContent);

                    // If an internal server error occurs (500), deserialize the response as an object. Then throw
                    // an Api exception with the exception information from the server.
                    if (response.StatusCode == HttpStatusCode.InternalServerError)
                    {
                        var ro = GetResponseObject<object>(response);
                        ThrowApiException(ro);
                    }

                    return await getValue(response);
                }
                catch (HttpRequestException ex) when (ex.InnerException is WebException)
                {
                    // Connection exceptions are usually wrapped in a web exception so we can handle them
                    // as connection exceptions and not misc HTTP API exceptions.
                    throw new ApiConnectionException(ex.InnerException.Message, ex.InnerException);
                }
                catch (AggregateException ex) when (ex.InnerException is HttpRequestException)
                {
                    var httpEx = ex.InnerException as HttpRequestException;

                    if (httpEx.InnerException is WebException)
                    {
                        // Connection exceptions are usually wrapped in a web exception so we can handle them
                        // as connection exceptions and not misc HTTP API exceptions.
                        throw new ApiConnectionException(httpEx.InnerException.Message, httpEx.InnerException);
                    }

                    throw httpEx;
                }
                catch (AggregateException ex)
                {
                    throw ex.InnerException;
                }
                catch(ApiException ex) when (ex.ExceptionType == "SqlException")
                {
                    throw new ApiException(
                        "A ValvoTo server error occurred. Please contact ValvoTo customer support.",
                        ex.ExceptionType,
                        ex.ExceptionStackTrace);
                }
                catch (Exception ex) when (ex.IsJsonReaderException())
                {
                   throw new ApiException("A ValvoTo server error occurred. Please contact ValvoTo customer support.");
                }
            }
        }


        private ResponseObject<T> GetResponseObject<T>(HttpResponseMessage httpResponse)
        {
            var headerValues = Enumerable.Empty<string>();

            if (httpResponse.Content.Headers.Contains("Content-Encoding"))
            {
                headerValues = httpResponse.Content.Headers.GetValues("Content-Encoding");
            }

            var buffer = httpResponse.Content.ReadAsByteArrayAsync().Result;

            if (headerValues.Contains("gzip"))
            {
                using (var stream = FromBuffer(buffer))
                {
                    try
                    {
                        // Try GZip deserialization first.
                        return GetResponseObjectFromCompressedStream<T>(stream);
                    }
                    catch
                    {
                        // GZip deserialization failed. Try again with no compression.
                        return GetResponseObjectFromBuffer<T>(buffer);
                    }
                }
            }
            else
            {
                return GetResponseObjectFromBuffer<T>(buffer);
            }
        }

        private Stream FromBuffer(byte[] buffer)
        {
            return new MemoryStream(buffer);
        }

        private ResponseObject<T> GetResponseObjectFromCompressedStream<T>(Stream stream)
        {
            using (var decompressionStream = new GZipStream(stream, CompressionMode.Decompress))
            {
                var buffer = decompressionStream.ToBytes();
                var jsonString = Encoding.UTF8.GetString(buffer);
                return JsonConvert.DeserializeObject<ResponseObject<T>>(jsonString);
            }
        }

        private ResponseObject<T> GetResponseObjectFromBuffer<T>(byte[] buffer)
        {
            var jsonString = Encoding.UTF8.GetString(buffer);
            return JsonConvert.DeserializeObject<ResponseObject<T>>(jsonString);
        }

        private async Task<ResponseObject<T>> GetResponseObjectAsync<T>(HttpResponseMessage httpResponse)
        {
            var headerValues = Enumerable.Empty<string>();

            if (httpResponse.Content.Headers.Contains("Content-Encoding"))
            {
                headerValues = httpResponse.Content.Headers.GetValues("Content-Encoding");
            }

            var buffer = await httpResponse.Content.ReadAsByteArrayAsync();

            if (headerValues.Contains("gzip"))
            {
                using (var stream = FromBuffer(buffer))
                {
                    try
                    {
                        // Try GZip deserialization first.
                        return GetResponseObjectFromCompressedStream<T>(stream);
                    }
                    catch
                    {
                        // GZip deserialization failed. Try again with no compression.
                        return GetResponseObjectFromBuffer<T>(buffer);
                    }
                }
            }
            else
            {
                return GetResponseObjectFromBuffer<T>(buffer);
            }
        }

        #endregion

        private HttpClient GetClient(bool includeAuthToken)
        {
            var client = new HttpClient();
            client.Timeout = new TimeSpan(0, 10, 0);
            client.DefaultRequestHeaders.Add("Accept-Encoding", new string[] { "gzip" });

            if (includeAuthToken)
            {
                var authHeader = new AuthenticationHeaderValue("Basic", _authToken.AuthToken);
                client.DefaultRequestHeaders.Authorization = authHeader;
            }
            return client;
        }

        #region SendRequests That Return Empty

        /// <summary>
        /// Sends an HTTP request to the API. Response is treated as an empty operation.
        /// </summary>
        /// <param name="method">API method to call.</param>
        /// <param name="contents">Key-Value pairs of data to send.</param>
        /// <param name="includeAuthToken">Determines if the authorization token should be sent with the HTTP request.</param>
        /// <param name="UseToken">The name some clients give includeAuthToken; either one sends the token.</param>
        /// <param name="isPost">The name some clients give includeAuthToken (every request is a POST); it sends the token too.</param>
        public void SendRequest(string method, Dictionary<string, string> contents, bool includeAuthToken = false, bool UseToken = false, bool isPost = false)
        {
            SendRequest<int>(method, contents, includeAuthToken || UseToken || isPost, (HttpResponseMessage r) => { return 0; });
        }

        /// <summary>
        /// Sends an HTTP request to the API. Response is treated as an empty operation.
        /// </summary>
        /// <param name="method">API method to call.</param>
        /// <param name="contents">Key-Value pairs of data to send.</param>
        /// <param name="includeAuthToken">Determines if the authorization token should be sent with the HTTP request.</param>
        /// <param name="UseToken">The name some clients give includeAuthToken; either one sends the token.</param>
        /// <param name="isPost">The name some clients give includeAuthToken (every request is a POST); it sends the token too.</param>
        public async Task SendRequestAsync(string method, Dictionary<string, string> contents, bool includeAuthToken = false, bool UseToken = false, bool isPost = false)
        {
            await SendRequestAsync<int>(method, contents, includeAuthToken || UseToken || isPost, (HttpResponseMessage r) => { return Task.FromResult(0); });
        }

        #endregion

        #region DataTable Methods

        private object FromBase64String(string base64)
        {
            var binaryFormatter = new BinaryFormatter { Binder = new DataBinder() };
            using (MemoryStream memoryStream = new MemoryStream(System.Convert.FromBase64String(base64)))
            {
                return binaryFormatter.Deserialize(memoryStream);
            }
        }

        /// <summary>
        /// Lets the formatter make only the types that DataExtensions.ToBase64String writes: a
        /// DataSet or DataTable (as XML schema and diffgram), its remoting version and its two
        /// format enums.
        /// </summary>
        private class DataBinder : System.Runtime.Serialization.SerializationBinder
        {
            private static readonly Type[] DataTypes = { typeof(DataSet), typeof(DataTable), typeof(Version), typeof(SerializationFormat), typeof(SchemaSerializationMode) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                return DataTypes.FirstOrDefault(t => t.FullName == typeName) ?? throw new System.Runtime.Serialization.SerializationException("Unexpected type " + typeName);
            }
        }

        #endregion

        private void ThrowApiException(ResponseObject<object> ro)
        {
            if(ro.ExceptionTypeName == "InvalidSessionException")
            {
                throw new InvalidSessionException(ro.ExceptionMessage);
            }

            throw new ApiException(ro.ExceptionMessage, ro.ExceptionTypeName, ro.ExceptionStackTrace);
        }
    }
}
