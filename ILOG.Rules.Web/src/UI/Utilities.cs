/*
 * Shared helpers for the web layer: registering an HTTP handler in the application's web.config,
 * saving and loading objects through DataSourceCache, rendering a control to an HTML string, and
 * writing JSON responses compressed with deflate or gzip when the client accepts it. The cache and
 * rendering helpers swallow every exception and return defaults, and handler registration reports
 * failure as false.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Reflection;

#pragma warning disable 429

namespace ILOG.Rules.Web.UI
{
    static class Utilities
    {
        /// <summary>
        /// Registers an HTTP handler in the web configuration
        /// </summary>
        internal static bool RegisterHandlerInConfig(Type handlerType, string path, string verb)
        {
            // True when a matching handler already exists or was added; false on any exception
            // while opening, changing or saving the configuration.
            bool registered;

            try
            {
                // Assembly-qualified type name made from the handler type and the full name of
                // this assembly, which includes its version, culture and public key token.
                string type = handlerType.FullName + ", " + Assembly.GetExecutingAssembly().FullName;

                // Open the Web.config from local launch: ie the generic.ashx
                System.Configuration.Configuration webconfig = WebConfigurationManager.OpenWebConfiguration("~");
                // Null when the section is missing or of another type; a new section is then
                // created below.
                HttpHandlersSection httpHandlersSection = webconfig.GetSection("system.web/httpHandlers") as HttpHandlersSection;

                if (httpHandlersSection != null)
                {
                    // The first entry whose path or type matches, ignoring case, is brought up to
                    // date and the method returns without adding another. The file is saved only
                    // when the type, path or verb actually differs.
                    foreach (HttpHandlerAction httpHandlerAction in httpHandlersSection.Handlers)
                    {
                        // Find the handler defined for the given path (ie the generic.ashx)
                        if (httpHandlerAction.Path.ToUpper().Equals(path.ToUpper()))
                        {
                            if ((!httpHandlerAction.Type.ToUpper().Equals(type.ToUpper())) ||
                                (!httpHandlerAction.Verb.ToUpper().Equals(verb.ToUpper())))
                            {
                                httpHandlerAction.Type = type;
                                httpHandlerAction.Verb = verb;
                                webconfig.Save();
                            }
                            return true;
                        }
                        else if (httpHandlerAction.Type.ToUpper().Equals(type.ToUpper()))
                        {
                            // Same test as above for an entry matched by type: a differing path or
                            // verb triggers the update.
                            if ((!httpHandlerAction.Path.ToUpper().Equals(path.ToUpper())) |
                                (!httpHandlerAction.Verb.ToUpper().Equals(verb.ToUpper())))
                            {
                                httpHandlerAction.Path = path;
                                httpHandlerAction.Verb = verb;
                                webconfig.Save();
                            }
                            return true;
                        }
                    }
                }
                else
                {
                    // The new section is added to the configuration, and the handler is appended
                    // to it below.
                    httpHandlersSection = new HttpHandlersSection();
                    webconfig.Sections.Add("system.web/httpHandlers", httpHandlersSection);
                }
                // Reached when no entry matched: a new handler entry is added and the file saved.
                HttpHandlerAction actionHandler = new HttpHandlerAction(path, type, verb);
                httpHandlersSection.Handlers.Add(actionHandler);
                webconfig.Save();
                registered = true;
            }
            catch
            {
                registered = false;
            }

            return registered;
        }


        /// <summary>
        /// Caches the given object
        /// </summary>
        internal static void SaveObjectIntoWebCache(string objectKey,object objectToCache,bool enabled,int duration,DataSourceCacheExpiry expirationPolicy)
        {
            // Any error while configuring or saving the cache is ignored, so callers cannot tell
            // whether the object was cached.
            try
            {
                DataSourceCache dataSourceCache = new DataSourceCache();
                dataSourceCache.Enabled = enabled;
                dataSourceCache.Duration = duration;
                dataSourceCache.ExpirationPolicy = expirationPolicy;               
                dataSourceCache.SaveDataToCache(objectKey, objectToCache);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns null when loading throws; otherwise it returns whatever the cache gives for the
        /// key.
        /// </summary>
        internal static object GetObjectFromWebCache(string objectKey, bool enabled)
        {
            try
            {
                DataSourceCache dataSourceCache = new DataSourceCache();
                dataSourceCache.Enabled = enabled;                                                                
                return dataSourceCache.LoadDataFromCache(objectKey);
            }
            catch
            {

            }
            return null;
        }

        /// <summary>
        /// Return the Html content of a control like the one it would have been rendered
        /// on an aspx page
        /// </summary>
        public static string RenderControlToString(Control controlToRender)
        {
            // A null control renders as an empty string, as does any failure during rendering.
            if (controlToRender == null) return string.Empty;

            StringWriter stringWriter = new StringWriter();

            try
            {
                // Html32TextWriter writes into the StringWriter, whose text is read before it is
                // closed.
                Html32TextWriter htmlWriter = new Html32TextWriter(stringWriter);
                controlToRender.RenderControl(htmlWriter);

                string renderedText = stringWriter.ToString();
                stringWriter.Close();
                return renderedText;
            }
            catch
            {
                // On failure the writer is closed, any error from closing is ignored, and an empty
                // string is returned.
                if (stringWriter != null)
                {
                    try
                    {
                        stringWriter.Close();
                    }
                    catch
                    {
                    }
                }
            }
            return string.Empty;
        }	
	

        // Encodes/decodes/writes http cache/session cache/ web service responses
        internal class HttpResponseWriter
        {
            /// <summary>
            /// Writes a JSON response to the client.
            /// </summary>
            /// <param name="responseToWrite">Response to write.</param>
            /// <param name="request">Incoming HTTP request.</param>
            /// <param name="response">Response to write to.</param>
            /// <param name="useCompressionWhenAvailable">
            ///     True to use compression, if the client supports either gzip or deflate.
            /// </param>
            internal void WriteJsonResponse(string responseToWrite,
                HttpRequest request,
                HttpResponse response,
                bool useCompressionWhenAvailable)
            {
                // A null or empty response writes nothing, not even the content type.
                if (!string.IsNullOrEmpty(responseToWrite))
                {

                    response.ContentType = "application/json";
                    // The response uses the same character encoding as the request.
                    response.ContentEncoding = request.ContentEncoding;

                    // A missing Accept-Encoding header is treated as empty, so no compression is
                    // chosen.
                    string acceptEncoding = request.Headers["Accept-Encoding"] ?? "";

                    // Deflate is tried before gzip, so "gzip, deflate" gets deflate, while "*"
                    // counts only when it is the whole header value.
                    if (useCompressionWhenAvailable)
                    {
                        // Check the accepted encoding to see if we can encode the response.
                        if (acceptEncoding.ToLower().Contains("deflate") || acceptEncoding == "*")
                        {
                            // The header is appended before any bytes are written, and disposing
                            // the writer flushes and finishes the compressed data before the
                            // method returns.
                            using (Stream deflate = new DeflateStream(response.OutputStream, CompressionMode.Compress))
                            {
                                response.AppendHeader("Content-Encoding", "deflate");
                                using (StreamWriter writer = new StreamWriter(deflate))
                                {
                                    writer.Write(responseToWrite);
                                }
                            }
                            return;
                        }
                        if (acceptEncoding.ToLower().Contains("gzip"))
                        {
                            using (Stream gzip = new GZipStream(response.OutputStream, CompressionMode.Compress))
                            {
                                response.AppendHeader("Content-Encoding", "gzip");
                                using (StreamWriter writer = new StreamWriter(gzip))
                                {
                                    writer.Write(responseToWrite);
                                }
                            }
                            return;
                        }
                    }

                    // Written uncompressed when compression is off or neither encoding is
                    // accepted.
                    response.Write(responseToWrite);
                }
            }
        }
    }
}
