/*
 * Code-behind for the simple main page. On each navigation it records a screen view, then on
 * background tasks and threads it shows a loading frame, restores rating and view state, and
 * rewires the size and connect/disconnect handlers. Last, it shows an ad and prepares the next
 * one. Button handlers start or stop OBD reading, toggle the terminal and demo mode, and navigate
 * to other pages. The static Instance refers to the most recently built page, and the
 * IsActivityFrameSet flag decides whether navigation puts up a loading frame and later frees it.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using CarScannerMaui.Common;
using CarScannerMaui.Controls;
using CarScannerMaui.OBD2;
using CarScannerMaui.Settings;
using CommunityToolkit.Maui.Core.Extensions;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Platform;
using MainPageViewModel = CarScannerMaui.Pages.MainPage.SimpleMainPageViewModel;

namespace CarScannerMaui.Pages;

public partial class SimpleMainPage : AutoAdjustableContentPage
{
    public static SimpleMainPage Instance { get; private set; }

    public SimpleMainPage()
    {
        InitializeComponent();
        // Each new construction overwrites Instance, so static callers reach the latest page.
        Instance = this;
    }

    private void SetLoadingContent()
    {
        page.Content = new ActivityFrame();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);

        TelemetryHelper.Instance.TrackScreenView(nameof(SimpleMainPage));

        // Everything after the telemetry call runs off the UI thread and is not awaited, so
        // navigation returns at once; UI changes go back through MainThread.
        new Task(() =>
        {
            // Opening the last log file runs on its own task, independent of the rest.
            new Task(() => { TelemetryHelper.Instance.OpenLastActiveLogfile(); }).Start();

            try
            {
                // When no activity frame was requested before navigating, the page content is
                // replaced with a fresh loading frame.
                if (!IsActivityFrameSet)
                {
                    MainThread.InvokeOnMainThreadAsync(SetLoadingContent);
                }

                // Both run on dedicated threads at the same time, so their order relative to the
                // handler wiring below is not fixed.
                new Thread(RestoreRatingIfNeeded).Start();
                new Thread(SetCurrentView).Start();

                // Unsubscribed first, so a repeated visit does not add the handlers twice.
                SizeChanged -= SimpleMainPage_SizeChanged;
                SizeChanged += SimpleMainPage_SizeChanged;

                btnConnectPortrait.Clicked -= btnConnect_Clicked;
                btnConnectPortrait.Clicked += btnConnect_Clicked;
                btnDisconnectPortrait.Clicked -= btnDisconnect_Clicked;
                btnDisconnectPortrait.Clicked += btnDisconnect_Clicked;
                PageDisposal.DisposeIfNeeded();
                PageDisposal.OnPageChanged(this);
                MainPageViewModel.Instance?.UpdateOBDControlButtons();

                // This repeats the check above: a loading frame set here is hidden again through
                // FreeResources, and the flag is cleared in both cases.
                if (!IsActivityFrameSet)
                {
                    FreeResources();
                }

                IsActivityFrameSet = false;
            }
            catch (Exception)
            {
                // If any step fails, the connect buttons are still refreshed on a separate task.
                new Task(() => MainPageViewModel.Instance?.UpdateOBDControlButtons()).Start();
            }

            // This runs after the try block whatever its outcome: the ad is shown first, then the
            // next one is prepared.
            new Task(() =>
            {
                AdLoadingHelper.Instance.ShowAd();

                AdLoadingHelper.Instance.PrepareAd();
            }).Start();
        }).Start();
    }

    private void SimpleMainPage_SizeChanged(object sender, EventArgs e)
    {
        AdjustConnectButtonsPosition();
    }

    private void AskForExit()
    {
        // The confirmation dialog runs with process blocking observation disabled, and the app
        // quits only on a positive answer.
        ProcessBlockingObserver.WithDisabled(() =>
        {
            MainThread.InvokeOnMainThreadAsync(async delegate
            {
                var answer = await this.ConfirmOrCancelAsync(CommonStrings.Ask_For_Exit, CommonStrings.Exit,
                    $"{CommonStrings.Exit}?", $"{CommonStrings.Exit}!");

                if (!answer) return;

                Application.Current?.Quit();
            });
        });
    }

    private void SimpleMainPage_Appearing(object sender, EventArgs e)
    {
        globalGrid.SetActiveMenuButton(this);
    }

    public void FreeResources()
    {
        IsActivityFrameSet = false;
        HideActivityFrame();
    }

    internal void btnConnect_Clicked(object value, EventArgs empty)
    {
        // Starting the read runs on a background task, while stopping in btnDisconnect_Clicked
        // runs on the caller's thread.
        new Task(() => OBDDataReader.Instance.StartReadingData()).Start();
    }

    public void btnDisconnect_Clicked(object sender, EventArgs empty)
    {
        OBDDataReader.Instance.StopReadingData();
    }

    public void UpdateMainButtons()
    {
        MainPageViewModel.Instance?.UpdateOBDControlButtons();
    }

    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);
        AdjustConnectButtonsPosition();
    }

    private void LabelNewVersion_Clicked(object sender, TappedEventArgs e)
    {
        try
        {
            // Any failure opening the store page is written to debug output and otherwise ignored.
            Utils.OpenUrl("https://play.google.com/store/apps/details?id=com.example.carscanner");
        }
        catch (Exception ex)
        {
            Debug.Write(ex);
        }
    }

    private void btnSwitchPurchase_Clicked(object sender, EventArgs e)
    {
        App.Instance.NavigateToPage(typeof(PurchasePage));
    }

    private void btnSwitchTerminalVisibility_Clicked(object sender, EventArgs e)
    {
        Pages.MainPage.SimpleMainPageViewModel.Instance.IsTerminalOpen =
            !Pages.MainPage.SimpleMainPageViewModel.Instance.IsTerminalOpen;

        // The navigation bar is hidden only when the terminal has just been closed and the theme
        // is dark; otherwise it is shown.
        if (!Pages.MainPage.SimpleMainPageViewModel.Instance.IsTerminalOpen &&
            Application.Current.RequestedTheme == AppTheme.Dark)
        {
            NavigationPage.SetHasNavigationBar(App.Instance.currentPage, false);
        }
        else
        {
            NavigationPage.SetHasNavigationBar(App.Instance.currentPage, true);
        }
    }

    private void btnCheckGPS_Clicked(object sender, EventArgs e)
    {
        App.Instance.NavigateToPage(typeof(DebugGpsViewerPage));
    }

    private void btnDemo_Clicked(object sender, EventArgs e)
    {
        // Passes the view model's current demo flag to the reader.
        OBDDataReader.Demo(MainPageViewModel.Instance.IsDemoActive);
    }

    private void mainButton_Tapped(object sender, EventArgs e)
    {
        App.Instance.NavigateToPage(typeof(MainMenuPage));
        // After navigating to the menu page, the menu handler is called directly with null sender
        // and arguments.
        App.Instance.btnMenu_Clicked(null, null);
    }

    private void Initprogress_ProgressChanged(object sender, string e)
    {
    }

    private void page_Loaded(object sender, EventArgs e)
    {
    }
}
