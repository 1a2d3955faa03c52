/*
 * Wraps one template's settings for display in a list. Name, on/off and lock state read and write
 * straight through to the settings held by the inner ATemplateControlVM. The saved flag starts
 * true for locked or passed-in settings and is set true by Save, which also pushes the checkbox
 * choices into the settings.
 */
using SyriZa.Settings.Tool;

namespace SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate
{
    public class ATemplateInfo : OnPropertyChange
    {
        public ATemplateControlVM content { get; set; }

        public bool locked => content.templateData.locked;

        public bool template_on
        {
            get
            {
                return content.templateData.template_on;
            }

            set
            {
                content.templateData.template_on = value;
                OnPropertyChanged("template_on");
            }
        }

        public string id => content.templateData.id;

        public WizardCommand ITemplateTurn
        {
            get
            {
                // Each read returns a new command; running it flips template_on, which writes the
                // settings and raises the change notice.
                return new WizardCommand(() => { template_on = !template_on; });
            }
        }

        public string name
        {
            get
            {
                return content.templateData.name;
            }

            set
            {
                content.templateData.name = value;
                OnPropertyChanged("name");
            }
        }

        public bool saved;

        internal ATemplateInfo(ToolSettings_aTemplate templateData = null)
        {
            content = new ATemplateControlVM(templateData ?? new ToolSettings_aTemplate());
            // A template built without settings gets fresh defaults and starts unsaved unless
            // those defaults are locked.
            saved = (locked || templateData != null);
        }

        internal void Save()
        {
            saved = true;
            content?.Save();
        }
    }
}
