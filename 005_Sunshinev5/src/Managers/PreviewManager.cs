/*
 * Offers the phone print layouts and holds the one picked. The collection is filled once, when the
 * singleton is built, and nothing here changes it afterwards.
 */
using Sunshine_v5.Models;
using System;
using System.Collections.ObjectModel;

namespace Sunshine_v5.Managers
{
    /// <summary>
    /// The phone print layouts ImageHelper.Phone knows: 1, 2 or 4 photos on a sheet.
    /// </summary>
    public sealed class PreviewManager : ViewModelBase
    {
        private static readonly Lazy<PreviewManager> lazy = new Lazy<PreviewManager>(() => new PreviewManager());
        public static PreviewManager Instance => lazy.Value;

        /// <summary>
        /// Type is the number of photos on one sheet. The collection keeps them in the order 1, 2,
        /// 4.
        /// </summary>
        public ObservableCollection<PreviewModel> Previews { get; } = new ObservableCollection<PreviewModel>
        {
            new PreviewModel { Type = 1 }, new PreviewModel { Type = 2 }, new PreviewModel { Type = 4 }
        };

        private PreviewManager()
        {
        }

        /// <summary>
        /// Null until a layout is picked.
        /// </summary>
        private PreviewModel _selectedPreview;
        public PreviewModel SelectedPreview { get => _selectedPreview; set { if (value == _selectedPreview) return; _selectedPreview = value; OnPropertyChanged(); } }
    }
}
