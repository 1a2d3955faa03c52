/*
 * Holds the application's modules. The provider module is created when Modules is constructed,
 * while notification stays null until CreateModule_Notification is called with a callback.
 */
using SyriZa.Modules.Module_Notification;
using SyriZa.Modules.Module_Provider;

namespace SyriZa.Modules {
  class Modules {
    public Module_Notification.Module_Notification notification { get; private set; }
    public Module_Provider.Module_Provider provider { get; private set; }

    public Modules() {
      CreateModule_Provider();
    }

    public void CreateModule_Notification(ShowNotification showNotification) {
      notification = new Module_Notification.Module_Notification(showNotification);
    }

    private void CreateModule_Provider() {
      provider = new Module_Provider.Module_Provider();
    }
  }
}
