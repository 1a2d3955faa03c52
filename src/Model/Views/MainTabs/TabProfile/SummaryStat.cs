/*
 * Built like the personal tab: a top-level instance owns a sub-table popup, and both use LStatSum.
 */
using SyriZa.Model.Views.MainTabs.TabProfile.Logic;

namespace SyriZa.Model.Views.MainTabs.TabProfile {
    public class SummaryStat : ProfileTab_Base {
        public SummaryStat(bool subTable) : base(subTable ? null : new SummaryStat(true)) {
            factory = new LStatSum();
        }
    }
}
