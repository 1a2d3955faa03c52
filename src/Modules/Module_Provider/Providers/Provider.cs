/*
 * Wraps one HttpClient, which shares a cookie container, for the app's server calls, and adds
 * WebClient loops that download files to disk. Every request method first calls checkConnection,
 * which probes url_server and in Local mode blocks automatic traffic. The method then posts or
 * gets with a "version" header and turns backslashes in the URL into slashes. It returns the body
 * as a string, bytes or a deserialized object, or null on any failure. The two download paths
 * report progress through SetReportProgress, log errors through ExceptionFunctions, and skip or
 * rethrow failures according to skipException.
 */
namespace SyriZa.Modules.Module_Provider.Providers
{
    using SyriZa.Model.Helpers;
    using SyriZa.Modules.Module_Notification;
    using SyriZa.Settings.Global;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Net.Security;
    using System.Text;
    using System.Threading;

    #region Classes

    internal class Provider
    {
        /// <summary>
        /// One file to fetch: link is a path relative to the server base, file_path is where it is
        /// saved on disk, and file_name is shown only in progress text.
        /// </summary>
        public class DownloadFileInfo
        {
            public string link;
            public string file_path;
            public string file_name;
        }

        #endregion


        public string url_server => System.Configuration.ConfigurationManager.AppSettings["url_server"];
        /// <summary>
        /// Base address used by DownloadFiles_SorceForge, read once when the instance is created,
        /// while url_server is read again on every access.
        /// </summary>
        private string url_sourceforge = System.Configuration.ConfigurationManager.AppSettings["url_files"];
        private HttpClient client;
        private DateTime? lastcheck;
        private bool lastresult;

        /// <summary>
        /// Sent by client through the handler built in the constructor; after each successful
        /// request it is replaced by a new container holding only the cookies that match that
        /// request's URL.
        /// </summary>
        protected CookieContainer CookieContainer { get; private set; }

        /// <summary>
        /// After this, client is null, so any further request method throws inside its try and
        /// returns null.
        /// </summary>
        public void Dispose()
        {
            client?.Dispose();
            client = null;
        }

        #region Init

        internal Provider()
        {
            // Adds a process-wide handler that accepts a server certificate only when there are no
            // SSL policy errors, and it affects every ServicePointManager-based request in the
            // process.
            ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback((sender, cert, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None);
            // Also process-wide: restricts WebRequest and WebClient connections, as used by
            // checkConnection and the download methods, to TLS 1.2 or 1.3.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls13 | SecurityProtocolType.Tls12;

            ServicePointManager.DefaultConnectionLimit = Int32.MaxValue;           // Порядка 2 млрд, поэтому считаем, что мы обработаем запрос еще до того как счетчик превысит номинальное значение, иначе надо организовывать инкремент и декремент запросов
            // Stops the "Expect: 100-continue" handshake, so POST bodies go out at once without
            // waiting for an interim reply.
            ServicePointManager.Expect100Continue = false;

            CookieContainer = new CookieContainer();


            // The handler gets the container created just above, so cookies the server sets are
            // stored there and sent back on later calls.
            var clientHandler = new HttpClientHandler
            {
                CookieContainer = CookieContainer,
                UseCookies = true,
            };

            client = new HttpClient(clientHandler);
        }

        #endregion

        #region Check connection

        /// <summary>
        /// Returns false without any network call when the app is in Local mode, unless manual is
        /// true. Otherwise it sends a plain GET to url_server: any response counts as online and
        /// sets lastresult, while any exception, including an HTTP error status, is logged and
        /// gives false.
        /// </summary>
        public bool checkConnection(bool manual = false)
        {
            if (!manual && GlobalSettings.Instance.app_mode == GlobalSettings.Mode.Local)
                return false;

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url_server);
                request.KeepAlive = false;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    return lastresult = true;
            }
            catch (Exception ex)
            {
                ExceptionFunctions.Catch(ex, "checkConnection");
            }

            return false;
        }

        #endregion

        #region Http request

        /// <summary>
        /// Posts values as an application/x-www-form-urlencoded body and deserializes the UTF-8
        /// reply into T. It returns null when offline, on a non-success status
        /// (EnsureSuccessStatusCode throws), on an empty or whitespace body, or on any exception.
        /// </summary>
        public T Send_Form<T>(string url, Dictionary<string, string> values, WebHeaderCollection header) where T : class
        {
            try
            {
                if (checkConnection())

                    using (var content = new FormUrlEncodedContent(values))
                    {
                        // skipContentType is left false here, so the form Content-Type set by
                        // FormUrlEncodedContent is kept.
                        SetHeader(content);
                        // Обязательно здесь делаем using
                        using (var response = client.PostAsync(FixUrl(url), content)?.Result)
                        {
                            if (response != null)
                            {
                                response.EnsureSuccessStatusCode();

                                using (var data = response.Content)
                                {
                                    // The cookies for this URL are copied into a new container
                                    // before the body is read; cookies the server set for other
                                    // paths are not in the new container.
                                    var key = CookieContainer.GetCookies(new Uri(FixUrl(url)));
                                    CookieContainer = new CookieContainer();
                                    CookieContainer.Add(key);
                                    var json = Encoding.UTF8.GetString(data.ReadAsByteArrayAsync()?.Result);
                                    if (!string.IsNullOrWhiteSpace(json))
                                        return JsonConvert.DeserializeObject<T>(json);
                                }
                            }
                        }
                    }
            }
            catch (WebException ex)
            {
                ParseWebException(ex);
                ExceptionFunctions.Catch(ex, "Send_Json");
            }
            catch (Exception ex)
            {
                ExceptionFunctions.Catch(ex, "Send_Json");
            }
            return null;
        }

        /// <summary>
        /// Thin typed wrapper: null or blank text from the string overload gives null, and
        /// otherwise the text is deserialized, so a JSON parse error is logged here and also gives
        /// null.
        /// </summary>
        public T Send_Json<T>(string url, object data) where T : class
        {
            try
            {
                var result = Send_Json(url, data);
                if (!string.IsNullOrWhiteSpace(result))
                    return JsonConvert.DeserializeObject<T>(result);
            }
            catch (WebException ex)
            {
                ParseWebException(ex);
                ExceptionFunctions.Catch(ex, "Send_Json");
            }
            catch (Exception ex)
            {
                ExceptionFunctions.Catch(ex, "Send_Json");
            }
            return null;
        }

        /// <summary>
        /// A string argument is sent as is and anything else is serialized with Json.NET. For
        /// example, "abc" is sent as abc and new { a = 1 } as {"a":1}. The raw UTF-8 reply is
        /// returned, or null when offline or on failure.
        /// </summary>
        public string Send_Json(string url, object data)
        {
            try
            {
                if (checkConnection())

                    using (var content = new StringContent(data is string ? data.ToString() : JsonConvert.SerializeObject(data), Encoding.UTF8))
                    {
                        // Passing true clears the Content-Type that StringContent sets, so the
                        // request goes out with no Content-Type header.
                        SetHeader(content, true);
                        // Обязательно здесь делаем using
                        using (var response = client.PostAsync(FixUrl(url), content)?.Result)
                        {
                            if (response != null)
                            {
                                response.EnsureSuccessStatusCode();

                                using (var data1 = response.Content)
                                {
                                    var key = CookieContainer.GetCookies(new Uri(FixUrl(url)));
                                    CookieContainer = new CookieContainer();
                                    CookieContainer.Add(key);
                                    return Encoding.UTF8.GetString(data1.ReadAsByteArrayAsync()?.Result);
                                }
                            }
                        }
                    }
            }
            catch (WebException ex)
            {
                ParseWebException(ex);
                ExceptionFunctions.Catch(ex, "Send_Json");
            }
            catch (Exception ex)
            {
                ExceptionFunctions.Catch(ex, "Send_Json");
            }
            return null;
        }

        /// <summary>
        /// Sends data as raw UTF-8 bytes with no Content-Type and returns the reply text. The
        /// header argument is not read.
        /// </summary>
        public string Send(string url, string data, WebHeaderCollection header)
        {
            try
            {
                if (checkConnection())
                    using (var content = new ByteArrayContent(Encoding.UTF8.GetBytes(data)))
                    {
                        SetHeader(content, true);
                        // Обязательно здесь делаем using
                        using (var response = client.PostAsync(FixUrl(url), content)?.Result)
                        {
                            if (response != null)
                            {
                                response.EnsureSuccessStatusCode();
                                using (var data1 = response.Content)
                                {
                                    var key = CookieContainer.GetCookies(new Uri(FixUrl(url)));
                                    CookieContainer = new CookieContainer();
                                    CookieContainer.Add(key);
                                    return Encoding.UTF8.GetString(data1.ReadAsByteArrayAsync()?.Result);
                                }
                            }
                        }
                    }
            }
            catch (WebException ex)
            {
                ParseWebException(ex);
                ExceptionFunctions.Catch(ex, "Send");
            }
            catch (Exception ex)
            {
                ExceptionFunctions.Catch(ex, "Send");
            }
            return null;
        }

        /// <summary>
        /// Plain GET returning the reply as UTF-8 text, or null when offline, on a non-success
        /// status, or on any exception.
        /// </summary>
        public string Get(string url, WebHeaderCollection header = null)
        {
            try
            {
                if (checkConnection())
                    using (var request = new HttpRequestMessage(HttpMethod.Get, FixUrl(url)))
                    {
                        // The "version" header goes on the request itself, because a GET has no
                        // content to carry it.
                        SetHeader(request, true);
                        using (var response = client.SendAsync(request)?.Result)
                        {
                            if (response != null)
                            {
                                response.EnsureSuccessStatusCode();
                                using (var data1 = response.Content)
                                {
                                    var key = CookieContainer.GetCookies(new Uri(FixUrl(url)));
                                    CookieContainer = new CookieContainer();
                                    CookieContainer.Add(key);
                                    return Encoding.UTF8.GetString(data1.ReadAsByteArrayAsync()?.Result);
                                }
                            }
                        }
                    }
            }
            catch (WebException ex)
            {
                ParseWebException(ex);
                ExceptionFunctions.Catch(ex, "Get");
            }
            catch (Exception ex)
            {
                ExceptionFunctions.Catch(ex, "Get");
            }
            return null;
        }

        public T Get<T>(string url) where T : class
        {
            try
            {
                var result = Get(url, null);
                if (!string.IsNullOrWhiteSpace(result))
                    return JsonConvert.DeserializeObject<T>(result);
            }
            catch (Exception ex)
            {
                ExceptionFunctions.Catch(ex, "Get");
            }
            return null;
        }

        /// <summary>
        /// Same flow as Get, but the body is returned as raw bytes with no decoding, which
        /// GetMapPreview uses for binary data.
        /// </summary>
        public byte[] GetData(string url, WebHeaderCollection header)
        {
            try
            {
                if (checkConnection())
                    using (var request = new HttpRequestMessage(HttpMethod.Get, FixUrl(url)))
                    {
                        SetHeader(request, true);
                        using (var response = client.SendAsync(request)?.Result)
                        {
                            if (response != null)
                            {
                                response.EnsureSuccessStatusCode();
                                using (var data1 = response.Content)
                                {
                                    var key = CookieContainer.GetCookies(new Uri(FixUrl(url)));
                                    CookieContainer = new CookieContainer();
                                    CookieContainer.Add(key);
                                    return data1.ReadAsByteArrayAsync()?.Result;
                                }
                            }
                        }
                    }
            }
            catch (WebException ex)
            {
                ParseWebException(ex);
                ExceptionFunctions.Catch(ex, "GetData");
            }
            catch (Exception ex)
            {
                ExceptionFunctions.Catch(ex, "GetData");
            }
            return null;
        }

        /// <summary>
        /// Shows the server's error body to the user in a window notification, prefixed with the
        /// numeric status. For example, a 404 with body "missing" becomes "404: missing". When the
        /// response is not an HttpWebResponse the code formats as empty, giving ": missing".
        /// </summary>
        private void ParseWebException(WebException ex)
        {
            if (ex.Response != null)
                using (var stream = ex.Response.GetResponseStream())
                {
                    // The whole stream is read into a buffer sized from stream.Length in a single
                    // Read call.
                    var buffer = new byte[stream.Length];
                    stream.Read(buffer, 0, buffer.Length);
                    var error = Encoding.UTF8.GetString(buffer);
                    GlobalSettings.Instance.modules.notification.Notify(
                        new NotificationItem(NotificationItem.NotificationType.error,
                        string.Format("{0}: {1}", (int?)(ex.Response as HttpWebResponse)?.StatusCode, error), NotificationItem.DisplayMode.window));
                }
        }

        #endregion

        #region Download Files Ex

        /// <summary>
        /// Downloads relative to url_server, with no prefix on the progress text.
        /// </summary>
        public List<DownloadFileInfo> DownloadFiles_RegRu(List<DownloadFileInfo> files, SetReportProgress report, bool skipException = true)
            => DownloadFiles(url_server, string.Empty, files, report, skipException);
        //
        public List<DownloadFileInfo> DownloadFiles_SorceForge(string prefix_for_progress_desc, List<DownloadFileInfo> files, SetReportProgress report, bool skipException = true)
            => DownloadFiles(url_sourceforge, prefix_for_progress_desc, files, report, skipException);

        /// <summary>
        /// Downloads files one at a time and returns only those whose completion event reported no
        /// error. It returns an empty list without a network call when the probe fails. The probe
        /// is forced with manual = true, so it runs even in Local mode.
        /// </summary>
        private List<DownloadFileInfo> DownloadFiles(string server_link, string prefix_for_progress_desc, List<DownloadFileInfo> files, SetReportProgress report, bool skipException)
        {
            var downloaded = new List<DownloadFileInfo>();
            if (checkConnection(true))
            {
                // count, fi and reset are shared with the two handlers below; each file's loop
                // pass sets them before its download starts.
                int count = 0;
                ManualResetEvent reset = null;
                DownloadFileInfo fi = null;

                DownloadProgressChangedEventHandler progress = new DownloadProgressChangedEventHandler((s, e) =>
                {
                    // The text shows the position in the batch and sizes divided by 1000. For
                    // example, with count 2 of 5, 2,500,000 of 4,000,000 bytes gives "[2/5] name:
                    // 62% (2500/4000) Kb".
                    report?.Invoke(e.ProgressPercentage, string.Format($"{(string.IsNullOrWhiteSpace(prefix_for_progress_desc) ? "" : prefix_for_progress_desc + ": ")}[{count}/{files?.Count}] {fi.file_name}: {e.ProgressPercentage}% ({e.BytesReceived / 1000}/{e.TotalBytesToReceive / 1000}) Kb"));
                });

                AsyncCompletedEventHandler completed = new AsyncCompletedEventHandler((s, e) =>
                {
                    // Records the file only on success, then releases the wait in the loop so the
                    // next file can start.
                    if (e.Error != null)
                        ExceptionFunctions.Catch(e.Error, "DownloadFiles");

                    else if (fi != null)
                        downloaded.Add(fi);

                    reset?.Set();
                });

                try
                {
                    // One WebClient is reused for the whole batch, so the handlers are attached
                    // once.
                    using (var downloader = new WebClient { Encoding = Encoding.UTF8 })
                    {
                        downloader.DownloadProgressChanged += progress;
                        downloader.DownloadFileCompleted += completed;

                        foreach (var file in files)
                        {
                            count++;
                            fi = file;
                            // Blocking call
                            using (reset = new ManualResetEvent(false))
                                try
                                {
                                    // The headers are rebuilt on each pass so the "version" header
                                    // is present for every file.
                                    downloader.Headers = CreateHeader();

                                    // Creates the target folder first, so saving into a new
                                    // subfolder does not fail.
                                    string dir = FileDirectoryFunctions.GetDirectoryName(file.file_path);
                                    if (!FileDirectoryFunctions.DirectoryExists(dir))
                                        FileDirectoryFunctions.CreateDirectory(dir);

                                    string url = FixUrl(FileDirectoryFunctions.PathCombine(server_link, file.link));

                                    downloader.DownloadFileAsync(new Uri(url), file.file_path);

                                    // Blocks this thread until the completed handler calls Set,
                                    // turning the async download into one-file-at-a-time order.
                                    reset.WaitOne();
                                }
                                catch (WebException ex)
                                {
                                    ParseWebException(ex);
                                    ExceptionFunctions.Catch(ex, "DownloadFiles");

                                    // Clearing fi and releasing reset mark a file that failed to
                                    // start. The file is never added, and with skipException false
                                    // the error leaves the loop and is logged again and rethrown
                                    // by the outer catch.
                                    fi = null;
                                    reset.Set();
                                    if (!skipException) throw;
                                }
                                catch (Exception ex)
                                {
                                    ExceptionFunctions.Catch(ex, "DownloadFiles");

                                    fi = null;
                                    reset.Set();
                                    if (!skipException) throw;
                                }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ExceptionFunctions.Catch(ex, "DownloadFiles");
                    throw;
                }
            }
            return downloaded;
        }

        #endregion

        #region Download Files From Sites

        /// <summary>
        /// Downloads each key URL of links into folder, naming the file from its dictionary value.
        /// It stops when there are no links, the first key is blank, the probe fails, or
        /// cancellation is requested. Cancellation returns quietly between downloads.
        /// </summary>
        public void DownloadFiles_Sites(string folder, Dictionary<string, string> links, System.Threading.CancellationTokenSource cancel, SetReportProgress report, bool skipException)
        {
            if (links == null) return;
            if (string.IsNullOrWhiteSpace(links.Keys.FirstOrDefault())) return;

            if (checkConnection())
            {
                try
                {
                    Random r = new Random();
                    int count = 0;
                    using (var downloader = new WebClient { Encoding = Encoding.UTF8 })
                    {
                        foreach (var pair in links)
                        {
                            count++;

                            try
                            {
                                // Checked before each download, so a download already in progress
                                // always finishes first.
                                if (cancel?.Token.IsCancellationRequested == true) return;
                                // Reports the 1-based position and the URL, not a percentage.
                                if (report != null)
                                    report(count, pair.Key);

                                byte[] data = downloader.DownloadData(new Uri(FixUrl(pair.Key)));
                                string Name = pair.Value;
                                // Takes the name after "filename=" in Content-Disposition and
                                // drops the quotes; for example, attachment; filename="pack.zip"
                                // gives pack.zip.
                                if (!string.IsNullOrEmpty(downloader.ResponseHeaders["Content-Disposition"]))
                                    Name = downloader.ResponseHeaders["Content-Disposition"]
                                        .Substring(downloader.ResponseHeaders["Content-Disposition"].IndexOf("filename=") + 9)
                                        .Replace("\"", "");

                                // Only the archive type comes from the server name; the base name
                                // always comes from the value. For example, value "mod.bin" and
                                // server name "pack.zip" give "mod.zip"; when no .zip, .rar or .7z
                                // appears, the value is used unchanged.
                                if (Name.ToLower().Contains(".zip")) Name = FileDirectoryFunctions.GetFileNameWithoutExtension(pair.Value) + ".zip";
                                else if (Name.ToLower().Contains(".rar")) Name = FileDirectoryFunctions.GetFileNameWithoutExtension(pair.Value) + ".rar";
                                else if (Name.ToLower().Contains(".7z")) Name = FileDirectoryFunctions.GetFileNameWithoutExtension(pair.Value) + ".7z";
                                else Name = pair.Value;

                                if (!FileDirectoryFunctions.DirectoryExists(folder))
                                    FileDirectoryFunctions.CreateDirectory(folder);

                                string path = FileDirectoryFunctions.PathCombine(folder, Name);
                                // An existing file is rewritten only when its SHA-256 differs from
                                // the downloaded bytes; a write failure here is logged and the
                                // loop goes on.
                                if (FileDirectoryFunctions.FileExists(path))
                                {
                                    // Проверка hash
                                    if (FileDirectoryFunctions.Get_SHA256(path) != FileDirectoryFunctions.Get_SHA256(data))
                                        try
                                        {
                                            FileDirectoryFunctions.FileDelete(path);
                                            FileDirectoryFunctions.WriteAllBytes(path, data);
                                        }
                                        catch (Exception ex)
                                        {
                                            ExceptionFunctions.Catch(ex, "DownloadFiles_Sites");
                                        }
                                }
                                else FileDirectoryFunctions.WriteAllBytes(path, data);
                            }
                            catch (WebException ex)
                            {
                                ParseWebException(ex);
                                ExceptionFunctions.Catch(ex, "DownloadFiles_Sites");

                                // Only web errors can stop the batch, and only when skipException
                                // is false; other errors are logged and the loop continues.
                                if (!skipException) throw;
                            }
                            catch (Exception ex)
                            {
                                ExceptionFunctions.Catch(ex, "DownloadFiles_Sites");
                            }

                            // Waits 2000 to 3499 ms after every link, including the last and
                            // failed ones, so the requests are spaced out.
                            System.Threading.Thread.Sleep(r.Next(2000, 3500));
                        }
                    }
                }
                catch (Exception ex)
                {
                    ExceptionFunctions.Catch(ex, "DownloadFiles_Sites");
                    throw;
                }
            }
        }

        #endregion


        /// <summary>
        /// With skipContentType set to true, the Content-Type header of the content object is
        /// cleared, so the server receives no declared media type.
        /// </summary>
        private void SetHeader(HttpContent content, bool skipContentType = false)
        {
            content.Headers.Add("version", GlobalSettings.currentVer);

            if (skipContentType)
                content.Headers.ContentType = null;
        }

        /// <summary>
        /// skipContentType is accepted but not used; only the "version" header is added.
        /// </summary>
        private void SetHeader(HttpRequestMessage content, bool skipContentType = false)
        {
            content.Headers.Add("version", GlobalSettings.currentVer);
        }

        /// <summary>
        /// Builds a new collection when none is given; a collection passed in is changed in place
        /// and returned.
        /// </summary>
        private WebHeaderCollection CreateHeader(WebHeaderCollection header = null, bool skipContentType = false)
        {
            if (header == null) header = new WebHeaderCollection();

            header.Add("version", GlobalSettings.currentVer);

            if (skipContentType)
                header.Remove(HttpRequestHeader.ContentType);

            return header;
        }

        private string FixUrl(string link)
        {
            // Null passes through as null; for example, "map\preview\abc" becomes
            // "map/preview/abc".
            return link?.Replace("\\", "/");
        }
    }
}
