/*
 * Popup page with no logic of its own; its content comes from the paired XAML.
 */
using Microsoft.Extensions.Logging;
using Mopups.Pages;

namespace FeatureInstaller.Popups
{
    public partial class LocalNetworkAccessPopup : PopupBase
    {
        public LocalNetworkAccessPopup()
        {
            // Builds the XAML-declared content; named elements are unset until this runs.
            InitializeComponent();
        }
    }
}
