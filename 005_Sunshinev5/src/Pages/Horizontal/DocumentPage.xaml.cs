/*
 * Clears the selected document before the screen is built, so each visit starts with no choice
 * made.
 */
using Sunshine_v5.Managers;
using System.Windows;
using System.Windows.Controls;

namespace Sunshine_v5.Pages.Horizontal
{
    public partial class DocumentPage : Page
    {
        public DocumentPage()
        {
            DocumentManager.Instance.SelectedDocument = null;
            InitializeComponent();
        }
    }
}
