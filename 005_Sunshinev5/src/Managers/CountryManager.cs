/*
 * Singleton view model for country selection. On first use it builds the list of countries from
 * the ÜLKE setting entries that have a matching biometric country image file, then orders that
 * list by the index encoded in each file name. Picking a non-null country raises change
 * notification and moves navigation forward.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Sunshine_v5.Models;
using Sunshine_v5.Statics;


namespace Sunshine_v5.Managers
{
    public sealed class CountryManager : ViewModelBase
    {
        private static readonly Lazy<CountryManager> lazy = new Lazy<CountryManager>(() => new CountryManager());

        public static CountryManager Instance
        {
            get
            {
                return lazy.Value;
            }
        }

        public ObservableCollection<CountryModel> Countries { get; set; } = new ObservableCollection<CountryModel>();

        private CountryModel _selectedCountry = new CountryModel();

        private CountryManager()
        {
            // File names are expected in the form index-code, for example "3-TR.png", which gives
            // index 3 and code TR. A setting key with no matching file adds nothing. A file name
            // without '-' or with a non-numeric index makes the constructor throw.
            foreach (var country in Setting.Instance.GetValues("ÜLKE"))
            {
                foreach (string file in FileHelper.Instance.BiometricCountryFiles)
                {
                    string code = Path.GetFileNameWithoutExtension(file).Split('-')[1];
                    if (country.Key != code) continue;

                    Countries.Add(new CountryModel() 
                    { 
                        CountryCode = code, 
                        Index = Convert.ToInt32(Path.GetFileNameWithoutExtension(file).Split('-')[0]), 
                        Image = file
                    });
                }
            }

            CountryModel temp;
            // In-place bubble sort by Index, ascending. For indices 3, 1, 2 the first pass gives
            // 1, 2, 3. Each swap writes through the collection indexer, which raises collection
            // change events.
            for (int write = 0; write <= Countries.Count - 1; write++)
            {
                for (int sort = 1; sort <= Countries.Count - 1; sort++)
                {
                    if (Countries[sort - 1].Index > Countries[sort].Index)
                    {
                        temp = Countries[sort - 1];
                        Countries[sort - 1] = Countries[sort];
                        Countries[sort] = temp;
                    }
                }
            }
        }

        public CountryModel SelectedCountry
        {
            get { return _selectedCountry; }
            set
            {
                if (value == _selectedCountry) return;
                _selectedCountry = value;

                // A null assignment is stored silently, with no notification and no navigation.
                if (_selectedCountry != null)
                {
                    OnPropertyChanged("SelectedCountry");
                    NavigationManager.Instance.Next();
                }
                
            }
        }
    }
}
