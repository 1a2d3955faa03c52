/*
 * Fetches replay and match listings and single replay cards from third-party sites, with a
 * companion server (url_server) handling each site's specifics: it builds search requests,
 * supplies token data and parses raw HTML into JSON. SearchOnSite gets a request from the
 * search-link endpoint. Except for hostbots, it then calls the subclass's Search once per page and
 * sends each page's HTML to the search-parse endpoint until the reported current page equals the
 * last page. GetReplayInfo fetches one or two cards through GetCard and hands them to the
 * info-parse endpoint. Each subclass fixes siteID and decides how pages are requested and which
 * headers they carry; hostbots is handled entirely by the server.
 */
using SyriZa.Model.Helpers;
using SyriZa.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace SyriZa.Modules.Module_Provider.Providers
{
    namespace ThirdParty
    {
        /// <summary>
        /// Simple id/name pair used for suggestion lists; ToString and ordering both work on the
        /// two strings together.
        /// </summary>
        public class idname : IComparable
        {
            public string id { get; set; }
            public string name { get; set; }

            /// <summary>
            /// A null id renders as empty, so id null with name "x" gives " - x".
            /// </summary>
            public override string ToString()
            {
                return id + " - " + name;
            }

            /// <summary>
            /// A fresh instance has a null id but an empty name.
            /// </summary>
            public idname()
            {
                id = null;
                name = "";
            }

            /// <summary>
            /// Null or non-idname arguments return 1, so they sort before this instance. Otherwise
            /// the concatenation id+name is compared culture-sensitively, so id "1" with name "ab"
            /// and id "1a" with name "b" both become "1ab" and compare equal.
            /// </summary>
            public int CompareTo(object obj)
            {
                if (obj == null) { return 1; }

                idname val = obj as idname;
                if (val == null) { return 1; }

                return (id + name).CompareTo(val.id + val.name);
            }
        }

        /// <summary>
        /// Base class of grabbers for (replays+matches) sites
        /// </summary>
        abstract class Provider_Base : Provider
        {
            /// <summary>
            /// When serialized by Json.NET, site values are written as their names, such as
            /// "rep_tft", rather than as numbers.
            /// </summary>
            [JsonConverter(typeof(StringEnumConverter))]
            public enum site
            {
                wc3info = 0,
                rep_tft = 1,
                rep_roc = 2,
                hostbots = 3
            }

            /// <summary>
            /// Request description returned by the search-link endpoint: the site address to query
            /// and the body that Search sends for every page.
            /// </summary>
            public class searchData
            {
                public string url { get; set; }
                public string body { get; set; }
            }

            /// <summary>
            /// Returned by the info-secure endpoint: a page to fetch for a token and a regular
            /// expression whose first capture group extracts it.
            /// </summary>
            public class securityInfo
            {
                public string token_url { get; set; }
                public string regToken { get; set; }
            }

            /// <summary>
            /// One parsed result page from the server: its replays plus its page position, which
            /// SearchOnSite uses to decide when to stop.
            /// </summary>
            public class replayData
            {
                public class replayInfo
                {
                    public string url_parse { get; set; }

                    public string url_parse_sub { get; set; }

                    public string url { get; set; }
                    public string url_download { get; set; }
                    public string name { get; set; }
                }

                public int page_current { get; set; }
                public int page_full { get; set; }
                public IEnumerable<replayInfo> replays { get; set; }
            }

            /// <summary>
            /// Sent with every server request so the server applies the right site's rules; it also
            /// selects the hostbots branch in both public methods.
            /// </summary>
            public abstract site siteID { get; }
            /// <summary>
            /// The four endpoints on the companion server are search/link, search/parse,
            /// info/secure and info/parse. search/link builds the site request and search/parse
            /// turns result HTML into replayData. info/secure supplies token info and is passed to
            /// Search and GetCard as security_url; info/parse turns card HTML into the final
            /// result.
            /// </summary>
            private string proxy_search_link => FileDirectoryFunctions.PathCombine(url_server, "search", "link");
            private string proxy_search_parse => FileDirectoryFunctions.PathCombine(url_server, "search", "parse");
            private string proxy_info_secure => FileDirectoryFunctions.PathCombine(url_server, "info", "secure");
            private string proxy_info_parse => FileDirectoryFunctions.PathCombine(url_server, "info", "parse");

            /// <summary>
            /// Поиск данных реплеев или матчей (основные докачиваются отдельно)
            /// SearchOnSite -> call Search -> call Search неск раз -> SearchOnSite
            /// </summary>
            public IEnumerable<replayData.replayInfo> SearchOnSite(Model.Helpers.Search.searchParameters param, CancellationToken cancel, SetReportProgress DoReportProgress)
            {
                try
                {
                    // For hostbots the server performs the whole search and returns replays
                    // directly; an empty or missing list falls through to return null.
                    if (siteID == site.hostbots)
                    {
                        // param is serialized to a JSON string with null members dropped and
                        // embedded as a string field, so the server receives it double-encoded
                        // inside the outer request.
                        var s = Send_Json<replayData>(proxy_search_link, new { site = this.siteID, @params = JsonConvert.SerializeObject(param, Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore }) });
                        if (s?.replays?.Count() > 0) { return s.replays; }
                    }
                    else
                    {
                        //stock
                        List<replayData.replayInfo> ret = new List<replayData.replayInfo>();

                        // For the other sites the server only returns the site URL and request
                        // body; the client fetches every page itself.
                        var s = Send_Json<searchData>(proxy_search_link, new { site = this.siteID, @params = JsonConvert.SerializeObject(param, Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore }) });

                        if (s != null)
                        {
                            bool IsStop = false;
                            // Page numbers passed to Search start at 1 because the counter is
                            // incremented before the first request.
                            int pageAdition = 0;

                            //get all pages
                            string add_text = string.Empty;
                            while (!IsStop)
                            {
                                pageAdition++;
                                // Progress is reported as 30 before each fetch and 50 after it,
                                // repeating per page rather than growing.
                                if (DoReportProgress != null) { DoReportProgress(30, add_text + Resources.site_serach_v2_2); }
                                var html = Search(proxy_info_secure, s.url, s.body, pageAdition);
                                // Cancellation or app shutdown returns the replays gathered so far
                                // instead of null.
                                if (cancel.IsCancellationRequested || Settings.Global.GlobalSettings.Instance.app.closing) { return ret; }

                                if (DoReportProgress != null) { DoReportProgress(50, add_text + Resources.site_serach_v2_3); }


                                // The shown Search implementations return an empty string on
                                // failure, so paging ends here and the earlier pages are kept.
                                if (string.IsNullOrWhiteSpace(html))
                                {
                                    // error load
                                    break;
                                }
                                var cut = Send_Json<replayData>(proxy_search_parse, new { site = this.siteID, html = html });
                                if (cut?.replays?.Count() > 0)
                                {
                                    ret.AddRange(cut.replays);
                                }
                                add_text = string.Format("({0}\\{1}) ", cut?.page_current, cut?.page_full);
                                // Stops when the current page equals the last page, for example 5
                                // of 5. If the parse call returned null, both sides are null and
                                // compare equal, so a failed parse also ends the loop.
                                if(cut?.page_current == cut?.page_full) { IsStop = true; }

                                if (cancel.IsCancellationRequested || Settings.Global.GlobalSettings.Instance.app.closing) { return ret; }
                            }

                            return ret;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception thrown in this method discards the pages collected so far, and
                    // the method returns null.
                    ExceptionFunctions.Catch(e, "SearchOnSite");
                }
                return null;
            }

            /// <param name="url_sub">ссылка на Main Set, если выбранная ссылка есть Match Set</param>
            public string GetReplayInfo(string url, string url_sub, SetReportProgress DoReportProgress)
            {
                // Returns the server's parsed text for one card, or null when the main URL is
                // blank, nothing was fetched, or an exception occurred.
                try
                {
                    if (siteID == site.hostbots)
                    {
                        if (string.IsNullOrWhiteSpace(url)) { return null; }

                        if (DoReportProgress != null) { DoReportProgress(0, null); }

                        // For hostbots, GetCard posts the URL straight to the info-parse endpoint,
                        // so its answer is already the final result.
                        return GetCard(proxy_info_parse, url);
                    }
                    else
                    {
                        if (DoReportProgress != null) { DoReportProgress(30, Resources.site_serach_v2_2); }

                        // The main and sub cards are fetched independently; a blank URL is skipped
                        // as null, and a missing sub card still lets the main card be parsed.
                        string html = (string.IsNullOrWhiteSpace(url)) ? null : GetCard(proxy_info_secure, url);
                        string html_sub = string.IsNullOrWhiteSpace(url_sub) ? null : GetCard(proxy_info_secure, url_sub);

                        if (DoReportProgress != null) { DoReportProgress(50, Resources.site_serach_v2_3); }

                        // Without the main card's HTML there is nothing to parse, so the method
                        // returns null even if the sub card loaded.
                        if (!string.IsNullOrWhiteSpace(html))
                        {
                            return Send_Json(proxy_info_parse, new { site = this.siteID, html = html, html_sub = html_sub });
                        }
                    }
                }
                catch (Exception e)
                {
                    ExceptionFunctions.Catch(e, "GetReplayInfo");
                }
                return null;
            }

            /// <summary>
            /// Fetches one result page or one card as text. The shown implementations catch errors
            /// and return an empty string instead of throwing.
            /// </summary>
            protected abstract string Search(string security_url, string url, string request, int page);
            protected abstract string GetCard(string security_url, string url);

            /// <summary>
            /// Returns autocomplete entries for a field type and a typed value; subclasses without
            /// this feature return null.
            /// </summary>
            public abstract List<idname> LoadSuggestions(string type, string value);
        }
    }

    namespace ThirdParty
    {
        class Provider_hostbots : Provider_Base
        {
            public override site siteID => site.hostbots;

            protected override string Search(string security_url, string url, string request, int page)
            {
                // SearchOnSite never calls Search for hostbots, because that branch gets its
                // replays straight from the server.
                throw new NotSupportedException();
            }

            protected override string GetCard(string security_url, string url)
            {
                // Here security_url is the info-parse endpoint, so the server fetches and parses
                // the card in one request.
                return Send_Json(security_url, new { site = site.hostbots, url = url });
            }

            public override List<idname> LoadSuggestions(string type, string value)
            {
                return null;
            }
        }
    }

    namespace ThirdParty
    {
        /// <summary>
        /// Site that needs a session cookie and a CSRF token: each Search and GetCard first obtains
        /// both, then sends its request with matching headers.
        /// </summary>
        class Provider_w3info : Provider_Base
        {
            public override site siteID => site.wc3info;

            protected override string Search(string security_url, string url, string request, int page)
            {
                try
                {
                    string tokenData = string.Empty;
                    // A new token is requested for every page and every card, with no reuse
                    // between calls.
                    var cookie = GetCookiesAndToken(security_url, out tokenData);

                    // The body from search-link is JSON. It is parsed dynamically so the page
                    // field can be set or replaced before re-serializing; page 3 becomes "page":3.
                    dynamic req = JsonConvert.DeserializeObject(request);
                    req.page = page;
                    request = JsonConvert.SerializeObject(req);

                    return Send(url, request, CreateHeader(cookie, tokenData, url));
                }
                catch (Exception e)
                {
                    ExceptionFunctions.Catch(e, "Search");
                }
                return string.Empty;
            }

            protected override string GetCard(string security_url, string url)
            {
                try
                {
                    string tokenData = string.Empty;
                    var cookie = GetCookiesAndToken(security_url, out tokenData);

                    return Get(url, CreateHeader(cookie, tokenData, url));
                }
                catch (Exception e)
                {
                    ExceptionFunctions.Catch(e, "Search");
                }
                return string.Empty;
            }

            /// <summary>
            /// Cookies stored for the root of the URL's scheme and host are joined as name=value
            /// pairs separated by ";". The token goes into X-CSRF-TOKEN. Fixed Accept, Referer,
            /// Content-Type and browser-style User-Agent values complete the set.
            /// </summary>
            System.Net.WebHeaderCollection CreateHeader(System.Net.CookieContainer cookie, string token, string url)
            {
                System.Net.WebHeaderCollection wc = new System.Net.WebHeaderCollection();
                Uri uri = new Uri(url);
                wc.Add(System.Net.HttpRequestHeader.Cookie, string.Join(";", cookie.GetCookies(new Uri(uri.Scheme + "://" + uri.Host)).Cast<System.Net.Cookie>().Select(s => s.Name + "=" + s.Value)));
                wc.Add(System.Net.HttpRequestHeader.Accept, "application/json");
                wc.Add(System.Net.HttpRequestHeader.Referer, "https://warcraft3.info/replays/");
                wc.Add("X-CSRF-TOKEN", token);
                if (!wc.AllKeys.Contains("Content-Type"))
                {
                    wc.Add(System.Net.HttpRequestHeader.ContentType, "application/json");
                }
                wc.Add(System.Net.HttpRequestHeader.UserAgent, "Mozilla/5.0 (Windows NT 6.1; Win64; x64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/75.0.3770.142 Safari/537.36");

                return wc;
            }
            /// <summary>
            /// Asks the server which page holds the token and which pattern extracts it, fetches
            /// that page, and returns the instance's own CookieContainer. If the server info is
            /// missing or the page comes back empty, a new empty container and an empty token are
            /// returned instead.
            /// </summary>
            System.Net.CookieContainer GetCookiesAndToken(string security_url, out string tokenData)
            {
                var secure = Send_Json<securityInfo>(security_url, new { site = siteID });
                System.Net.CookieContainer cookie = new System.Net.CookieContainer();
                tokenData = string.Empty;
                if (secure != null)
                {
                    try
                    {
                        // The token page is fetched without extra headers.
                        tokenData = Get(secure.token_url, null);
                        if (!string.IsNullOrWhiteSpace(tokenData))
                        {
                            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(secure.regToken);
                            // Group 1 of the server-supplied pattern is the token; if nothing
                            // matches, Value is an empty string, so an empty token is sent.
                            tokenData = regex.Match(tokenData).Groups[1].Value;
                            cookie = this.CookieContainer;
                        }
                    }
                    catch (Exception e)
                    {
                        ExceptionFunctions.Catch(e, "GetCookiesAndToken");
                    }
                }

                return cookie;
            }

            public override List<idname> LoadSuggestions(string type, string value)
            {
                return null;
            }
        }
    }

    namespace ThirdParty
    {
        /// <summary>
        /// Site using form-encoded requests with fixed headers and no token; security_url is not
        /// used.
        /// </summary>
        class Provider_w3replays_tft : Provider_Base
        {
            public override site siteID => site.rep_tft;

            protected override string Search(string security_url, string url, string request, int page)
            {
                try
                {
                    // The body from search-link is form data, so the page is appended as another
                    // field; body "a=1" with page 2 is sent as "a=1&page=2".
                    return Send(url, request + $"&page={page}", CreateHeader());
                }
                catch (Exception e)
                {
                    ExceptionFunctions.Catch(e, "Search");
                }
                return string.Empty;
            }

            protected override string GetCard(string security_url, string url)
            {
                try
                {
                    return Get(url, CreateHeader());
                }
                catch (Exception e)
                {
                    ExceptionFunctions.Catch(e, "Search");
                }
                return string.Empty;
            }

            public override List<idname> LoadSuggestions(string type, string value)
            {
                // Starts empty so callers get an empty list rather than null when the request
                // fails or returns nothing.
                List<idname> ret = new List<idname>();
                try
                {
                    var dict = new Dictionary<string, string>();
                    dict.Add("type", type);
                    dict.Add("query", value);
                    string url = "https://tft.w3replayers.com/REST/suggestions_handle.php";
                    // Posts type and query as form fields, and the reply is read as a list of
                    // objects carrying a suggestion field.
                    var resp = Send_Form<List<resptable>>(url, dict, CreateHeader());
                    if (resp != null)
                    {
                        // Suggestions carry no separate id, so the same text fills both id and
                        // name.
                        ret = resp.Select(s => new idname() { id = s.suggestion, name = s.suggestion }).ToList();
                    }
                }
                catch (Exception e)
                {
                    ExceptionFunctions.Catch(e, "LoadSuggestions");
                }
                return ret;
            }

            class resptable
            {
                public string suggestion;
            }

            /// <summary>
            /// Static header set shared by searches, cards and suggestions: JSON accepted, a fixed
            /// Host, a UTF-8 form-encoded body and a browser-style User-Agent.
            /// </summary>
            private static System.Net.WebHeaderCollection CreateHeader()
            {
                System.Net.WebHeaderCollection wc = new System.Net.WebHeaderCollection();
                wc.Add(System.Net.HttpRequestHeader.Accept, "application/json");
                wc.Add(System.Net.HttpRequestHeader.Host, "tft.w3replayers.com");
                wc.Add(System.Net.HttpRequestHeader.ContentType, "application/x-www-form-urlencoded; charset=UTF-8");
                wc.Add(System.Net.HttpRequestHeader.UserAgent, "Mozilla/5.0 (Windows NT 6.1; Win64; x64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/75.0.3770.142 Safari/537.36");

                return wc;
            }
        }
    }
}
