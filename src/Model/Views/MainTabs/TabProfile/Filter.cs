namespace SyriZa.Model.Views.MainTabs.TabProfile
{
    // В этом классе храним состояние элементов интерфейса
    public class Filter
    {
        /// <summary>
        /// These are plain properties, so no change notification is raised.
        /// </summary>
        public bool switch_to_text_IsChecked { get; set; }
        public bool selectedRace_IsChecked { get; set; }
        public bool hideHeroes_IsChecked { get; set; }
    }
}
