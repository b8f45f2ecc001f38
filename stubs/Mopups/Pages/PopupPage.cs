// Stand-in for Mopups: PopupPage, the page a popup is made of. It is an ordinary ContentPage;
// MopupService shows it as a modal page of the current window.
namespace Mopups.Pages;

public class PopupPage : ContentPage
{
}
