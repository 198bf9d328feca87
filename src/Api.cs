/*
 * Sends GET and POST requests to the order service and turns the responses into model objects.
 * Each request method builds a new HttpClient through createHttpClient, blocks on the task's
 * Result, and then branches on the status code. Accepted statuses are deserialized as JSON or XML
 * through ModelBaseZenvafenPedidos, and a 404 on the GET paths yields null. Any other status
 * becomes an ApiRequestException. Providers assemble the URLs from getUrl or the messenger URL
 * held in the shared ConnectionZenvafenPedidosCore singleton, then append parameters with adduri.
 */
namespace ApiZenvafenPedido
{
    using ApiZenvafenPedido.Models;
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Text;
    using Util.Extensions;

    public class Api
    {
        /// <summary>
        /// A response counts as successful only when IsSuccessStatusCode is true and its numeric
        /// code is also in this list, so a 2xx code that is not listed takes the error path.
        /// </summary>
        public List<int> listSuccessStatusCode = new List<int>()
        {
            StatusCode.Ok.toInt(),
            StatusCode.Create.toInt(),
            StatusCode.Accepted.toInt()
        };

        public Api()
        {
        }

        /// <summary>
        /// The default base URL ends in a token= parameter, so the token becomes that parameter's
        /// value and every later parameter must start with an ampersand.
        /// </summary>
        public string getUrl()
        {
            return $"{ConnectionZenvafenPedidosCore.singleton.UrlBase}{ConnectionZenvafenPedidosCore.singleton.TokenZenvafenPedido}";
        }

        public HttpClient createHttpClient()
        {
            var handler = new HttpClientHandler()
            {
                AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate
            };

            // Only the scheme, host and port of UrlBase are kept as BaseAddress, and the request
            // methods pass absolute URIs. A relative or malformed UrlBase makes the Uri
            // constructor throw.
            var baseUrl = new Uri(new Uri(ConnectionZenvafenPedidosCore.singleton.UrlBase).GetLeftPart(UriPartial.Authority));

            return new HttpClient(handler)
            {
                BaseAddress = baseUrl
            };
        }

        /// <summary>
        /// Blocking on Result means transport failures arrive wrapped in an AggregateException, not
        /// as the HttpRequestException itself.
        /// </summary>
        protected T requestJson<T>(StringBuilder requestUri) where T : BaseResponse, new()
        {
            try
            {
                using HttpClient client = createHttpClient();

                using (HttpResponseMessage response = client.GetAsync(requestUri.ToString()).Result)
                {
                    HttpContent content = response.Content;
                    string responseBody = content.ReadAsStringAsync().Result;

                    if (response.IsSuccessStatusCode && listSuccessStatusCode.Contains(response.StatusCode.toInt()))
                        return getResponse<T>(responseBody);

                    // A 404 returns null (the default of a class type), so callers must check for
                    // null instead of expecting an exception.
                    if (response.StatusCode.Equals(HttpStatusCode.NotFound))
                        return default(T);

                    // For other statuses the body is read as the JSON error shape; if it
                    // deserializes to null, building the exception throws NullReferenceException
                    // instead.
                    throw new ApiRequestException(response.StatusCode.toInt(), getResponse<ErrorResponse>(responseBody));
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Same flow as requestJson, but both the success body and the error body go through
        /// FromXml, so a malformed body throws while it is being parsed.
        /// </summary>
        protected T requestXml<T>(StringBuilder requestUri) where T : BaseResponse, new()
        {
            try
            {
                using HttpClient client = createHttpClient();

                using (HttpResponseMessage response = client.GetAsync(requestUri.ToString()).Result)
                {
                    HttpContent content = response.Content;
                    string responseBody = content.ReadAsStringAsync().Result;

                    if (response.IsSuccessStatusCode && listSuccessStatusCode.Contains(response.StatusCode.toInt()))
                        return getResponseXml<T>(responseBody);

                    if (response.StatusCode.Equals(HttpStatusCode.NotFound))
                        return default(T);

                    throw new ApiRequestException(response.StatusCode.toInt(), getResponseXml<ErrorResponse>(responseBody));
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// POSTs an empty body, because all data travels in the query string, and returns the raw
        /// response text without deserializing it.
        /// </summary>
        protected string requestPost<T>(StringBuilder requestUri) where T : BaseResponse, new()
        {
            try
            {
                HttpContent httpContent = new StringContent("");

                using HttpClient client = createHttpClient();

                using (HttpResponseMessage response = client.PostAsync(requestUri.ToString(), httpContent).Result)
                {
                    HttpContent content = response.Content;
                    string responseBody = content.ReadAsStringAsync().Result;

                    if (response.IsSuccessStatusCode && listSuccessStatusCode.Contains(response.StatusCode.toInt()))
                        return responseBody;

                    // Every status that is not accepted, including server errors, raises an
                    // exception whose message is the NotFound description and whose StatusCode
                    // stays 0.
                    throw new ApiRequestException(StatusCode.NotFound.toStringDescription());
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Same as requestPost except that an accepted body is deserialized as JSON into T; this
        /// method has no null-on-404 branch.
        /// </summary>
        protected T requestPostJson<T>(StringBuilder requestUri) where T : BaseResponse, new()
        {
            try
            {
                HttpContent httpContent = new StringContent("");

                using HttpClient client = createHttpClient();

                using (HttpResponseMessage response = client.PostAsync(requestUri.ToString(), httpContent).Result)
                {
                    HttpContent content = response.Content;
                    string responseBody = content.ReadAsStringAsync().Result;

                    if (response.IsSuccessStatusCode && listSuccessStatusCode.Contains(response.StatusCode.toInt()))
                        return getResponse<T>(responseBody);

                    throw new ApiRequestException(StatusCode.NotFound.toStringDescription());
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        private T getResponse<T>(string responseBody)
        {
            return ModelBaseZenvafenPedidos.FromJson<T>(responseBody);
        }

        private T getResponseXml<T>(string responseBody)
        {
            return ModelBaseZenvafenPedidos.FromXml<T>(responseBody);
        }



        public static void addUriToken(StringBuilder requestUri, string parameter, string value)
        {
            requestUri.Append("?" + parameter + "=" + value);
        }

        /// <summary>
        /// The value is appended without URL-encoding, so a value that can contain &amp;, =, + or
        /// spaces must be escaped by the caller, as MensageiroProvider does for its message.
        /// </summary>
        public static void adduri(StringBuilder requestUri, string parameter, string value)
        {
            requestUri.Append("&" + parameter + "=" + value);
        }
    }
}
