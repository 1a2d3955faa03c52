namespace SyriZa.Properties {
    using System;
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, отредактируйте ваш .ResX файл, а затем перезапустите ResGen
    // с параметром /str или перестройте ваш проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, используемый этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SyriZa.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        /// <summary>
        ///   Возвращает или задает язык текущего потока CurrentUICulture для всех
        ///   обращений к ресурсу со строгой типизацией, осуществляемых посредством этого класса ресурса.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap _lock {
            get {
                object obj = ResourceManager.GetObject("_lock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Byte[].
        /// </summary>
        public static byte[] a_Concepto_BoldItalic {
            get {
                object obj = ResourceManager.GetObject("a_Concepto_BoldItalic", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap a1 {
            get {
                object obj = ResourceManager.GetObject("a1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap a2 {
            get {
                object obj = ResourceManager.GetObject("a2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap a3 {
            get {
                object obj = ResourceManager.GetObject("a3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap a4 {
            get {
                object obj = ResourceManager.GetObject("a4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap a5 {
            get {
                object obj = ResourceManager.GetObject("a5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap a6 {
            get {
                object obj = ResourceManager.GetObject("a6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap a7 {
            get {
                object obj = ResourceManager.GetObject("a7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap a8 {
            get {
                object obj = ResourceManager.GetObject("a8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }
        
        public static string about_author {
            get {
                return ResourceManager.GetString("about_author", resourceCulture);
            }
        }
        
        public static string about_credits {
            get {
                return ResourceManager.GetString("about_credits", resourceCulture);
            }
        }
        
        public static string about_feedback {
            get {
                return ResourceManager.GetString("about_feedback", resourceCulture);
            }
        }
        
        public static string about_translators {
            get {
                return ResourceManager.GetString("about_translators", resourceCulture);
            }
        }
        
        public static string about_warn {
            get {
                return ResourceManager.GetString("about_warn", resourceCulture);
            }
        }
        
        public static string act_per_sec {
            get {
                return ResourceManager.GetString("act_per_sec", resourceCulture);
            }
        }
        
        public static string Actions {
            get {
                return ResourceManager.GetString("Actions", resourceCulture);
            }
        }
        
        public static string Add {
            get {
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap add_disable {
            get {
                object obj = ResourceManager.GetObject("add_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap add1 {
            get {
                object obj = ResourceManager.GetObject("add1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string AddNewTag {
            get {
                return ResourceManager.GetString("AddNewTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap addtab {
            get {
                object obj = ResourceManager.GetObject("addtab", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Advanced_Search {
            get {
                return ResourceManager.GetString("Advanced_Search", resourceCulture);
            }
        }
        
        public static string akaPlayers {
            get {
                return ResourceManager.GetString("akaPlayers", resourceCulture);
            }
        }
        
        public static string Alternative_Map_Names {
            get {
                return ResourceManager.GetString("Alternative_Map_Names", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap analysis {
            get {
                object obj = ResourceManager.GetObject("analysis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string analytic_b_create_new_template {
            get {
                return ResourceManager.GetString("analytic_b_create_new_template", resourceCulture);
            }
        }
        
        public static string analytic_pooh {
            get {
                return ResourceManager.GetString("analytic_pooh", resourceCulture);
            }
        }
        
        public static string analytics {
            get {
                return ResourceManager.GetString("analytics", resourceCulture);
            }
        }
        
        public static string analytics_templates {
            get {
                return ResourceManager.GetString("analytics_templates", resourceCulture);
            }
        }
        
        public static string analytics_use_custommaps {
            get {
                return ResourceManager.GetString("analytics_use_custommaps", resourceCulture);
            }
        }
        
        public static string Any_Map {
            get {
                return ResourceManager.GetString("Any_Map", resourceCulture);
            }
        }
        
        public static string Any_Matchup {
            get {
                return ResourceManager.GetString("Any_Matchup", resourceCulture);
            }
        }
        
        public static string APM {
            get {
                return ResourceManager.GetString("APM", resourceCulture);
            }
        }
        
        public static string APMChartSize {
            get {
                return ResourceManager.GetString("APMChartSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap apple_touch_icon {
            get {
                object obj = ResourceManager.GetObject("apple_touch_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ApplyFilter {
            get {
                return ResourceManager.GetString("ApplyFilter", resourceCulture);
            }
        }
        
        public static string Area {
            get {
                return ResourceManager.GetString("Area", resourceCulture);
            }
        }
        
        public static string Assigned {
            get {
                return ResourceManager.GetString("Assigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap assoc_exe {
            get {
                object obj = ResourceManager.GetObject("assoc_exe", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap assoc_exe_disabled {
            get {
                object obj = ResourceManager.GetObject("assoc_exe_disabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap assoc_nwg {
            get {
                object obj = ResourceManager.GetObject("assoc_nwg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap assoc_rt {
            get {
                object obj = ResourceManager.GetObject("assoc_rt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap assoc_rt_disabled {
            get {
                object obj = ResourceManager.GetObject("assoc_rt_disabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap assoc_w3g {
            get {
                object obj = ResourceManager.GetObject("assoc_w3g", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap assoc_wc3 {
            get {
                object obj = ResourceManager.GetObject("assoc_wc3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap assoc_wc3_disabled {
            get {
                object obj = ResourceManager.GetObject("assoc_wc3_disabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Associate {
            get {
                return ResourceManager.GetString("Associate", resourceCulture);
            }
        }
        
        public static string AssocStat_complited {
            get {
                return ResourceManager.GetString("AssocStat_complited", resourceCulture);
            }
        }
        
        public static string AssocStat_not_run_in_game_complited {
            get {
                return ResourceManager.GetString("AssocStat_not_run_in_game_complited", resourceCulture);
            }
        }
        
        public static string AssocStat_run_in_game_complited {
            get {
                return ResourceManager.GetString("AssocStat_run_in_game_complited", resourceCulture);
            }
        }
        
        public static string AssocStat_unassoc_complited {
            get {
                return ResourceManager.GetString("AssocStat_unassoc_complited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap at_eff_hero {
            get {
                object obj = ResourceManager.GetObject("at_eff_hero", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap at_vs_hero {
            get {
                object obj = ResourceManager.GetObject("at_vs_hero", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap at_vs_race {
            get {
                object obj = ResourceManager.GetObject("at_vs_race", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap at_winr_hero {
            get {
                object obj = ResourceManager.GetObject("at_winr_hero", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap at_winr_race {
            get {
                object obj = ResourceManager.GetObject("at_winr_race", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string atemplate_ComparisonTable {
            get {
                return ResourceManager.GetString("atemplate_ComparisonTable", resourceCulture);
            }
        }
        
        public static string atemplate_data {
            get {
                return ResourceManager.GetString("atemplate_data", resourceCulture);
            }
        }
        
        public static string atemplate_headers {
            get {
                return ResourceManager.GetString("atemplate_headers", resourceCulture);
            }
        }
        
        public static string atemplate_params {
            get {
                return ResourceManager.GetString("atemplate_params", resourceCulture);
            }
        }
        
        public static string atemplate_title {
            get {
                return ResourceManager.GetString("atemplate_title", resourceCulture);
            }
        }
        
        public static string atemplate_turn_off_button {
            get {
                return ResourceManager.GetString("atemplate_turn_off_button", resourceCulture);
            }
        }
        
        public static string atemplate_turn_on_button {
            get {
                return ResourceManager.GetString("atemplate_turn_on_button", resourceCulture);
            }
        }
        
        public static string AutoCheckFolder {
            get {
                return ResourceManager.GetString("AutoCheckFolder", resourceCulture);
            }
        }
        
        public static string AutoRename {
            get {
                return ResourceManager.GetString("AutoRename", resourceCulture);
            }
        }
        
        public static string AutoUpdate {
            get {
                return ResourceManager.GetString("AutoUpdate", resourceCulture);
            }
        }
        
        public static string Avg_APM {
            get {
                return ResourceManager.GetString("Avg_APM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap background {
            get {
                object obj = ResourceManager.GetObject("background", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string BestTeammate {
            get {
                return ResourceManager.GetString("BestTeammate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap bnet {
            get {
                object obj = ResourceManager.GetObject("bnet", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Bot {
            get {
                return ResourceManager.GetString("Bot", resourceCulture);
            }
        }
        
        public static string Browse {
            get {
                return ResourceManager.GetString("Browse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap brush {
            get {
                object obj = ResourceManager.GetObject("brush", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Builds {
            get {
                return ResourceManager.GetString("Builds", resourceCulture);
            }
        }
        
        public static string Calculate {
            get {
                return ResourceManager.GetString("Calculate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap calculate_disable {
            get {
                object obj = ResourceManager.GetObject("calculate_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap calculate_off {
            get {
                object obj = ResourceManager.GetObject("calculate_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap calculate1 {
            get {
                object obj = ResourceManager.GetObject("calculate1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Canceled_manually {
            get {
                return ResourceManager.GetString("Canceled_manually", resourceCulture);
            }
        }
        
        public static string Cancels {
            get {
                return ResourceManager.GetString("Cancels", resourceCulture);
            }
        }
        
        public static string Category {
            get {
                return ResourceManager.GetString("Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap change_param_in_map {
            get {
                object obj = ResourceManager.GetObject("change_param_in_map", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap change_param_in_map_disable {
            get {
                object obj = ResourceManager.GetObject("change_param_in_map_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Chat {
            get {
                return ResourceManager.GetString("Chat", resourceCulture);
            }
        }
        
        public static string Chat_Message {
            get {
                return ResourceManager.GetString("Chat_Message", resourceCulture);
            }
        }
        
        public static string chb_dont_show_again {
            get {
                return ResourceManager.GetString("chb_dont_show_again", resourceCulture);
            }
        }
        
        public static string Check {
            get {
                return ResourceManager.GetString("Check", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap check_update {
            get {
                object obj = ResourceManager.GetObject("check_update", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap check_update_disabled {
            get {
                object obj = ResourceManager.GetObject("check_update_disabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string CheckingUpdates {
            get {
                return ResourceManager.GetString("CheckingUpdates", resourceCulture);
            }
        }
        
        public static string checksum {
            get {
                return ResourceManager.GetString("checksum", resourceCulture);
            }
        }
        
        public static string ClearFilter {
            get {
                return ResourceManager.GetString("ClearFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap close {
            get {
                object obj = ResourceManager.GetObject("close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Close_All_Tabs {
            get {
                return ResourceManager.GetString("Close_All_Tabs", resourceCulture);
            }
        }
        
        public static string Color {
            get {
                return ResourceManager.GetString("Color", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap connect {
            get {
                object obj = ResourceManager.GetObject("connect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Controller {
            get {
                return ResourceManager.GetString("Controller", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap convert {
            get {
                object obj = ResourceManager.GetObject("convert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap convert_disable {
            get {
                object obj = ResourceManager.GetObject("convert_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap copy1 {
            get {
                object obj = ResourceManager.GetObject("copy1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string CopyFilePath {
            get {
                return ResourceManager.GetString("CopyFilePath", resourceCulture);
            }
        }
        
        public static string CopyFilePathSuccess {
            get {
                return ResourceManager.GetString("CopyFilePathSuccess", resourceCulture);
            }
        }
        
        public static string Count {
            get {
                return ResourceManager.GetString("Count", resourceCulture);
            }
        }
        
        public static string Created_time {
            get {
                return ResourceManager.GetString("Created_time", resourceCulture);
            }
        }
        
        public static string Creator {
            get {
                return ResourceManager.GetString("Creator", resourceCulture);
            }
        }
        
        public static string CreepingRoute {
            get {
                return ResourceManager.GetString("CreepingRoute", resourceCulture);
            }
        }
        
        public static string Creeps {
            get {
                return ResourceManager.GetString("Creeps", resourceCulture);
            }
        }
        
        public static string current_game_ver {
            get {
                return ResourceManager.GetString("current_game_ver", resourceCulture);
            }
        }
        
        public static string d_Computer {
            get {
                return ResourceManager.GetString("d_Computer", resourceCulture);
            }
        }
        
        public static string d_Disconnected {
            get {
                return ResourceManager.GetString("d_Disconnected", resourceCulture);
            }
        }
        
        public static string d_Easy {
            get {
                return ResourceManager.GetString("d_Easy", resourceCulture);
            }
        }
        
        public static string d_Hard {
            get {
                return ResourceManager.GetString("d_Hard", resourceCulture);
            }
        }
        
        public static string d_Left_voluntarily {
            get {
                return ResourceManager.GetString("d_Left_voluntarily", resourceCulture);
            }
        }
        
        public static string d_Lose {
            get {
                return ResourceManager.GetString("d_Lose", resourceCulture);
            }
        }
        
        public static string d_Lose_lost_all_buildings {
            get {
                return ResourceManager.GetString("d_Lose_lost_all_buildings", resourceCulture);
            }
        }
        
        public static string d_Normal {
            get {
                return ResourceManager.GetString("d_Normal", resourceCulture);
            }
        }
        
        public static string d_Observer {
            get {
                return ResourceManager.GetString("d_Observer", resourceCulture);
            }
        }
        
        public static string d_Player {
            get {
                return ResourceManager.GetString("d_Player", resourceCulture);
            }
        }
        
        public static string d_Tie {
            get {
                return ResourceManager.GetString("d_Tie", resourceCulture);
            }
        }
        
        public static string d_Win {
            get {
                return ResourceManager.GetString("d_Win", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap dcgame {
            get {
                object obj = ResourceManager.GetObject("dcgame", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Debug {
            get {
                return ResourceManager.GetString("Debug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Byte[].
        /// </summary>
        public static byte[] default_filter {
            get {
                object obj = ResourceManager.GetObject("default_filter", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap delete1 {
            get {
                object obj = ResourceManager.GetObject("delete1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string desc_About {
            get {
                return ResourceManager.GetString("desc_About", resourceCulture);
            }
        }
        
        public static string desc_analytic_common {
            get {
                return ResourceManager.GetString("desc_analytic_common", resourceCulture);
            }
        }
        
        public static string desc_analytic_filter_tabs {
            get {
                return ResourceManager.GetString("desc_analytic_filter_tabs", resourceCulture);
            }
        }
        
        public static string desc_analytic_hero {
            get {
                return ResourceManager.GetString("desc_analytic_hero", resourceCulture);
            }
        }
        
        public static string desc_analytic_heroEff {
            get {
                return ResourceManager.GetString("desc_analytic_heroEff", resourceCulture);
            }
        }
        
        public static string desc_analytic_map {
            get {
                return ResourceManager.GetString("desc_analytic_map", resourceCulture);
            }
        }
        
        public static string desc_analytic_winrate {
            get {
                return ResourceManager.GetString("desc_analytic_winrate", resourceCulture);
            }
        }
        
        public static string desc_analytics {
            get {
                return ResourceManager.GetString("desc_analytics", resourceCulture);
            }
        }
        
        public static string desc_analytics_module {
            get {
                return ResourceManager.GetString("desc_analytics_module", resourceCulture);
            }
        }
        
        public static string desc_analytics_templates {
            get {
                return ResourceManager.GetString("desc_analytics_templates", resourceCulture);
            }
        }
        
        public static string desc_assoc {
            get {
                return ResourceManager.GetString("desc_assoc", resourceCulture);
            }
        }
        
        public static string desc_assoc_nwg {
            get {
                return ResourceManager.GetString("desc_assoc_nwg", resourceCulture);
            }
        }
        
        public static string desc_assoc_w3g {
            get {
                return ResourceManager.GetString("desc_assoc_w3g", resourceCulture);
            }
        }
        
        public static string desc_AutoRename {
            get {
                return ResourceManager.GetString("desc_AutoRename", resourceCulture);
            }
        }
        
        public static string desc_doubleclick {
            get {
                return ResourceManager.GetString("desc_doubleclick", resourceCulture);
            }
        }
        
        public static string desc_Game_Version_Tool {
            get {
                return ResourceManager.GetString("desc_Game_Version_Tool", resourceCulture);
            }
        }
        
        public static string desc_General {
            get {
                return ResourceManager.GetString("desc_General", resourceCulture);
            }
        }
        
        public static string desc_General_Remote {
            get {
                return ResourceManager.GetString("desc_General_Remote", resourceCulture);
            }
        }
        
        public static string desc_General_SearchHistory {
            get {
                return ResourceManager.GetString("desc_General_SearchHistory", resourceCulture);
            }
        }
        
        public static string desc_hide_in_tray {
            get {
                return ResourceManager.GetString("desc_hide_in_tray", resourceCulture);
            }
        }
        
        public static string desc_lang {
            get {
                return ResourceManager.GetString("desc_lang", resourceCulture);
            }
        }
        
        public static string desc_lastReplay_settings {
            get {
                return ResourceManager.GetString("desc_lastReplay_settings", resourceCulture);
            }
        }
        
        public static string desc_local_search_filter {
            get {
                return ResourceManager.GetString("desc_local_search_filter", resourceCulture);
            }
        }
        
        public static string desc_map_storage {
            get {
                return ResourceManager.GetString("desc_map_storage", resourceCulture);
            }
        }
        
        public static string desc_menu_button_add {
            get {
                return ResourceManager.GetString("desc_menu_button_add", resourceCulture);
            }
        }
        
        public static string desc_menu_button_all {
            get {
                return ResourceManager.GetString("desc_menu_button_all", resourceCulture);
            }
        }
        
        public static string desc_menu_button_next {
            get {
                return ResourceManager.GetString("desc_menu_button_next", resourceCulture);
            }
        }
        
        public static string desc_menu_button_prev {
            get {
                return ResourceManager.GetString("desc_menu_button_prev", resourceCulture);
            }
        }
        
        public static string desc_ms_file_status {
            get {
                return ResourceManager.GetString("desc_ms_file_status", resourceCulture);
            }
        }
        
        public static string desc_ms_filesize {
            get {
                return ResourceManager.GetString("desc_ms_filesize", resourceCulture);
            }
        }
        
        public static string desc_ms_hash {
            get {
                return ResourceManager.GetString("desc_ms_hash", resourceCulture);
            }
        }
        
        public static string desc_ms_server_status {
            get {
                return ResourceManager.GetString("desc_ms_server_status", resourceCulture);
            }
        }
        
        public static string desc_ms_share_button {
            get {
                return ResourceManager.GetString("desc_ms_share_button", resourceCulture);
            }
        }
        
        public static string desc_param_filter_analytics {
            get {
                return ResourceManager.GetString("desc_param_filter_analytics", resourceCulture);
            }
        }
        
        public static string desc_param_map_altername {
            get {
                return ResourceManager.GetString("desc_param_map_altername", resourceCulture);
            }
        }
        
        public static string desc_param_map_customname {
            get {
                return ResourceManager.GetString("desc_param_map_customname", resourceCulture);
            }
        }
        
        public static string desc_param_mingamelength {
            get {
                return ResourceManager.GetString("desc_param_mingamelength", resourceCulture);
            }
        }
        
        public static string desc_Profile {
            get {
                return ResourceManager.GetString("desc_Profile", resourceCulture);
            }
        }
        
        public static string desc_Rename {
            get {
                return ResourceManager.GetString("desc_Rename", resourceCulture);
            }
        }
        
        public static string desc_rename_addTag {
            get {
                return ResourceManager.GetString("desc_rename_addTag", resourceCulture);
            }
        }
        
        public static string desc_rename_lastReplay {
            get {
                return ResourceManager.GetString("desc_rename_lastReplay", resourceCulture);
            }
        }
        
        public static string desc_rename_moveTag {
            get {
                return ResourceManager.GetString("desc_rename_moveTag", resourceCulture);
            }
        }
        
        public static string desc_rename_rename {
            get {
                return ResourceManager.GetString("desc_rename_rename", resourceCulture);
            }
        }
        
        public static string desc_rename_renameTab {
            get {
                return ResourceManager.GetString("desc_rename_renameTab", resourceCulture);
            }
        }
        
        public static string desc_rename_symbolCount {
            get {
                return ResourceManager.GetString("desc_rename_symbolCount", resourceCulture);
            }
        }
        
        public static string desc_rename_template_enemy {
            get {
                return ResourceManager.GetString("desc_rename_template_enemy", resourceCulture);
            }
        }
        
        public static string desc_rename_template_filename {
            get {
                return ResourceManager.GetString("desc_rename_template_filename", resourceCulture);
            }
        }
        
        public static string desc_rename_template_player {
            get {
                return ResourceManager.GetString("desc_rename_template_player", resourceCulture);
            }
        }
        
        public static string desc_rename_template_playerCount {
            get {
                return ResourceManager.GetString("desc_rename_template_playerCount", resourceCulture);
            }
        }
        
        public static string desc_rename_template_preview {
            get {
                return ResourceManager.GetString("desc_rename_template_preview", resourceCulture);
            }
        }
        
        public static string desc_rename_template_team {
            get {
                return ResourceManager.GetString("desc_rename_template_team", resourceCulture);
            }
        }
        
        public static string desc_rename_templateTab {
            get {
                return ResourceManager.GetString("desc_rename_templateTab", resourceCulture);
            }
        }
        
        public static string desc_scan_proc {
            get {
                return ResourceManager.GetString("desc_scan_proc", resourceCulture);
            }
        }
        
        public static string desc_Settings {
            get {
                return ResourceManager.GetString("desc_Settings", resourceCulture);
            }
        }
        
        public static string desc_share_button {
            get {
                return ResourceManager.GetString("desc_share_button", resourceCulture);
            }
        }
        
        public static string desc_tabcontrol_scroll {
            get {
                return ResourceManager.GetString("desc_tabcontrol_scroll", resourceCulture);
            }
        }
        
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap disconnect {
            get {
                object obj = ResourceManager.GetObject("disconnect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap discord {
            get {
                object obj = ResourceManager.GetObject("discord", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string DoubleClickOnReplay {
            get {
                return ResourceManager.GetString("DoubleClickOnReplay", resourceCulture);
            }
        }
        
        public static string Download {
            get {
                return ResourceManager.GetString("Download", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap download_disable {
            get {
                object obj = ResourceManager.GetObject("download_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap download1 {
            get {
                object obj = ResourceManager.GetObject("download1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string DownloadError {
            get {
                return ResourceManager.GetString("DownloadError", resourceCulture);
            }
        }
        
        public static string downloadProgress {
            get {
                return ResourceManager.GetString("downloadProgress", resourceCulture);
            }
        }
        
        public static string Duration {
            get {
                return ResourceManager.GetString("Duration", resourceCulture);
            }
        }
        
        public static string Efficiency {
            get {
                return ResourceManager.GetString("Efficiency", resourceCulture);
            }
        }
        
        public static string Efficiency_hero_usage {
            get {
                return ResourceManager.GetString("Efficiency_hero_usage", resourceCulture);
            }
        }
        
        public static string Efficiency_heroes {
            get {
                return ResourceManager.GetString("Efficiency_heroes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ELF_30 {
            get {
                object obj = ResourceManager.GetObject("ELF_30", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap email {
            get {
                object obj = ResourceManager.GetObject("email", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string EnemyTemplate {
            get {
                return ResourceManager.GetString("EnemyTemplate", resourceCulture);
            }
        }
        
        public static string err_file_not_found {
            get {
                return ResourceManager.GetString("err_file_not_found", resourceCulture);
            }
        }
        
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        public static string error_checking {
            get {
                return ResourceManager.GetString("error_checking", resourceCulture);
            }
        }
        
        public static string error_file_bussy {
            get {
                return ResourceManager.GetString("error_file_bussy", resourceCulture);
            }
        }
        
        public static string error_loadMapDB {
            get {
                return ResourceManager.GetString("error_loadMapDB", resourceCulture);
            }
        }
        
        public static string error_send {
            get {
                return ResourceManager.GetString("error_send", resourceCulture);
            }
        }
        
        public static string Event {
            get {
                return ResourceManager.GetString("Event", resourceCulture);
            }
        }
        
        public static string Example {
            get {
                return ResourceManager.GetString("Example", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap extend {
            get {
                object obj = ResourceManager.GetObject("extend", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap extend_black {
            get {
                object obj = ResourceManager.GetObject("extend_black", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ExtendedInfo {
            get {
                return ResourceManager.GetString("ExtendedInfo", resourceCulture);
            }
        }
        
        public static string FactRace {
            get {
                return ResourceManager.GetString("FactRace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap faq {
            get {
                object obj = ResourceManager.GetObject("faq", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string faq_switcher {
            get {
                return ResourceManager.GetString("faq_switcher", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap faq2 {
            get {
                object obj = ResourceManager.GetObject("faq2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap faq3 {
            get {
                object obj = ResourceManager.GetObject("faq3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap file {
            get {
                object obj = ResourceManager.GetObject("file", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string File_Size {
            get {
                return ResourceManager.GetString("File_Size", resourceCulture);
            }
        }
        
        public static string file_stat_exists {
            get {
                return ResourceManager.GetString("file_stat_exists", resourceCulture);
            }
        }
        
        public static string file_stat_wrongfile {
            get {
                return ResourceManager.GetString("file_stat_wrongfile", resourceCulture);
            }
        }
        
        public static string FileName {
            get {
                return ResourceManager.GetString("FileName", resourceCulture);
            }
        }
        
        public static string FileNameTemplate {
            get {
                return ResourceManager.GetString("FileNameTemplate", resourceCulture);
            }
        }
        
        public static string FilePath {
            get {
                return ResourceManager.GetString("FilePath", resourceCulture);
            }
        }
        
        public static string Files_found {
            get {
                return ResourceManager.GetString("Files_found", resourceCulture);
            }
        }
        
        public static string FileType {
            get {
                return ResourceManager.GetString("FileType", resourceCulture);
            }
        }
        
        public static string Filter {
            get {
                return ResourceManager.GetString("Filter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap filter2 {
            get {
                object obj = ResourceManager.GetObject("filter2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Icon.
        /// </summary>
        public static System.Drawing.Icon folder {
            get {
                object obj = ResourceManager.GetObject("folder", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap folder_disable {
            get {
                object obj = ResourceManager.GetObject("folder_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap folder_view {
            get {
                object obj = ResourceManager.GetObject("folder_view", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap folder_view_disable {
            get {
                object obj = ResourceManager.GetObject("folder_view_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap folder_w {
            get {
                object obj = ResourceManager.GetObject("folder_w", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap folder1 {
            get {
                object obj = ResourceManager.GetObject("folder1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string FolderExists {
            get {
                return ResourceManager.GetString("FolderExists", resourceCulture);
            }
        }
        
        public static string FolderStr {
            get {
                return ResourceManager.GetString("FolderStr", resourceCulture);
            }
        }
        
        public static string FolderView {
            get {
                return ResourceManager.GetString("FolderView", resourceCulture);
            }
        }
        
        public static string From {
            get {
                return ResourceManager.GetString("From", resourceCulture);
            }
        }
        
        public static string fullstat_desc {
            get {
                return ResourceManager.GetString("fullstat_desc", resourceCulture);
            }
        }
        
        public static string Game_Length {
            get {
                return ResourceManager.GetString("Game_Length", resourceCulture);
            }
        }
        
        public static string Game_Length_Sec {
            get {
                return ResourceManager.GetString("Game_Length_Sec", resourceCulture);
            }
        }
        
        public static string Game_Mode {
            get {
                return ResourceManager.GetString("Game_Mode", resourceCulture);
            }
        }
        
        public static string Game_Name {
            get {
                return ResourceManager.GetString("Game_Name", resourceCulture);
            }
        }
        
        public static string Game_Type {
            get {
                return ResourceManager.GetString("Game_Type", resourceCulture);
            }
        }
        
        public static string Game_Version {
            get {
                return ResourceManager.GetString("Game_Version", resourceCulture);
            }
        }
        
        public static string Game_Version_Tool {
            get {
                return ResourceManager.GetString("Game_Version_Tool", resourceCulture);
            }
        }
        
        public static string Games {
            get {
                return ResourceManager.GetString("Games", resourceCulture);
            }
        }
        
        public static string General {
            get {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }
        
        public static string general_info {
            get {
                return ResourceManager.GetString("general_info", resourceCulture);
            }
        }
        
        public static string Groups {
            get {
                return ResourceManager.GetString("Groups", resourceCulture);
            }
        }
        
        public static string Handicap {
            get {
                return ResourceManager.GetString("Handicap", resourceCulture);
            }
        }
        
        public static string hash {
            get {
                return ResourceManager.GetString("hash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap header {
            get {
                object obj = ResourceManager.GetObject("header", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string HeatMap {
            get {
                return ResourceManager.GetString("HeatMap", resourceCulture);
            }
        }
        
        public static string HeatMapDesc {
            get {
                return ResourceManager.GetString("HeatMapDesc", resourceCulture);
            }
        }
        
        public static string Hero {
            get {
                return ResourceManager.GetString("Hero", resourceCulture);
            }
        }
        
        public static string HeroCombinationWinrate {
            get {
                return ResourceManager.GetString("HeroCombinationWinrate", resourceCulture);
            }
        }
        
        public static string Heroes {
            get {
                return ResourceManager.GetString("Heroes", resourceCulture);
            }
        }
        
        public static string HeroFirstSkill {
            get {
                return ResourceManager.GetString("HeroFirstSkill", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap histsearch {
            get {
                object obj = ResourceManager.GetObject("histsearch", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap homepage {
            get {
                object obj = ResourceManager.GetObject("homepage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Hotkey {
            get {
                return ResourceManager.GetString("Hotkey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap HU_30 {
            get {
                object obj = ResourceManager.GetObject("HU_30", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Icon.
        /// </summary>
        public static System.Drawing.Icon icon {
            get {
                object obj = ResourceManager.GetObject("icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static string Include_Sub_Folders {
            get {
                return ResourceManager.GetString("Include_Sub_Folders", resourceCulture);
            }
        }
        
        public static string InGameIntegration {
            get {
                return ResourceManager.GetString("InGameIntegration", resourceCulture);
            }
        }
        
        public static string InGameIntegration_desc {
            get {
                return ResourceManager.GetString("InGameIntegration_desc", resourceCulture);
            }
        }
        
        public static string InGameIntegration_faq {
            get {
                return ResourceManager.GetString("InGameIntegration_faq", resourceCulture);
            }
        }
        
        public static string InGameIntegration_MenuSettings {
            get {
                return ResourceManager.GetString("InGameIntegration_MenuSettings", resourceCulture);
            }
        }
        
        public static string InGameIntegration_MenuSettings_Buttons_Last {
            get {
                return ResourceManager.GetString("InGameIntegration_MenuSettings_Buttons_Last", resourceCulture);
            }
        }
        
        public static string InGameIntegration_Off {
            get {
                return ResourceManager.GetString("InGameIntegration_Off", resourceCulture);
            }
        }
        
        public static string InGameIntegration_Offed {
            get {
                return ResourceManager.GetString("InGameIntegration_Offed", resourceCulture);
            }
        }
        
        public static string InGameIntegration_On {
            get {
                return ResourceManager.GetString("InGameIntegration_On", resourceCulture);
            }
        }
        
        public static string InGameIntegration_Oned {
            get {
                return ResourceManager.GetString("InGameIntegration_Oned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap install {
            get {
                object obj = ResourceManager.GetObject("install", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Instruction {
            get {
                return ResourceManager.GetString("Instruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap integration {
            get {
                object obj = ResourceManager.GetObject("integration", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Internet_Status_off {
            get {
                return ResourceManager.GetString("Internet_Status_off", resourceCulture);
            }
        }
        
        public static string Internet_Status_on {
            get {
                return ResourceManager.GetString("Internet_Status_on", resourceCulture);
            }
        }
        
        public static string Is_Public_Game {
            get {
                return ResourceManager.GetString("Is_Public_Game", resourceCulture);
            }
        }
        
        public static string IsRenameLastReplay {
            get {
                return ResourceManager.GetString("IsRenameLastReplay", resourceCulture);
            }
        }
        
        public static string Items {
            get {
                return ResourceManager.GetString("Items", resourceCulture);
            }
        }
        
        public static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        public static string LastKeyBindAssign {
            get {
                return ResourceManager.GetString("LastKeyBindAssign", resourceCulture);
            }
        }
        
        public static string lastReplay_settings {
            get {
                return ResourceManager.GetString("lastReplay_settings", resourceCulture);
            }
        }
        
        public static string LastReplayWasRenamed {
            get {
                return ResourceManager.GetString("LastReplayWasRenamed", resourceCulture);
            }
        }
        
        public static string Leave_Reason {
            get {
                return ResourceManager.GetString("Leave_Reason", resourceCulture);
            }
        }
        
        public static string level {
            get {
                return ResourceManager.GetString("level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap loading {
            get {
                object obj = ResourceManager.GetObject("loading", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string loading_createdb {
            get {
                return ResourceManager.GetString("loading_createdb", resourceCulture);
            }
        }
        
        public static string Loading_Error_Disabled_Feature {
            get {
                return ResourceManager.GetString("Loading_Error_Disabled_Feature", resourceCulture);
            }
        }
        
        public static string Loading_Error_Disabled_Module {
            get {
                return ResourceManager.GetString("Loading_Error_Disabled_Module", resourceCulture);
            }
        }
        
        public static string Loading_proc_localData {
            get {
                return ResourceManager.GetString("Loading_proc_localData", resourceCulture);
            }
        }
        
        public static string Loading_proc_localData_images {
            get {
                return ResourceManager.GetString("Loading_proc_localData_images", resourceCulture);
            }
        }
        
        public static string Loading_proc_remote_common {
            get {
                return ResourceManager.GetString("Loading_proc_remote_common", resourceCulture);
            }
        }
        
        public static string Loading_proc_remoteMapDB {
            get {
                return ResourceManager.GetString("Loading_proc_remoteMapDB", resourceCulture);
            }
        }
        
        public static string Loading_proc_startApp {
            get {
                return ResourceManager.GetString("Loading_proc_startApp", resourceCulture);
            }
        }
        
        public static string Loading_proc_switcherData {
            get {
                return ResourceManager.GetString("Loading_proc_switcherData", resourceCulture);
            }
        }
        
        public static string loading_replay_data {
            get {
                return ResourceManager.GetString("loading_replay_data", resourceCulture);
            }
        }
        
        public static string LoadingDataError {
            get {
                return ResourceManager.GetString("LoadingDataError", resourceCulture);
            }
        }
        
        public static string Local_Folder {
            get {
                return ResourceManager.GetString("Local_Folder", resourceCulture);
            }
        }
        
        public static string Loses {
            get {
                return ResourceManager.GetString("Loses", resourceCulture);
            }
        }
        
        public static string Map {
            get {
                return ResourceManager.GetString("Map", resourceCulture);
            }
        }
        
        public static string map_desc {
            get {
                return ResourceManager.GetString("map_desc", resourceCulture);
            }
        }
        
        public static string Map_Name {
            get {
                return ResourceManager.GetString("Map_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap map_name_alter {
            get {
                object obj = ResourceManager.GetObject("map_name_alter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string map_stat_dub {
            get {
                return ResourceManager.GetString("map_stat_dub", resourceCulture);
            }
        }
        
        public static string map_stat_notmap {
            get {
                return ResourceManager.GetString("map_stat_notmap", resourceCulture);
            }
        }
        
        public static string map_status_file {
            get {
                return ResourceManager.GetString("map_status_file", resourceCulture);
            }
        }
        
        public static string map_status_server {
            get {
                return ResourceManager.GetString("map_status_server", resourceCulture);
            }
        }
        
        public static string map_storage {
            get {
                return ResourceManager.GetString("map_storage", resourceCulture);
            }
        }
        
        public static string map_uploaded {
            get {
                return ResourceManager.GetString("map_uploaded", resourceCulture);
            }
        }
        
        public static string Maps {
            get {
                return ResourceManager.GetString("Maps", resourceCulture);
            }
        }
        
        public static string maps_count {
            get {
                return ResourceManager.GetString("maps_count", resourceCulture);
            }
        }
        
        public static string maps_folders {
            get {
                return ResourceManager.GetString("maps_folders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap mapstorage {
            get {
                object obj = ResourceManager.GetObject("mapstorage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string MapWinrate {
            get {
                return ResourceManager.GetString("MapWinrate", resourceCulture);
            }
        }
        
        public static string Matchup {
            get {
                return ResourceManager.GetString("Matchup", resourceCulture);
            }
        }
        
        public static string Max_Dur {
            get {
                return ResourceManager.GetString("Max_Dur", resourceCulture);
            }
        }
        
        public static string MaxPlayerCount {
            get {
                return ResourceManager.GetString("MaxPlayerCount", resourceCulture);
            }
        }
        
        public static string MenuMinimap {
            get {
                return ResourceManager.GetString("MenuMinimap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap message {
            get {
                object obj = ResourceManager.GetObject("message", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Min_Dur {
            get {
                return ResourceManager.GetString("Min_Dur", resourceCulture);
            }
        }
        
        public static string MinGame_Length_Sec {
            get {
                return ResourceManager.GetString("MinGame_Length_Sec", resourceCulture);
            }
        }
        
        public static string Minimap_Clicks {
            get {
                return ResourceManager.GetString("Minimap_Clicks", resourceCulture);
            }
        }
        
        public static string Minimum_cnt {
            get {
                return ResourceManager.GetString("Minimum_cnt", resourceCulture);
            }
        }
        
        public static string Minimum_lvl {
            get {
                return ResourceManager.GetString("Minimum_lvl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap MMP_GOLD {
            get {
                object obj = ResourceManager.GetObject("MMP_GOLD", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap MMP_HOUSE {
            get {
                object obj = ResourceManager.GetObject("MMP_HOUSE", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap MMP_PLAYER {
            get {
                object obj = ResourceManager.GetObject("MMP_PLAYER", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ModDate {
            get {
                return ResourceManager.GetString("ModDate", resourceCulture);
            }
        }
        
        public static string mode_full {
            get {
                return ResourceManager.GetString("mode_full", resourceCulture);
            }
        }
        
        public static string mode_local {
            get {
                return ResourceManager.GetString("mode_local", resourceCulture);
            }
        }
        
        public static string ModulesTab {
            get {
                return ResourceManager.GetString("ModulesTab", resourceCulture);
            }
        }
        
        public static string ms_checking {
            get {
                return ResourceManager.GetString("ms_checking", resourceCulture);
            }
        }
        
        public static string ms_end_share {
            get {
                return ResourceManager.GetString("ms_end_share", resourceCulture);
            }
        }
        
        public static string ms_start_share {
            get {
                return ResourceManager.GetString("ms_start_share", resourceCulture);
            }
        }
        
        public static string ms_uploading {
            get {
                return ResourceManager.GetString("ms_uploading", resourceCulture);
            }
        }
        
        public static string msg_all {
            get {
                return ResourceManager.GetString("msg_all", resourceCulture);
            }
        }
        
        public static string msg_allies {
            get {
                return ResourceManager.GetString("msg_allies", resourceCulture);
            }
        }
        
        public static string msg_obs {
            get {
                return ResourceManager.GetString("msg_obs", resourceCulture);
            }
        }
        
        public static string msg_to {
            get {
                return ResourceManager.GetString("msg_to", resourceCulture);
            }
        }
        
        public static string MultiDownload {
            get {
                return ResourceManager.GetString("MultiDownload", resourceCulture);
            }
        }
        
        public static string Name_bussy_warn {
            get {
                return ResourceManager.GetString("Name_bussy_warn", resourceCulture);
            }
        }
        
        public static string New_Folder {
            get {
                return ResourceManager.GetString("New_Folder", resourceCulture);
            }
        }
        
        public static string New_ver_warn {
            get {
                return ResourceManager.GetString("New_ver_warn", resourceCulture);
            }
        }
        
        public static string NewFileName {
            get {
                return ResourceManager.GetString("NewFileName", resourceCulture);
            }
        }
        
        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        public static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        public static string Notification {
            get {
                return ResourceManager.GetString("Notification", resourceCulture);
            }
        }
        
        public static string Notification_LastReplay {
            get {
                return ResourceManager.GetString("Notification_LastReplay", resourceCulture);
            }
        }
        
        public static string Notification_LastReplay_Text {
            get {
                return ResourceManager.GetString("Notification_LastReplay_Text", resourceCulture);
            }
        }
        
        public static string notifications_empty {
            get {
                return ResourceManager.GetString("notifications_empty", resourceCulture);
            }
        }
        
        public static string Observers {
            get {
                return ResourceManager.GetString("Observers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ok {
            get {
                object obj = ResourceManager.GetObject("ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Open_Folder {
            get {
                return ResourceManager.GetString("Open_Folder", resourceCulture);
            }
        }
        
        public static string Open_in_FE {
            get {
                return ResourceManager.GetString("Open_in_FE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap openadd {
            get {
                object obj = ResourceManager.GetObject("openadd", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string OpenFullInfo {
            get {
                return ResourceManager.GetString("OpenFullInfo", resourceCulture);
            }
        }
        
        public static string Oppo_race {
            get {
                return ResourceManager.GetString("Oppo_race", resourceCulture);
            }
        }
        
        public static string Opponent {
            get {
                return ResourceManager.GetString("Opponent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ORC_30 {
            get {
                object obj = ResourceManager.GetObject("ORC_30", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string OriginalFileName {
            get {
                return ResourceManager.GetString("OriginalFileName", resourceCulture);
            }
        }
        
        public static string Other {
            get {
                return ResourceManager.GetString("Other", resourceCulture);
            }
        }
        
        public static string ParseFile {
            get {
                return ResourceManager.GetString("ParseFile", resourceCulture);
            }
        }
        
        public static string ParseProc {
            get {
                return ResourceManager.GetString("ParseProc", resourceCulture);
            }
        }
        
        public static string Parsing_Error {
            get {
                return ResourceManager.GetString("Parsing_Error", resourceCulture);
            }
        }
        
        public static string patched_successfull {
            get {
                return ResourceManager.GetString("patched_successfull", resourceCulture);
            }
        }
        
        public static string Pauses {
            get {
                return ResourceManager.GetString("Pauses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap paypal {
            get {
                object obj = ResourceManager.GetObject("paypal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string PersonalStat {
            get {
                return ResourceManager.GetString("PersonalStat", resourceCulture);
            }
        }
        
        public static string PersonalStat_ExcludeAccFromStat {
            get {
                return ResourceManager.GetString("PersonalStat_ExcludeAccFromStat", resourceCulture);
            }
        }
        
        public static string Played_Time {
            get {
                return ResourceManager.GetString("Played_Time", resourceCulture);
            }
        }
        
        public static string Player {
            get {
                return ResourceManager.GetString("Player", resourceCulture);
            }
        }
        
        public static string Player_Count {
            get {
                return ResourceManager.GetString("Player_Count", resourceCulture);
            }
        }
        
        public static string Player_Name {
            get {
                return ResourceManager.GetString("Player_Name", resourceCulture);
            }
        }
        
        public static string Player_Name_NoSharp {
            get {
                return ResourceManager.GetString("Player_Name_NoSharp", resourceCulture);
            }
        }
        
        public static string Player_Obs_Name {
            get {
                return ResourceManager.GetString("Player_Obs_Name", resourceCulture);
            }
        }
        
        public static string Players_nodesc {
            get {
                return ResourceManager.GetString("Players_nodesc", resourceCulture);
            }
        }
        
        public static string Players_Observers {
            get {
                return ResourceManager.GetString("Players_Observers", resourceCulture);
            }
        }
        
        public static string PlayerTemplate {
            get {
                return ResourceManager.GetString("PlayerTemplate", resourceCulture);
            }
        }
        
        public static string Points {
            get {
                return ResourceManager.GetString("Points", resourceCulture);
            }
        }
        
        public static string Preview {
            get {
                return ResourceManager.GetString("Preview", resourceCulture);
            }
        }
        
        public static string proc_loadSearchFilterData {
            get {
                return ResourceManager.GetString("proc_loadSearchFilterData", resourceCulture);
            }
        }
        
        public static string proc_prepare_params {
            get {
                return ResourceManager.GetString("proc_prepare_params", resourceCulture);
            }
        }
        
        public static string Processed_files {
            get {
                return ResourceManager.GetString("Processed_files", resourceCulture);
            }
        }
        
        public static string ProcessStat {
            get {
                return ResourceManager.GetString("ProcessStat", resourceCulture);
            }
        }
        
        public static string prof_filter_case {
            get {
                return ResourceManager.GetString("prof_filter_case", resourceCulture);
            }
        }
        
        public static string prof_filter_DisplayRandomRace {
            get {
                return ResourceManager.GetString("prof_filter_DisplayRandomRace", resourceCulture);
            }
        }
        
        public static string prof_filter_fix_path {
            get {
                return ResourceManager.GetString("prof_filter_fix_path", resourceCulture);
            }
        }
        
        public static string prof_filter_heroes {
            get {
                return ResourceManager.GetString("prof_filter_heroes", resourceCulture);
            }
        }
        
        public static string prof_filter_ignore_path {
            get {
                return ResourceManager.GetString("prof_filter_ignore_path", resourceCulture);
            }
        }
        
        public static string prof_filter_switch_to_text {
            get {
                return ResourceManager.GetString("prof_filter_switch_to_text", resourceCulture);
            }
        }
        
        public static string Profile {
            get {
                return ResourceManager.GetString("Profile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap profile1 {
            get {
                object obj = ResourceManager.GetObject("profile1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ProfileAutosearchMode {
            get {
                return ResourceManager.GetString("ProfileAutosearchMode", resourceCulture);
            }
        }
        
        public static string ProfileDesc {
            get {
                return ResourceManager.GetString("ProfileDesc", resourceCulture);
            }
        }
        
        public static string Race {
            get {
                return ResourceManager.GetString("Race", resourceCulture);
            }
        }
        
        public static string Races {
            get {
                return ResourceManager.GetString("Races", resourceCulture);
            }
        }
        
        public static string RaceWinrate {
            get {
                return ResourceManager.GetString("RaceWinrate", resourceCulture);
            }
        }
        
        public static string ReadMore {
            get {
                return ResourceManager.GetString("ReadMore", resourceCulture);
            }
        }
        
        public static string RecentSearches {
            get {
                return ResourceManager.GetString("RecentSearches", resourceCulture);
            }
        }
        
        public static string Red_Circles {
            get {
                return ResourceManager.GetString("Red_Circles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap refresh {
            get {
                object obj = ResourceManager.GetObject("refresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Refresh_button {
            get {
                return ResourceManager.GetString("Refresh_button", resourceCulture);
            }
        }
        
        public static string RemoteProfiles {
            get {
                return ResourceManager.GetString("RemoteProfiles", resourceCulture);
            }
        }
        
        public static string Remove {
            get {
                return ResourceManager.GetString("Remove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap remove1 {
            get {
                object obj = ResourceManager.GetObject("remove1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap remsearch {
            get {
                object obj = ResourceManager.GetObject("remsearch", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Rename {
            get {
                return ResourceManager.GetString("Rename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap rename_back {
            get {
                object obj = ResourceManager.GetObject("rename_back", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap rename_back_disable {
            get {
                object obj = ResourceManager.GetObject("rename_back_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap rename_back_off {
            get {
                object obj = ResourceManager.GetObject("rename_back_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string rename_but_back {
            get {
                return ResourceManager.GetString("rename_but_back", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap rename_disable {
            get {
                object obj = ResourceManager.GetObject("rename_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap rename_off {
            get {
                object obj = ResourceManager.GetObject("rename_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap rename_w {
            get {
                object obj = ResourceManager.GetObject("rename_w", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap rename1 {
            get {
                object obj = ResourceManager.GetObject("rename1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string RenameLastReplay {
            get {
                return ResourceManager.GetString("RenameLastReplay", resourceCulture);
            }
        }
        
        public static string repkit_rename {
            get {
                return ResourceManager.GetString("repkit_rename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap replay {
            get {
                object obj = ResourceManager.GetObject("replay", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string replay_date {
            get {
                return ResourceManager.GetString("replay_date", resourceCulture);
            }
        }
        
        public static string Replay_saver {
            get {
                return ResourceManager.GetString("Replay_saver", resourceCulture);
            }
        }
        
        public static string ReplayFolders {
            get {
                return ResourceManager.GetString("ReplayFolders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Icon.
        /// </summary>
        public static System.Drawing.Icon replays {
            get {
                object obj = ResourceManager.GetObject("replays", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static string Replays_title {
            get {
                return ResourceManager.GetString("Replays_title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap replaytool {
            get {
                object obj = ResourceManager.GetObject("replaytool", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ReplayVersion {
            get {
                return ResourceManager.GetString("ReplayVersion", resourceCulture);
            }
        }
        
        public static string ResourcesShare {
            get {
                return ResourceManager.GetString("ResourcesShare", resourceCulture);
            }
        }
        
        public static string restore_upcase {
            get {
                return ResourceManager.GetString("restore_upcase", resourceCulture);
            }
        }
        
        public static string restored_successfull {
            get {
                return ResourceManager.GetString("restored_successfull", resourceCulture);
            }
        }
        
        public static string Result {
            get {
                return ResourceManager.GetString("Result", resourceCulture);
            }
        }
        
        public static string ResultTab {
            get {
                return ResourceManager.GetString("ResultTab", resourceCulture);
            }
        }
        
        public static string rs_start_share {
            get {
                return ResourceManager.GetString("rs_start_share", resourceCulture);
            }
        }
        
        public static string rs_stop_share {
            get {
                return ResourceManager.GetString("rs_stop_share", resourceCulture);
            }
        }
        
        public static string run_cur_game {
            get {
                return ResourceManager.GetString("run_cur_game", resourceCulture);
            }
        }
        
        public static string run_in_game {
            get {
                return ResourceManager.GetString("run_in_game", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap save {
            get {
                object obj = ResourceManager.GetObject("save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string save_button {
            get {
                return ResourceManager.GetString("save_button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap save_disable {
            get {
                object obj = ResourceManager.GetObject("save_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Scale {
            get {
                return ResourceManager.GetString("Scale", resourceCulture);
            }
        }
        
        public static string Scan_files {
            get {
                return ResourceManager.GetString("Scan_files", resourceCulture);
            }
        }
        
        public static string Scan_files_stop {
            get {
                return ResourceManager.GetString("Scan_files_stop", resourceCulture);
            }
        }
        
        public static string Scan_replays {
            get {
                return ResourceManager.GetString("Scan_replays", resourceCulture);
            }
        }
        
        public static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search_disable {
            get {
                object obj = ResourceManager.GetObject("search_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Search_sites {
            get {
                return ResourceManager.GetString("Search_sites", resourceCulture);
            }
        }
        
        public static string Search_source {
            get {
                return ResourceManager.GetString("Search_source", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search1 {
            get {
                object obj = ResourceManager.GetObject("search1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search11 {
            get {
                object obj = ResourceManager.GetObject("search11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap search3_stop {
            get {
                object obj = ResourceManager.GetObject("search3_stop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string SearchInDb {
            get {
                return ResourceManager.GetString("SearchInDb", resourceCulture);
            }
        }
        
        public static string SearchInFolder {
            get {
                return ResourceManager.GetString("SearchInFolder", resourceCulture);
            }
        }
        
        public static string SearchingFile {
            get {
                return ResourceManager.GetString("SearchingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap searchProfile {
            get {
                object obj = ResourceManager.GetObject("searchProfile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap searchProfile_disable {
            get {
                object obj = ResourceManager.GetObject("searchProfile_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string searchProfileSettings {
            get {
                return ResourceManager.GetString("searchProfileSettings", resourceCulture);
            }
        }
        
        public static string searchProfileSettingsDesc {
            get {
                return ResourceManager.GetString("searchProfileSettingsDesc", resourceCulture);
            }
        }
        
        public static string SearchSettings {
            get {
                return ResourceManager.GetString("SearchSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap select {
            get {
                object obj = ResourceManager.GetObject("select", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap select_disable {
            get {
                object obj = ResourceManager.GetObject("select_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string SelectDnldMapDestFolder {
            get {
                return ResourceManager.GetString("SelectDnldMapDestFolder", resourceCulture);
            }
        }
        
        public static string SelectDnldRepDestFolder {
            get {
                return ResourceManager.GetString("SelectDnldRepDestFolder", resourceCulture);
            }
        }
        
        public static string selected {
            get {
                return ResourceManager.GetString("selected", resourceCulture);
            }
        }
        
        public static string SelectedRace {
            get {
                return ResourceManager.GetString("SelectedRace", resourceCulture);
            }
        }
        
        public static string SelectGameFolder {
            get {
                return ResourceManager.GetString("SelectGameFolder", resourceCulture);
            }
        }
        
        public static string Selections {
            get {
                return ResourceManager.GetString("Selections", resourceCulture);
            }
        }
        
        public static string SelectLastReplayFolder {
            get {
                return ResourceManager.GetString("SelectLastReplayFolder", resourceCulture);
            }
        }
        
        public static string SelectLastReplayNewFolder {
            get {
                return ResourceManager.GetString("SelectLastReplayNewFolder", resourceCulture);
            }
        }
        
        public static string SelectMapsFolder {
            get {
                return ResourceManager.GetString("SelectMapsFolder", resourceCulture);
            }
        }
        
        public static string SelectMPQFile {
            get {
                return ResourceManager.GetString("SelectMPQFile", resourceCulture);
            }
        }
        
        public static string SelectReplay {
            get {
                return ResourceManager.GetString("SelectReplay", resourceCulture);
            }
        }
        
        public static string SelectReplayKit {
            get {
                return ResourceManager.GetString("SelectReplayKit", resourceCulture);
            }
        }
        
        public static string SelectReplaysFolder {
            get {
                return ResourceManager.GetString("SelectReplaysFolder", resourceCulture);
            }
        }
        
        public static string SelectTemplateExampleFile {
            get {
                return ResourceManager.GetString("SelectTemplateExampleFile", resourceCulture);
            }
        }
        
        public static string Server {
            get {
                return ResourceManager.GetString("Server", resourceCulture);
            }
        }
        
        public static string Server_InProc {
            get {
                return ResourceManager.GetString("Server_InProc", resourceCulture);
            }
        }
        
        public static string Server_LastUpdate {
            get {
                return ResourceManager.GetString("Server_LastUpdate", resourceCulture);
            }
        }
        
        public static string Server_Stat {
            get {
                return ResourceManager.GetString("Server_Stat", resourceCulture);
            }
        }
        
        public static string Server_Total {
            get {
                return ResourceManager.GetString("Server_Total", resourceCulture);
            }
        }
        
        public static string Set_search_params {
            get {
                return ResourceManager.GetString("Set_search_params", resourceCulture);
            }
        }
        
        public static string set_ver_upcase {
            get {
                return ResourceManager.GetString("set_ver_upcase", resourceCulture);
            }
        }
        
        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        public static string settings_rename {
            get {
                return ResourceManager.GetString("settings_rename", resourceCulture);
            }
        }
        
        public static string settings_update {
            get {
                return ResourceManager.GetString("settings_update", resourceCulture);
            }
        }
        
        public static string settings_updater_check {
            get {
                return ResourceManager.GetString("settings_updater_check", resourceCulture);
            }
        }
        
        public static string settings_updater_lastVer {
            get {
                return ResourceManager.GetString("settings_updater_lastVer", resourceCulture);
            }
        }
        
        public static string settings_updater_update {
            get {
                return ResourceManager.GetString("settings_updater_update", resourceCulture);
            }
        }
        
        public static string settings_updater_update_manually {
            get {
                return ResourceManager.GetString("settings_updater_update_manually", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap settings_warn {
            get {
                object obj = ResourceManager.GetObject("settings_warn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap settings1 {
            get {
                object obj = ResourceManager.GetObject("settings1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string site_serach_1 {
            get {
                return ResourceManager.GetString("site_serach_1", resourceCulture);
            }
        }
        
        public static string site_serach_3 {
            get {
                return ResourceManager.GetString("site_serach_3", resourceCulture);
            }
        }
        
        public static string site_serach_v2_1 {
            get {
                return ResourceManager.GetString("site_serach_v2_1", resourceCulture);
            }
        }
        
        public static string site_serach_v2_2 {
            get {
                return ResourceManager.GetString("site_serach_v2_2", resourceCulture);
            }
        }
        
        public static string site_serach_v2_3 {
            get {
                return ResourceManager.GetString("site_serach_v2_3", resourceCulture);
            }
        }
        
        public static string site_serach_v2_end {
            get {
                return ResourceManager.GetString("site_serach_v2_end", resourceCulture);
            }
        }
        
        public static string Skills {
            get {
                return ResourceManager.GetString("Skills", resourceCulture);
            }
        }
        
        public static string Slot {
            get {
                return ResourceManager.GetString("Slot", resourceCulture);
            }
        }
        
        public static string Solo {
            get {
                return ResourceManager.GetString("Solo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap splitter {
            get {
                object obj = ResourceManager.GetObject("splitter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap splitter2 {
            get {
                object obj = ResourceManager.GetObject("splitter2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string StartUpdate {
            get {
                return ResourceManager.GetString("StartUpdate", resourceCulture);
            }
        }
        
        public static string stat_not_replay {
            get {
                return ResourceManager.GetString("stat_not_replay", resourceCulture);
            }
        }
        
        public static string Statistic {
            get {
                return ResourceManager.GetString("Statistic", resourceCulture);
            }
        }
        
        public static string Step_ClearEnd {
            get {
                return ResourceManager.GetString("Step_ClearEnd", resourceCulture);
            }
        }
        
        public static string Step_ClearStart {
            get {
                return ResourceManager.GetString("Step_ClearStart", resourceCulture);
            }
        }
        
        public static string Step_RestoreStart {
            get {
                return ResourceManager.GetString("Step_RestoreStart", resourceCulture);
            }
        }
        
        public static string Step_SwitchGameEnd {
            get {
                return ResourceManager.GetString("Step_SwitchGameEnd", resourceCulture);
            }
        }
        
        public static string Step_SwitchGameStart {
            get {
                return ResourceManager.GetString("Step_SwitchGameStart", resourceCulture);
            }
        }
        
        public static string Step_Unpack {
            get {
                return ResourceManager.GetString("Step_Unpack", resourceCulture);
            }
        }
        
        public static string Stop {
            get {
                return ResourceManager.GetString("Stop", resourceCulture);
            }
        }
        
        public static string StopDownload {
            get {
                return ResourceManager.GetString("StopDownload", resourceCulture);
            }
        }
        
        public static string Storage {
            get {
                return ResourceManager.GetString("Storage", resourceCulture);
            }
        }
        
        public static string Storage_desc {
            get {
                return ResourceManager.GetString("Storage_desc", resourceCulture);
            }
        }
        
        public static string Storage_replays {
            get {
                return ResourceManager.GetString("Storage_replays", resourceCulture);
            }
        }
        
        public static string Storage_replays_desc {
            get {
                return ResourceManager.GetString("Storage_replays_desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap storage1 {
            get {
                object obj = ResourceManager.GetObject("storage1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Summary_Pause_Time {
            get {
                return ResourceManager.GetString("Summary_Pause_Time", resourceCulture);
            }
        }
        
        public static string SummaryStat {
            get {
                return ResourceManager.GetString("SummaryStat", resourceCulture);
            }
        }
        
        public static string SummaryStat_ExcludeAccFromStat {
            get {
                return ResourceManager.GetString("SummaryStat_ExcludeAccFromStat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap switcher {
            get {
                object obj = ResourceManager.GetObject("switcher", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string switcher_000_128 {
            get {
                return ResourceManager.GetString("switcher_000_128", resourceCulture);
            }
        }
        
        public static string switcher_000_128_desc {
            get {
                return ResourceManager.GetString("switcher_000_128_desc", resourceCulture);
            }
        }
        
        public static string switcher_129_131 {
            get {
                return ResourceManager.GetString("switcher_129_131", resourceCulture);
            }
        }
        
        public static string switcher_129_131_desc {
            get {
                return ResourceManager.GetString("switcher_129_131_desc", resourceCulture);
            }
        }
        
        public static string switcher_132_current {
            get {
                return ResourceManager.GetString("switcher_132_current", resourceCulture);
            }
        }
        
        public static string switcher_132_current_desc {
            get {
                return ResourceManager.GetString("switcher_132_current_desc", resourceCulture);
            }
        }
        
        public static string switcher_archives_mpq {
            get {
                return ResourceManager.GetString("switcher_archives_mpq", resourceCulture);
            }
        }
        
        public static string switcher_check_wrongGameFolder {
            get {
                return ResourceManager.GetString("switcher_check_wrongGameFolder", resourceCulture);
            }
        }
        
        public static string switcher_cmd_arg {
            get {
                return ResourceManager.GetString("switcher_cmd_arg", resourceCulture);
            }
        }
        
        public static string switcher_err_no_params {
            get {
                return ResourceManager.GetString("switcher_err_no_params", resourceCulture);
            }
        }
        
        public static string switcher_game_info_gamefolder {
            get {
                return ResourceManager.GetString("switcher_game_info_gamefolder", resourceCulture);
            }
        }
        
        public static string switcher_Netease {
            get {
                return ResourceManager.GetString("switcher_Netease", resourceCulture);
            }
        }
        
        public static string switcher_Netease_desc {
            get {
                return ResourceManager.GetString("switcher_Netease_desc", resourceCulture);
            }
        }
        
        public static string switcher_netease_noproxy_error {
            get {
                return ResourceManager.GetString("switcher_netease_noproxy_error", resourceCulture);
            }
        }
        
        public static string switcher_newMPQ {
            get {
                return ResourceManager.GetString("switcher_newMPQ", resourceCulture);
            }
        }
        
        public static string switcher_proc_check_path {
            get {
                return ResourceManager.GetString("switcher_proc_check_path", resourceCulture);
            }
        }
        
        public static string switcher_proc_choose_params {
            get {
                return ResourceManager.GetString("switcher_proc_choose_params", resourceCulture);
            }
        }
        
        public static string switcher_proc_run {
            get {
                return ResourceManager.GetString("switcher_proc_run", resourceCulture);
            }
        }
        
        public static string switcher_proc_serach_version {
            get {
                return ResourceManager.GetString("switcher_proc_serach_version", resourceCulture);
            }
        }
        
        public static string switcher_replayKitPath {
            get {
                return ResourceManager.GetString("switcher_replayKitPath", resourceCulture);
            }
        }
        
        public static string switcher_select_map_desc {
            get {
                return ResourceManager.GetString("switcher_select_map_desc", resourceCulture);
            }
        }
        
        public static string switcher_select_version_desc {
            get {
                return ResourceManager.GetString("switcher_select_version_desc", resourceCulture);
            }
        }
        
        public static string switcher_select_version_type_desc {
            get {
                return ResourceManager.GetString("switcher_select_version_type_desc", resourceCulture);
            }
        }
        
        public static string switcher_targetVer {
            get {
                return ResourceManager.GetString("switcher_targetVer", resourceCulture);
            }
        }
        
        public static string switcher_updateMPQ {
            get {
                return ResourceManager.GetString("switcher_updateMPQ", resourceCulture);
            }
        }
        
        public static string SymbolsCount {
            get {
                return ResourceManager.GetString("SymbolsCount", resourceCulture);
            }
        }
        
        public static string Tag {
            get {
                return ResourceManager.GetString("Tag", resourceCulture);
            }
        }
        
        public static string Team {
            get {
                return ResourceManager.GetString("Team", resourceCulture);
            }
        }
        
        public static string Teammate {
            get {
                return ResourceManager.GetString("Teammate", resourceCulture);
            }
        }
        
        public static string Teammates {
            get {
                return ResourceManager.GetString("Teammates", resourceCulture);
            }
        }
        
        public static string TeamNum {
            get {
                return ResourceManager.GetString("TeamNum", resourceCulture);
            }
        }
        
        public static string TeamTemplate {
            get {
                return ResourceManager.GetString("TeamTemplate", resourceCulture);
            }
        }
        
        public static string TextFilterField {
            get {
                return ResourceManager.GetString("TextFilterField", resourceCulture);
            }
        }
        
        public static string Time {
            get {
                return ResourceManager.GetString("Time", resourceCulture);
            }
        }
        
        public static string Timeline {
            get {
                return ResourceManager.GetString("Timeline", resourceCulture);
            }
        }
        
        public static string Timing_Info {
            get {
                return ResourceManager.GetString("Timing_Info", resourceCulture);
            }
        }
        
        public static string TimingDesc {
            get {
                return ResourceManager.GetString("TimingDesc", resourceCulture);
            }
        }
        
        public static string TimingStr {
            get {
                return ResourceManager.GetString("TimingStr", resourceCulture);
            }
        }
        
        public static string To {
            get {
                return ResourceManager.GetString("To", resourceCulture);
            }
        }
        
        public static string TopReplays {
            get {
                return ResourceManager.GetString("TopReplays", resourceCulture);
            }
        }
        
        public static string Tournament {
            get {
                return ResourceManager.GetString("Tournament", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap tray {
            get {
                object obj = ResourceManager.GetObject("tray", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string tray_close {
            get {
                return ResourceManager.GetString("tray_close", resourceCulture);
            }
        }
        
        public static string tray_on {
            get {
                return ResourceManager.GetString("tray_on", resourceCulture);
            }
        }
        
        public static string tray_open {
            get {
                return ResourceManager.GetString("tray_open", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap turn_off {
            get {
                object obj = ResourceManager.GetObject("turn_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap turn_on {
            get {
                object obj = ResourceManager.GetObject("turn_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap UD_30 {
            get {
                object obj = ResourceManager.GetObject("UD_30", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Un_check_all {
            get {
                return ResourceManager.GetString("Un_check_all", resourceCulture);
            }
        }
        
        public static string Unit {
            get {
                return ResourceManager.GetString("Unit", resourceCulture);
            }
        }
        
        public static string Units {
            get {
                return ResourceManager.GetString("Units", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap UNK_30 {
            get {
                object obj = ResourceManager.GetObject("UNK_30", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
        
        public static string unknownError {
            get {
                return ResourceManager.GetString("unknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap unlnownmap {
            get {
                object obj = ResourceManager.GetObject("unlnownmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        public static string Update_Check_New_files {
            get {
                return ResourceManager.GetString("Update_Check_New_files", resourceCulture);
            }
        }
        
        public static string Update_CheckSum_New_files {
            get {
                return ResourceManager.GetString("Update_CheckSum_New_files", resourceCulture);
            }
        }
        
        public static string Update_Download_New_files {
            get {
                return ResourceManager.GetString("Update_Download_New_files", resourceCulture);
            }
        }
        
        public static string Update_Extract_New_files {
            get {
                return ResourceManager.GetString("Update_Extract_New_files", resourceCulture);
            }
        }
        
        public static string Update_Filter_params {
            get {
                return ResourceManager.GetString("Update_Filter_params", resourceCulture);
            }
        }
        
        public static string Update_Update {
            get {
                return ResourceManager.GetString("Update_Update", resourceCulture);
            }
        }
        
        public static string Upgrades {
            get {
                return ResourceManager.GetString("Upgrades", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap upload {
            get {
                object obj = ResourceManager.GetObject("upload", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap upload_disable {
            get {
                object obj = ResourceManager.GetObject("upload_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap upload_off {
            get {
                object obj = ResourceManager.GetObject("upload_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Uploader {
            get {
                return ResourceManager.GetString("Uploader", resourceCulture);
            }
        }
        
        public static string Used {
            get {
                return ResourceManager.GetString("Used", resourceCulture);
            }
        }
        
        public static string UsedReplaysList {
            get {
                return ResourceManager.GetString("UsedReplaysList", resourceCulture);
            }
        }
        
        public static string v_1_0 {
            get {
                return ResourceManager.GetString("v_1_0", resourceCulture);
            }
        }
        
        public static string v_1_1 {
            get {
                return ResourceManager.GetString("v_1_1", resourceCulture);
            }
        }
        
        public static string v_1_10 {
            get {
                return ResourceManager.GetString("v_1_10", resourceCulture);
            }
        }
        
        public static string v_1_11 {
            get {
                return ResourceManager.GetString("v_1_11", resourceCulture);
            }
        }
        
        public static string v_1_11_1 {
            get {
                return ResourceManager.GetString("v_1_11_1", resourceCulture);
            }
        }
        
        public static string v_1_12 {
            get {
                return ResourceManager.GetString("v_1_12", resourceCulture);
            }
        }
        
        public static string v_1_13 {
            get {
                return ResourceManager.GetString("v_1_13", resourceCulture);
            }
        }
        
        public static string v_1_14 {
            get {
                return ResourceManager.GetString("v_1_14", resourceCulture);
            }
        }
        
        public static string v_1_14_1 {
            get {
                return ResourceManager.GetString("v_1_14_1", resourceCulture);
            }
        }
        
        public static string v_1_14_2 {
            get {
                return ResourceManager.GetString("v_1_14_2", resourceCulture);
            }
        }
        
        public static string v_1_14_3 {
            get {
                return ResourceManager.GetString("v_1_14_3", resourceCulture);
            }
        }
        
        public static string v_1_15 {
            get {
                return ResourceManager.GetString("v_1_15", resourceCulture);
            }
        }
        
        public static string v_1_16 {
            get {
                return ResourceManager.GetString("v_1_16", resourceCulture);
            }
        }
        
        public static string v_1_16_1 {
            get {
                return ResourceManager.GetString("v_1_16_1", resourceCulture);
            }
        }
        
        public static string v_1_16_2 {
            get {
                return ResourceManager.GetString("v_1_16_2", resourceCulture);
            }
        }
        
        public static string v_1_16_3 {
            get {
                return ResourceManager.GetString("v_1_16_3", resourceCulture);
            }
        }
        
        public static string v_1_16_4 {
            get {
                return ResourceManager.GetString("v_1_16_4", resourceCulture);
            }
        }
        
        public static string v_1_16_5 {
            get {
                return ResourceManager.GetString("v_1_16_5", resourceCulture);
            }
        }
        
        public static string v_1_16_6 {
            get {
                return ResourceManager.GetString("v_1_16_6", resourceCulture);
            }
        }
        
        public static string v_1_17 {
            get {
                return ResourceManager.GetString("v_1_17", resourceCulture);
            }
        }
        
        public static string v_1_17_1 {
            get {
                return ResourceManager.GetString("v_1_17_1", resourceCulture);
            }
        }
        
        public static string v_1_17_2 {
            get {
                return ResourceManager.GetString("v_1_17_2", resourceCulture);
            }
        }
        
        public static string v_1_17_3 {
            get {
                return ResourceManager.GetString("v_1_17_3", resourceCulture);
            }
        }
        
        public static string v_1_17_4 {
            get {
                return ResourceManager.GetString("v_1_17_4", resourceCulture);
            }
        }
        
        public static string v_1_17_5 {
            get {
                return ResourceManager.GetString("v_1_17_5", resourceCulture);
            }
        }
        
        public static string v_1_17_6 {
            get {
                return ResourceManager.GetString("v_1_17_6", resourceCulture);
            }
        }
        
        public static string v_1_17_7 {
            get {
                return ResourceManager.GetString("v_1_17_7", resourceCulture);
            }
        }
        
        public static string v_1_18 {
            get {
                return ResourceManager.GetString("v_1_18", resourceCulture);
            }
        }
        
        public static string v_1_18_1 {
            get {
                return ResourceManager.GetString("v_1_18_1", resourceCulture);
            }
        }
        
        public static string v_1_2 {
            get {
                return ResourceManager.GetString("v_1_2", resourceCulture);
            }
        }
        
        public static string v_1_3 {
            get {
                return ResourceManager.GetString("v_1_3", resourceCulture);
            }
        }
        
        public static string v_1_4 {
            get {
                return ResourceManager.GetString("v_1_4", resourceCulture);
            }
        }
        
        public static string v_1_5 {
            get {
                return ResourceManager.GetString("v_1_5", resourceCulture);
            }
        }
        
        public static string v_1_6 {
            get {
                return ResourceManager.GetString("v_1_6", resourceCulture);
            }
        }
        
        public static string v_1_6_sub1 {
            get {
                return ResourceManager.GetString("v_1_6_sub1", resourceCulture);
            }
        }
        
        public static string v_1_7 {
            get {
                return ResourceManager.GetString("v_1_7", resourceCulture);
            }
        }
        
        public static string v_1_7_sub1 {
            get {
                return ResourceManager.GetString("v_1_7_sub1", resourceCulture);
            }
        }
        
        public static string v_1_8 {
            get {
                return ResourceManager.GetString("v_1_8", resourceCulture);
            }
        }
        
        public static string v_1_9 {
            get {
                return ResourceManager.GetString("v_1_9", resourceCulture);
            }
        }
        
        public static string v_2_0_0 {
            get {
                return ResourceManager.GetString("v_2_0_0", resourceCulture);
            }
        }
        
        public static string v_2_0_1 {
            get {
                return ResourceManager.GetString("v_2_0_1", resourceCulture);
            }
        }
        
        public static string v_2_0_2 {
            get {
                return ResourceManager.GetString("v_2_0_2", resourceCulture);
            }
        }
        
        public static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        public static string Visit_Site {
            get {
                return ResourceManager.GetString("Visit_Site", resourceCulture);
            }
        }
        
        public static string vs {
            get {
                return ResourceManager.GetString("vs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Warcraft_III_World_Editor {
            get {
                object obj = ResourceManager.GetObject("Warcraft_III_World_Editor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap warn {
            get {
                object obj = ResourceManager.GetObject("warn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Warn_NoMapData {
            get {
                return ResourceManager.GetString("Warn_NoMapData", resourceCulture);
            }
        }
        
        public static string WatchInGame {
            get {
                return ResourceManager.GetString("WatchInGame", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap wc3panel {
            get {
                object obj = ResourceManager.GetObject("wc3panel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap web {
            get {
                object obj = ResourceManager.GetObject("web", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap wechat {
            get {
                object obj = ResourceManager.GetObject("wechat", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string winmode {
            get {
                return ResourceManager.GetString("winmode", resourceCulture);
            }
        }
        
        public static string Winrate {
            get {
                return ResourceManager.GetString("Winrate", resourceCulture);
            }
        }
        
        public static string Wins {
            get {
                return ResourceManager.GetString("Wins", resourceCulture);
            }
        }
        
        public static string With_Observers {
            get {
                return ResourceManager.GetString("With_Observers", resourceCulture);
            }
        }
        
        public static string Won_team {
            get {
                return ResourceManager.GetString("Won_team", resourceCulture);
            }
        }
        
        public static string xy_acts {
            get {
                return ResourceManager.GetString("xy_acts", resourceCulture);
            }
        }
        
        public static string xy_min {
            get {
                return ResourceManager.GetString("xy_min", resourceCulture);
            }
        }
        
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        public static string Your_best {
            get {
                return ResourceManager.GetString("Your_best", resourceCulture);
            }
        }
        
        public static string Your_Race {
            get {
                return ResourceManager.GetString("Your_Race", resourceCulture);
            }
        }
        
        public static string YourAccount {
            get {
                return ResourceManager.GetString("YourAccount", resourceCulture);
            }
        }
        
        public static string YourAccounts {
            get {
                return ResourceManager.GetString("YourAccounts", resourceCulture);
            }
        }
    }
}
