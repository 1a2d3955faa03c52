/*
 * Wraps one private Provider instance and exposes a set of typed providers as read-only
 * properties: version, update, map and replay storage, and several site providers. All of them are
 * created once, in the constructor. Connection checks, site downloads, plain and typed GETs and
 * JSON sends are passed unchanged to the private instance, so callers can use these request
 * methods without holding a Provider of their own.
 */
using SyriZa.Modules.Module_Provider.Providers;
using SyriZa.Modules.Module_Provider.Providers.ThirdParty;
using EvmeRa.Model.Data;
using SyriZa.Model.Helpers;
using System.Collections.Generic;
using System.Threading;

namespace SyriZa.Modules.Module_Provider {
  class Module_Provider {
    /// <summary>
    /// This instance is separate from the typed providers below, and it is the only one the
    /// forwarding methods use.
    /// </summary>
    private Provider provider;
    public Provider_Version version{ get; private set; }
    public Provider_Update update { get; private set; }
    public Provider_MapStorage map_storage { get; private set; }
    public Provider_ReplayStorage replay_storage { get; private set; }
    public Provider_w3info site_w3info { get; private set; }
    public Provider_w3replays_roc site_w3replays_roc { get; private set; }
    public Provider_hostbots site_hostbots { get; private set; }
    public Provider_w3replays_tft site_w3replays_tft { get; private set; }

    public Module_Provider() {
      provider = new Provider();
      version = new Provider_Version();
      update = new Provider_Update();
      map_storage = new Provider_MapStorage();
      replay_storage = new Provider_ReplayStorage();
      site_w3info = new Provider_w3info();
      site_w3replays_roc = new Provider_w3replays_roc();
      site_hostbots = new Provider_hostbots();
      site_w3replays_tft = new Provider_w3replays_tft();
    }

    /// <summary>
    /// manual is passed through as given, and it is false when callers leave it out.
    /// </summary>
    public bool CheckConnection(bool manual = false) {
      return provider.checkConnection(manual);
    }

    public void DownloadFiles_Sites(string folder, Dictionary<string, string> links, CancellationTokenSource cancel, SetReportProgress report, bool skipException) {
      provider.DownloadFiles_Sites(folder, links, cancel, report, skipException);
    }

    public string Get(string url) {
      return provider.Get(url);
    }

    public T Get<T>(string url) where T : class {
      return provider.Get<T>(url);
    }

    public T Send_Json<T>(string url, object data) where T : class {
      return provider.Send_Json<T>(url, data);
    }
  }
}
