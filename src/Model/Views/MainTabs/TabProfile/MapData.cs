namespace SyriZa.Model.Views.MainTabs.TabProfile
{
    // Здесь храним имя карты и альтернативные имена из файла
    public class MapData : OnPropertyChange
    {
        public string name { get; set; }
        public string alter_names { get; set; }

        /// <summary>
        /// This is computed on each read and never announced. Update raises only alter_names.
        /// </summary>
        public string names => name + "," + alter_names;
        // Обновить в интерфейсе альтернативные имена
        public void Update() { OnPropertyChanged("alter_names"); }
    }
}
