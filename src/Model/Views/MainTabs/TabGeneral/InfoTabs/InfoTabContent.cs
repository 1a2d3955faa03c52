/*
 * Each info tab's work runs in two clear-then-act phases. GenerateData clears old results and then
 * builds new ones from two typed inputs. ShowData clears and then displays. Subclasses supply the
 * four steps, and the order within each phase is fixed here.
 */
namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs
{
    public abstract class InfoTabContent<A, B> : OnPropertyChange, IInfoTabContent
    {
        protected void GenerateData(A p1, B p2)
        {
            ClearBeforeGenerate();
            Generate(p1, p2);
        }
        
        public void ShowData()
        {
            ClearBeforeShow();
            Show();
        }

        protected abstract void ClearBeforeGenerate();
        protected abstract void Generate(A p1, B p2);
        
        protected abstract void ClearBeforeShow();
        protected abstract void Show();

        /// <summary>
        /// This is the untyped entry point for IInfoTabContent callers. The casts throw
        /// InvalidCastException when an argument is not of type A or B.
        /// </summary>
        public void GenerateData(object p1, object p2)
        => GenerateData((A) p1, (B) p2);
    }
    public abstract class InfoTabContent_File : Model.Views.MainTabs.TabGeneral.InfoTabs.InfoTabContent<EvmeRa.Model.Data.Replay, Replay> { }
    public abstract class InfoTabContent_Web : Model.Views.MainTabs.TabGeneral.InfoTabs.InfoTabContent<SyriZa.Model.FileOrFolder.Item_File_Remote, SyriZa.Model.FileOrFolder.Item_File_Remote_Replay.ReplayDataFromSite> { }
}
