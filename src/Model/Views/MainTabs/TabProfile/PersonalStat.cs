/*
 * A top-level instance creates one sub-table instance of itself as its popup, which gets no popup
 * of its own; both use LStatPersonal.
 */
using SyriZa.Model.Views.MainTabs.TabProfile.Logic;

namespace SyriZa.Model.Views.MainTabs.TabProfile {
    public class PersonalStat : ProfileTab_Base {
        public PersonalStat(bool subTable) : base(subTable ? null : new PersonalStat(true)) {
            factory = new LStatPersonal();
        }
    }
}
