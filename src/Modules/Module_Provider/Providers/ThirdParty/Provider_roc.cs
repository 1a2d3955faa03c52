/*
 * Search provider for the w3replayers.com replay site. Each request uses the same JSON-accepting,
 * form-encoded header set. Search adds the page number to the request string, GetCard fetches one
 * page by URL, and LoadSuggestions posts a form and maps the returned suggestions. Every method
 * catches exceptions and reports them, then returns an empty string or an empty list.
 */
using SyriZa.Model;
using Helpers = SyriZa.Model.Helpers;

using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace SyriZa.Modules.Module_Provider.Providers.ThirdParty {
	class Provider_w3replays_roc : Provider_Base {
		public override site siteID => site.rep_roc;

		protected override string Search(string security_url, string url, string request, int page) {
			try {
				// The page goes into the request string as one more query parameter, after the
				// caller's parameters.
				request += string.Format("&page={0}", page);
				return Send(url, request, CreateHeader());
			}
			catch (System.Exception e) {
				Helpers.ExceptionFunctions.Catch(e);
			}
			// An empty string marks a failed request.
			return string.Empty;
		}
		protected override string GetCard(string security_url, string url) {
			try {
				return Get(url, CreateHeader());
			}
			catch (System.Exception e) {
				Helpers.ExceptionFunctions.Catch(e, "Search");
			}
			return string.Empty;
		}

		/// <summary>
		/// Posts the suggestion type and query text as form fields. Each returned suggestion
		/// becomes both id and name; a null response or an error gives an empty list.
		/// </summary>
		public override List<idname> LoadSuggestions(string type, string value) {
			List<idname> result = new List<idname>();
			try {
				Dictionary<string, string> keyValues = new Dictionary<string, string>();
				keyValues.Add("type", type);
				keyValues.Add("query", value);
				string url = "https://w3replayers.com/REST/suggestions_handle.php";
				var resp = Send_Form<List<resptable>>(url, keyValues, CreateHeader());
				if (resp != null) {
					result = resp.Select(s => new idname { id = s.suggestion, name = s.suggestion }).ToList();
				}
			}
			catch (System.Exception e) {
				Helpers.ExceptionFunctions.Catch(e);
			}
			return result;
		}
		private WebHeaderCollection CreateHeader() {
			// A new collection is built for every request; it asks for JSON, sends form-encoded
			// bodies and gives a fixed browser user agent and host.
			return new WebHeaderCollection
					{
						{ HttpRequestHeader.Accept,"application/json" },
						{ HttpRequestHeader.Host,"w3replayers.com" },
						{ HttpRequestHeader.ContentType, "application/x-www-form-urlencoded; charset=UTF-8" },
						{ HttpRequestHeader.UserAgent , "Mozilla/5.0 (Windows NT 6.1; Win64; x64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/75.0.3770.142 Safari/537.36" }

					};
		}

		/// <summary>
		/// Shape of one item in the suggestion response array.
		/// </summary>
		class resptable {
			public string suggestion;
		}
	}
}
