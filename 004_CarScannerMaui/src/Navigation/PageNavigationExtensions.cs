namespace CarScannerMaui
{
    public static class PageNavigationExtensions
    {
        /// <summary>Goes back one page: closes the top modal page, else pops the navigation (the shell's or the page's own).</summary>
        public static async void NavigateBack(this Page page)
        {
            var navigation = page is Shell shell ? shell.Navigation : page.Navigation;
            if (navigation.ModalStack.Count > 0)
                await navigation.PopModalAsync();
            else if (navigation.NavigationStack.Count > 1)
                await navigation.PopAsync();
        }
    }
}
