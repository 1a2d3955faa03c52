/*
 * Holds the list of analytics templates shown on the tab and keeps the global settings' aTemplate
 * list in step with it. The constructor first writes three built-in locked templates into the
 * settings. Each one is inserted near the front or overwrites a stored copy with the same id, and
 * the constructor then builds one ATemplateInfo per distinct id. Each command edits listTemplates,
 * then rewrites the settings list from the templates whose saved flag is set, so unsaved new
 * templates stay out of the settings. ACheckBoxTemplate adapts any ICheckBoxTemplate into a
 * labelled check box.
 */
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate.Data;
using SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate.Params;
using SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate.VSType;
using SyriZa.Settings.Tool;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate
{
    public class ATemplateVM : OnPropertyChange, IMainTabContent
    {
        private ObservableCollection<ATemplateInfo> _listTemplates;
        /// <summary>
        /// Commands replace or add to this collection; replacing it raises the change notification
        /// so bound views rebind.
        /// </summary>
        public ObservableCollection<ATemplateInfo> listTemplates
        {
            get
            {
                return this._listTemplates;
            }

            set
            {
                this._listTemplates = value;
                this.OnPropertyChanged("listTemplates");
            }
        }

        private ATemplateInfo _selectedTemplate;
        /// <summary>
        /// Target of ISaveTemplate; it must be set before that command runs.
        /// </summary>
        public ATemplateInfo selectedTemplate
        {
            get
            {
                return _selectedTemplate;
            }
            set
            {
                _selectedTemplate = value;
                OnPropertyChanged("selectedTemplate");
            }
        }

        /// <summary>
        /// Команда сохранения шаблона
        /// </summary>
        public WizardCommand ISaveTemplate
        {
            // A new command object is created each time the property is read.
            get
            {
                return new WizardCommand(() => {
                    // Throws if no template is selected.
                    selectedTemplate.Save();
                    // Copying the same items into a new collection raises listTemplates' change
                    // notification, so views redraw items whose saved state may have changed.
                    listTemplates = new ObservableCollection<ATemplateInfo>(listTemplates);
                    Settings.Global.GlobalSettings.Instance.app.aTemplate =
                    listTemplates.Where(w => w.saved).Select(s => s.content.templateData).ToList();                    
                });
            }
        }

        /// <summary>
        /// Команда по удалении элемента-шаблона
        /// </summary>
        public WizardCommand<String> IRemove
        {
            get
            {
                return new WizardCommand<String>(id => {
                    // Every template with the given id is dropped; an unknown id leaves the list
                    // unchanged but still rewrites the settings.
                    listTemplates = new ObservableCollection<ATemplateInfo>(listTemplates.Where(w => w.id != id));
                    Settings.Global.GlobalSettings.Instance.app.aTemplate =
                    listTemplates.Where(w => w.saved).Select(s => s.content.templateData).ToList();
                });
            }
        }

        /// <summary>
        /// Команда добавления нового шаблона
        /// </summary>
        public WizardCommand INewTemplate
        {
            get
            {
                return new WizardCommand(() => {
                    // The new template starts with no settings and reaches the settings list only
                    // once it is saved.
                    listTemplates.Add(new ATemplateInfo(null));
                    Settings.Global.GlobalSettings.Instance.app.aTemplate =
                        listTemplates.Where(w => w.saved).Select(s => s.content.templateData).ToList();
                });
            }
        }

        /// <summary>
        /// Runs the three built-in blocks in order, and that order matters for the Insert positions
        /// below.
        /// </summary>
        internal ATemplateVM()
        {
            {
                String id = "personalStat";
                Settings.Tool.ToolSettings_aTemplate toolSettings_ATemplate = new Settings.Tool.ToolSettings_aTemplate
                {
                    id = id,
                    locked = true,
                    template_on = true,
                    name = Properties.Resources.PersonalStat,
                    data = new List<EDataType>
                    {
                        EDataType.Map,
                        EDataType.MapWinrate,
                        EDataType.HeroCombWinrate
                    },
                    param = new List<EParamsType>
                    {
                        EParamsType.Comparation,
                        EParamsType.Personal
                    },
                    vs_left = EVSType.Race,
                    vs_right = EVSType.Race
                };

                // A missing entry is put first. An existing one is replaced through FindIndex,
                // which touches only the first match, so stored changes to this template are
                // overwritten on every construction.
                if (Settings.Global.GlobalSettings.Instance.app.aTemplate.Count(c => c.id == id) == 0)
                {
                    Settings.Global.GlobalSettings.Instance.app.aTemplate.Insert(0, toolSettings_ATemplate);
                }
                else
                {
                    Settings.Global.GlobalSettings.Instance.app.aTemplate[Settings.Global.GlobalSettings.Instance.app.aTemplate.FindIndex(c => c.id == id)] = toolSettings_ATemplate;
                }
            }

            {
                String id = "summaryStat";
                Settings.Tool.ToolSettings_aTemplate toolSettings_ATemplate = new Settings.Tool.ToolSettings_aTemplate
                {
                    id = id,
                    locked = true,
                    template_on = true,
                    name = Properties.Resources.SummaryStat,
                    data = new List<EDataType>
                    {
                        EDataType.Map,
                        EDataType.RaceWinrate
                    },
                    param = new List<EParamsType>
                    {
                        EParamsType.Comparation
                    },
                    vs_left = EVSType.Race,
                    vs_right = EVSType.Race
                };

                if (Settings.Global.GlobalSettings.Instance.app.aTemplate.Count(c => c.id == id) == 0)
                {
                    // Index 1 is in range here because the block above guarantees that the
                    // personalStat entry exists.
                    Settings.Global.GlobalSettings.Instance.app.aTemplate.Insert(1, toolSettings_ATemplate);
                }
                else
                {
                    Settings.Global.GlobalSettings.Instance.app.aTemplate[Settings.Global.GlobalSettings.Instance.app.aTemplate.FindIndex(c => c.id == id)] = toolSettings_ATemplate;
                }
            }

            {
                // Unlike the other two built-ins, this template sets no param list.
                String id = "APoohStat";
                Settings.Tool.ToolSettings_aTemplate toolSettings_ATemplate = new Settings.Tool.ToolSettings_aTemplate
                {
                    id = id,
                    locked = true,
                    template_on = true,
                    name = Properties.Resources.analytic_pooh,
                    data = new List<EDataType>
                    {
                        EDataType.Map,
                        EDataType.RaceWinrate,
                        EDataType.HeroEfficiency,
                        EDataType.HeroCombWinrate
                    },
                    vs_left = EVSType.Race,
                    vs_right = EVSType.Race
                };

                if (Settings.Global.GlobalSettings.Instance.app.aTemplate.Count(c => c.id == id) == 0)
                {
                    // Index 2 is in range because the two earlier ids are distinct and both
                    // present, so the list has at least two entries.
                    Settings.Global.GlobalSettings.Instance.app.aTemplate.Insert(2, toolSettings_ATemplate);
                }
                else
                {
                    Settings.Global.GlobalSettings.Instance.app.aTemplate[Settings.Global.GlobalSettings.Instance.app.aTemplate.FindIndex(c => c.id == id)] = toolSettings_ATemplate;
                }
            }

            // GroupBy keeps the first entry per id, so duplicate ids in the settings yield one
            // template each, in first-occurrence order.
            listTemplates = new ObservableCollection<ATemplateInfo>(Settings.Global.GlobalSettings.Instance.app.aTemplate.GroupBy(g => g.id).Select(s =>
            {
                return new ATemplateInfo(s.FirstOrDefault());
            }));
        }
    }

    /// <summary>
    /// Класс, описывающий CheckBox, относящийся к шаблону аналитики
    /// </summary>
    public class ACheckBoxTemplate : Controls.CheckBoxItem<ICheckBoxTemplate>
    {
        /// <summary>
        /// The check box label is the content's display_text; checkedEvent is passed to the base
        /// unchanged.
        /// </summary>
        public ACheckBoxTemplate(ICheckBoxTemplate content, SetValue checkedEvent)
            : base(content.display_text, content, checkedEvent)
        { }
    }
}
