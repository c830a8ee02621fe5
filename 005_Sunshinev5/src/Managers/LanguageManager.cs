/*
 * Loads the selectable languages when the singleton is created. It pairs every language image file
 * whose code is listed in the DİL settings with a class holding that language's texts. Setting
 * SelectedLanguage rewrites each menu title from that class. It also switches payment titles
 * between their Turkish and English labels, then raises change notifications. DefaultLanguage is
 * read from the LanguageCode entry in AYARLAR.
 */
using Sunshine_v5.Enums;
using Sunshine_v5.Models;
using Sunshine_v5.Models.Languages;
using Sunshine_v5.Models.Payments;
using Sunshine_v5.Statics;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace Sunshine_v5.Managers
{
    public sealed class LanguageManager : ViewModelBase
    {
        private static readonly Lazy<LanguageManager> lazy = new Lazy<LanguageManager>(() => new LanguageManager());
        public static LanguageManager Instance => lazy.Value;
        /// <summary>
        /// The property initializer runs before the constructor body, so Setting must already be
        /// usable when the singleton is first created.
        /// </summary>
        public string DefaultLanguage { get; set; } = Setting.Instance.GetValue("LanguageCode", "AYARLAR");
        public ObservableCollection<LanguageModel> Languages { get; set; } = new ObservableCollection<LanguageModel>();

        private LanguageManager()
        {
            foreach (Utilities.KeyValue item in Setting.Instance.GetValues("DİL"))
            {
                var files = FileHelper.Instance.LanguageFiles;

                foreach (string file in files)
                {
                    // Uses the same "index-code" file naming as the document list; the code picks
                    // the text class, and an unrecognised code falls back to Turkish.
                    string countryCode = Path.GetFileNameWithoutExtension(file).Split('-')[1];
                    if (item.Key != countryCode) continue;

                    BaseLanguageModel language;

                    if (countryCode.Equals("SA")) language = new Arabic();
                    else if (countryCode.Equals("BD")) language = new Bengali();
                    else if (countryCode.Equals("CN")) language = new Chinese();
                    else if (countryCode.Equals("EN")) language = new English();
                    else if (countryCode.Equals("FR")) language = new Francais();
                    else if (countryCode.Equals("DE")) language = new German();
                    else if (countryCode.Equals("HU")) language = new Hungarian();
                    else if (countryCode.Equals("ID")) language = new Indonesian();
                    else if (countryCode.Equals("IT")) language = new Italian();
                    else if (countryCode.Equals("JP")) language = new Japanese();
                    else if (countryCode.Equals("KR")) language = new Korean();
                    else if (countryCode.Equals("PT")) language = new Portugues();
                    else if (countryCode.Equals("RU")) language = new Russian();
                    else if (countryCode.Equals("ES")) language = new Spanish();
                    else if (countryCode.Equals("NL")) language = new Dutch();
                    else if (countryCode.Equals("TR")) language = new Sunshine.Classes.Language.Turkish();
                    else language = new Sunshine.Classes.Language.Turkish();

                    Languages.Add(new LanguageModel { Name = countryCode, Index = Convert.ToInt32(Path.GetFileNameWithoutExtension(file).Split('-')[0]), Image = file, Context = language });
                }

                // Sorting inside the outer loop rebuilds the collection after each settings key.
                // After the last pass the list is ordered by the number before the dash, so "2-EN"
                // comes before "5-TR".
                Languages = new ObservableCollection<LanguageModel>(Languages.OrderBy(i => i.Index));
            }
        }

        private LanguageModel _selectedLanguage = new LanguageModel();
        public LanguageModel SelectedLanguage
        {
            get { return _selectedLanguage; }
            set
            {
                // The value must be non-null and carry a Context; otherwise the title loop throws
                // as soon as any menu exists.
                if (value == _selectedLanguage) return;
                _selectedLanguage = value;

                foreach (MenuModel menu in MenuManager.Instance.Menus)
                {
                    // Each menu type takes its title from the matching numbered text on the
                    // language context. Menus of other types keep their current title.
                    if (menu.Type == MenuType.POLOCARD) menu.Title = _selectedLanguage.Context.Menu1;
                    if (menu.Type == MenuType.BIOMETRIC) menu.Title = _selectedLanguage.Context.Menu2;
                    if (menu.Type == MenuType.PHONE) menu.Title = _selectedLanguage.Context.Menu3;
                    if (menu.Type == MenuType.FOTOROLL) menu.Title = _selectedLanguage.Context.Menu5;
                    if (menu.Type == MenuType.FILMARK) menu.Title = _selectedLanguage.Context.Menu6;
                    if (menu.Type == MenuType.POSTCARD) menu.Title = _selectedLanguage.Context.Menu7;
                    if (menu.Type == MenuType.FREEONE) menu.Title = _selectedLanguage.Context.Menu8;

                    // Payment titles are translated in place, and every language other than TR
                    // gets the English labels. The two mappings mirror each other, so switching
                    // back and forth restores the originals. Titles found in neither list are left
                    // untouched.
                    foreach (PaymentModel payment in menu.Payments)
                    {
                        if (SelectedLanguage.Name != "TR")
                        {
                            if (payment.Title == "NAKİT") payment.Title = "CASH";
                            if (payment.Title == "BARKOD") payment.Title = "BARCODE";
                            if (payment.Title == "KREDİ KARTI") payment.Title = "CREDIT CARD";
                            if (payment.Title == "GATEWAY") payment.Title = "GATEWAY";
                            if (payment.Title == "ÜCRETSİZ GEÇİŞ") payment.Title = "FREEPASS";
                        }
                        else
                        {
                            if (payment.Title == "CASH") payment.Title = "NAKİT";
                            if (payment.Title == "BARCODE") payment.Title = "BARKOD";
                            if (payment.Title == "CREDIT CARD") payment.Title = "KREDİ KARTI";
                            if (payment.Title == "GATEWAY") payment.Title = "GATEWAY";
                            if (payment.Title == "FREEPASS") payment.Title = "ÜCRETSİZ GEÇİŞ";
                        }
                    }
                }

                OnPropertyChanged();
                OnPropertyChanged("Menus");
            }
        }
    }

}
