/*
 * Accounts holds three string values for one account: the account and the excludeFromPersStat and
 * excludeFromSumStat settings. Each setter stores the value and raises a notification named after
 * its property.
 */
namespace SyriZa.Model.Views.MainTabs.TabProfile
{
    public class Accounts : OnPropertyChange
    {
        #region public string account...
        private string _account;
        public string account
        {
            get => _account;
            // There is no equality check, so assigning the same value still notifies bound views.
            set { _account = value; OnPropertyChanged("account"); }
        }
        #endregion

        #region public string excludeFromPersStat...
        private string _excludeFromPersStat;
        public string excludeFromPersStat
        {
            get => _excludeFromPersStat;
            set { _excludeFromPersStat = value; OnPropertyChanged("excludeFromPersStat"); }
        }
        #endregion

        #region public string excludeFromSumStat...
        private string _excludeFromSumStat;
        public string excludeFromSumStat
        {
            get => _excludeFromSumStat;
            set { _excludeFromSumStat = value; OnPropertyChanged("excludeFromSumStat"); }
        }
        #endregion
    }
}
