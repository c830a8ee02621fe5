/*
 * Builds the list of selectable biometric document images when the singleton is first created. A
 * file is kept only if its code appears as a key in the BELGE settings section. Selecting a
 * document fills in its DEKUPE setting for the selected country and advances navigation.
 */
using Sunshine_v5.Models;
using Sunshine_v5.Statics;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace Sunshine_v5.Managers
{
    public sealed class DocumentManager : ViewModelBase
    {
        private static readonly Lazy<DocumentManager> lazy = new Lazy<DocumentManager>(() => new DocumentManager());
        public static DocumentManager Instance => lazy.Value;

        public ObservableCollection<DocumentModel> Documents { get; set; } = new ObservableCollection<DocumentModel>();

        private DocumentManager()
        {
            // Documents are added in settings-key order and then in file order. A key listed twice
            // adds its files twice.
            foreach (Utilities.KeyValue item in Setting.Instance.GetValues("BELGE"))
            {
                List<string> files = FileHelper.Instance.BiometricDocumentFiles;

                foreach (string file in files)
                {
                    // File names are "index-code", so "3-PASS.png" gives Index 3 and code "PASS".
                    // A name without a dash throws on [1], and a non-numeric index makes
                    // Convert.ToInt32 throw.
                    string documentCode = Path.GetFileNameWithoutExtension(file).Split('-')[1];
                    if (item.Key != documentCode) continue;

                    Documents.Add(new DocumentModel { DocumentCode = documentCode, Index = Convert.ToInt32(Path.GetFileNameWithoutExtension(file).Split('-')[0]), Image = file });
                }
            }
        }

        private DocumentModel _selectedDocument = new DocumentModel();
        public DocumentModel SelectedDocument
        {
            get { return _selectedDocument; }
            set
            {
                // Assigning null stores null but raises no notification and does not navigate.
                if (value == _selectedDocument) return;
                _selectedDocument = value;

                if (_selectedDocument != null)
                {
                    string country = CountryManager.Instance.SelectedCountry.CountryCode;
                    string document = _selectedDocument.DocumentCode;

                    // The key joins country and document, so country "TR" and document "PASS" read
                    // "TR_PASS" from DEKUPE. The selected model itself is modified.
                    _selectedDocument.DecupeCode = Setting.Instance.GetValue($"{country}_{document}", "DEKUPE");

                    OnPropertyChanged();

                    NavigationManager.Instance.Next();
                }
            }
        }
    }
}
