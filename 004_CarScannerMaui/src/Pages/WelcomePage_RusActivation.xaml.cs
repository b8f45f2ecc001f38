/*
 * Activates the app from this welcome page in one of two ways. The first is a 16-character key
 * checked by SubscriptionController. The second is a "RuKey2" code handled by RuKeyV2Service
 * through verify, confirm, transfer and retry steps. Every path that ends in activation sends a
 * forced BackupSenderRUDealer backup with the device name, key and dealer credentials, and all but
 * the plain-activated Retry case then store details in App.Settings, set InfoForNavigation flags
 * and return with the Shell route "..". Confirm picks its path from the service's shared state
 * (HasSavedToken and LastKeyString), so earlier Verify calls change what later clicks do.
 */
using CarScannerMaui.Common;
using CarScannerMaui.InApp;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using System;
using System.Threading.Tasks;
using WaveshareWifiOBD.Calvetec;

namespace CarScannerMaui.Pages
{
    public partial class WelcomePage_RusActivation : ContentPage
    {
        public WelcomePage_RusActivation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Leaves the page without activating, going back one level on the Shell navigation stack.
        /// </summary>
        private async void btnSkip_Tapped(object sender, EventArgs e)
        {
            await Shell.Current.GoToAsync("..");
        }

        private async void btnActivate_Tapped(object sender, EventArgs e)
        {
            // A null entry becomes empty, then it is trimmed and upper-cased, so "
            // abcd1234abcd1234 " becomes "ABCD1234ABCD1234" and passes. Exactly 16 characters are
            // required; a 15- or 17-character key stops here with the red status.
            string key = (entryKey.Text ?? string.Empty).Trim().ToUpper();
            if (key.Length != 16)
            {
                labelStatus.TextColor = CalvetecProtocol.signalRED;
                // Status wording is copied from the Text of other labels on the page, so the
                // messages are defined in the markup rather than here.
                labelStatus.Text = labelStatus_MUST16symbols.Text;
                return;
            }

            this.IsBusy = true;
            labelStatus.TextColor = CalvetecProtocol.signalYELLOW;
            labelStatus.Text = labelStatus_Checking.Text;

            // The result is a tuple; msg is shown in the success alert when it is non-empty, and
            // otherwise plain "Success" is shown.
            var (ok, msg) = await SubscriptionController.Instance.TryActivateKeyAsync(key, 1_000);

            if (ok)
            {
                labelStatus.TextColor = CalvetecProtocol.signalGREEN;
                labelStatus.Text = labelStatus_Success.Text;

                // The backup is awaited before the alert and before navigating back, so it has
                // finished or failed before the page closes.
                var rusSender = new BackupSenderRUDealer();
                await rusSender.SendActivationBackupAsync(
                    DeviceInfo.Current.Name, key,
                    "RU_DEALER:",
                    App.Settings.dealerUid,
                    App.Settings.dealerPassword,
                    force: true);

                // Both flags are set before GoToAsync, so whatever reads them after the return
                // already sees them.
                InfoForNavigation.CheckWarrantyAfterActivationAsync = true;
                InfoForNavigation.LaunchActivationKeyWizardFirstMode = true;

                if (!string.IsNullOrEmpty(msg))
                    await Application.Current.MainPage.DisplayAlert("Activation", msg, "OK");
                else
                    await Application.Current.MainPage.DisplayAlert("Activation", "Success", "OK");

                // Only success closes the page; after a failure the user stays here to correct the
                // key.
                await Shell.Current.GoToAsync("..");
            }
            else
            {
                labelStatus.TextColor = CalvetecProtocol.signalRED;
                labelStatus.Text = labelStatus_NotFound.Text;
            }

            this.IsBusy = false;
        }

        /// <summary>
        /// true disables the code entry, all three RuKey2 buttons and Skip, and sets IsBusy; false
        /// re-enables them.
        /// </summary>
        private void SetRuKey2Busy(bool busy)
        {
            IsBusy = busy;
            entryRuKey2Code.IsEnabled = !busy;
            btnRuKey2Confirm.IsEnabled = !busy;
            btnRuKey2Transfer.IsEnabled = !busy;
            btnRuKey2Retry.IsEnabled = !busy;
            btnSkip.IsEnabled = !busy;
        }

        /// <summary>
        /// Green frame showing result.Email. It hides the code entry and the Confirm, Transfer and
        /// Retry buttons, so no further key action is possible from this panel.
        /// </summary>
        [BabelProtect]
        private void ShowRuKey2Success(RuKeyV2Result result)
        {
            frameRuKey2Email.BackgroundColor = Color.FromArgb("#DFF2E3");
            frameRuKey2Email.BorderColor = CalvetecProtocol.signalGREEN;
            lblRuKey2Email.Text = result.Email;

            entryRuKey2Code.IsVisible = false;
            btnRuKey2Confirm.IsVisible = false;
            btnRuKey2Transfer.IsVisible = false;
            btnRuKey2Retry.IsVisible = false;
        }

        /// <summary>
        /// Orange background and red border, with message shown where the e-mail would be. The
        /// buttons stay visible, so the user can retry or transfer.
        /// </summary>
        [BabelProtect]
        private void ShowRuKey2Error(RuKeyV2Result result, string message)
        {
            frameRuKey2Email.BackgroundColor = Color.FromArgb("#FFF3E0");
            frameRuKey2Email.BorderColor = CalvetecProtocol.signalRED;
            lblRuKey2Email.Text = message;
        }

        /// <summary>
        /// The path depends on service state. With no saved token, it verifies and then confirms.
        /// With a saved token and the same key as LastKeyString, it only confirms. With a saved
        /// token and a different key, it only verifies and reports.
        /// </summary>
        private async void btnRuKey2Confirm_Clicked(object sender, EventArgs e)
        {
            if (!RuKeyV2Service.Instance.HasSavedToken())
            {
                var (status, email, message) = await RuKeyV2Service.Instance.TryVerifyKeyAsync(
                    entryRuKey2Code.Text, App.Settings.dealerUid, App.Settings.dealerPassword);
                await Task.Delay(1);

                // In this branch a fresh OK_Activated from verify leads straight to the confirm
                // call.
                if (status == RuKeyV2Result.OK_Activated)
                {
                    var (status2, email2, message2) = await RuKeyV2Service.Instance.TryConfirmKeyAsync(
                        App.Settings.dealerUid, App.Settings.dealerPassword);
                    await Task.Delay(1);

                    // Confirm succeeds on OK_Activated and also on OK_OnTransferPendingAccept.
                    if (status2 == RuKeyV2Result.OK_Activated || status2 == RuKeyV2Result.OK_OnTransferPendingAccept)
                    {
                        var rusSender = new BackupSenderRUDealer();
                        await rusSender.SendActivationBackupAsync(
                            DeviceInfo.Current.Name, entryRuKey2Code.Text,
                            "RU_DEALER:",
                            App.Settings.dealerUid,
                            App.Settings.dealerPassword,
                            force: true);

                        // The title is labelStatus_Success.Text with the key put in as {0}; the
                        // body is the e-mail text the service returned.
                        await Application.Current.MainPage.DisplayAlert(
                            string.Format(labelStatus_Success.Text, entryRuKey2Code.Text),
                            email2, "OK");

                        App.Settings.ActivationScannerSerial = entryRuKey2Code.Text;
                        // Keeps the tail of the text from "E-mail" on, matched without regard to
                        // case. For example, "Key bound. E-mail: x" becomes "E-mail: x". If
                        // "E-mail" is absent, IndexOf gives -1 and Substring throws
                        // ArgumentOutOfRangeException.
                        App.Settings.ActivationEmail = email2.Substring(email2.IndexOf("E-mail", StringComparison.InvariantCultureIgnoreCase));

                        ShowRuKey2Success(new RuKeyV2Result(true, status2, email2));
                        InfoForNavigation.CheckWarrantyAfterActivationAsync = true;
                        InfoForNavigation.LaunchActivationKeyWizardFirstMode = true;
                        await Shell.Current.GoToAsync("..");
                    }
                    else
                    {
                        await UI(() => ShowRuKey2Error(new RuKeyV2Result(false, status2, email2), message2));
                    }
                }
                else if (status == RuKeyV2Result.OK_AlreadyActivatedYou)
                {
                    // The key is already activated on this scanner, so there is no confirm call
                    // and no backup. It sets CheckWarrantyLaunchMyAppWithScanner instead of the
                    // two activation flags.
                    await Application.Current.MainPage.DisplayAlert(
                        string.Format(labelStatus_Success.Text, entryRuKey2Code.Text),
                        email, "OK");

                    App.Settings.ActivationScannerSerial = entryRuKey2Code.Text;
                    App.Settings.ActivationEmail = email.Substring(email.IndexOf("E-mail", StringComparison.InvariantCultureIgnoreCase));

                    ShowRuKey2Success(new RuKeyV2Result(true, status, email));
                    InfoForNavigation.CheckWarrantyLaunchMyAppWithScanner = true;
                    await Shell.Current.GoToAsync("..");
                }
                else
                {
                    await UI(() => ShowRuKey2Error(new RuKeyV2Result(false, status, email), message));
                }
            }
            else if (entryRuKey2Code.Text == RuKeyV2Service.Instance.LastKeyString)
            {
                // The same key was verified earlier and a token is saved, so verify is skipped and
                // confirm is called directly.
                var (status, email2, message2) = await RuKeyV2Service.Instance.TryConfirmKeyAsync(
                    App.Settings.dealerUid, App.Settings.dealerPassword);
                await Task.Delay(1);

                if (status == RuKeyV2Result.OK_Activated || status == RuKeyV2Result.OK_OnTransferPendingAccept)
                {
                    var rusSender = new BackupSenderRUDealer();
                    await rusSender.SendActivationBackupAsync(
                        DeviceInfo.Current.Name, entryRuKey2Code.Text,
                        "RU_DEALER:",
                        App.Settings.dealerUid,
                        App.Settings.dealerPassword,
                        force: true);

                    await Application.Current.MainPage.DisplayAlert(
                        string.Format(labelStatus_Success.Text, entryRuKey2Code.Text),
                        email2, "OK");

                    App.Settings.ActivationScannerSerial = entryRuKey2Code.Text;
                    App.Settings.ActivationEmail = email2.Substring(email2.IndexOf("E-mail", StringComparison.InvariantCultureIgnoreCase));

                    ShowRuKey2Success(new RuKeyV2Result(true, status, email2));
                    // Unlike the no-token path, this sets CheckWarrantyLaunchMyAppWithScanner
                    // rather than CheckWarrantyAfterActivationAsync and
                    // LaunchActivationKeyWizardFirstMode.
                    InfoForNavigation.CheckWarrantyLaunchMyAppWithScanner = true;
                    await Shell.Current.GoToAsync("..");
                }
                else
                {
                    await UI(() => ShowRuKey2Error(new RuKeyV2Result(false, status, email2), message2));
                }
            }
            else
            {
                // There is a saved token but a different key was typed, so only verify runs.
                // OK_Activated here does not confirm; it tells the user to use Confirm or
                // Transfer.
                var (status, email, message) = await RuKeyV2Service.Instance.TryVerifyKeyAsync(
                    entryRuKey2Code.Text, App.Settings.dealerUid, App.Settings.dealerPassword);
                await Task.Delay(1);

                if (status == RuKeyV2Result.OK_Activated)
                {
                    // The controls are enabled while the alert shows. After the success panel is
                    // drawn, SetRuKey2Busy(true) disables them again.
                    SetRuKey2Busy(false);
                    await Application.Current.MainPage.DisplayAlert(
                        "Already activated",
                        "This key is already activated. Confirm or transfer from this scanner.", "OK");
                    ShowRuKey2Success(new RuKeyV2Result(true, status, email));
                    SetRuKey2Busy(true);
                }
                else if (status == RuKeyV2Result.OK_AlreadyActivatedYou)
                {
                    await Application.Current.MainPage.DisplayAlert(
                        string.Format(labelStatus_Success.Text, entryRuKey2Code.Text),
                        email, "OK");

                    App.Settings.ActivationScannerSerial = entryRuKey2Code.Text;
                    App.Settings.ActivationEmail = email.Substring(email.IndexOf("E-mail", StringComparison.InvariantCultureIgnoreCase));

                    ShowRuKey2Success(new RuKeyV2Result(true, status, email));
                    InfoForNavigation.CheckWarrantyLaunchMyAppWithScanner = true;
                    await Shell.Current.GoToAsync("..");
                }
                else
                {
                    // The failure is reported twice: once in an alert and again in the frame
                    // through ShowRuKey2Error.
                    SetRuKey2Busy(false);
                    await Application.Current.MainPage.DisplayAlert("Error", message, "OK");
                    ShowRuKey2Error(new RuKeyV2Result(false, status, email), message);
                }
            }
        }

        /// <summary>
        /// It requests a transfer for the saved key state. If the mail is sent, it waits 1.5 s and
        /// asks the user through an action sheet. Cancel, or dismissing the sheet, leaves the page
        /// as it is.
        /// </summary>
        private async void btnRuKey2Transfer_Clicked(object sender, EventArgs e)
        {
            var (status, email, message) = await RuKeyV2Service.Instance.TryRequestTransferAsync(
                App.Settings.dealerUid, App.Settings.dealerPassword);
            await Task.Delay(1);

            SetRuKey2Busy(false);

            if (status == RuKeyV2Result.OK_TransferMailSent)
            {
                await Task.Delay(1500);
                string result = await Application.Current.MainPage.DisplayActionSheet(
                    string.Format(labelStatus_Transfered.Text, email),
                    "I've received the seller's confirmation", "Cancel");
                await Task.Delay(1);

                // The result is matched against the exact button caption passed above, so the two
                // strings must change together.
                if (result == "I've received the seller's confirmation")
                {
                    var (status2, email2, message2) = await RuKeyV2Service.Instance.TryConfirmKeyAsync(
                        App.Settings.dealerUid, App.Settings.dealerPassword);
                    await Task.Delay(1);

                    // Only OK_Activated counts here, unlike Confirm, which also accepts
                    // OK_OnTransferPendingAccept.
                    if (status2 == RuKeyV2Result.OK_Activated)
                    {
                        var rusSender = new BackupSenderRUDealer();
                        await rusSender.SendActivationBackupAsync(
                            DeviceInfo.Current.Name, entryRuKey2Code.Text,
                            "RU_DEALER:",
                            App.Settings.dealerUid,
                            App.Settings.dealerPassword,
                            force: true);

                        await Application.Current.MainPage.DisplayAlert("Transfer", email2, "OK");

                        App.Settings.ActivationScannerSerial = entryRuKey2Code.Text;
                        App.Settings.ActivationEmail = email2.Substring(email2.IndexOf("E-mail", StringComparison.InvariantCultureIgnoreCase));

                        ShowRuKey2Success(new RuKeyV2Result(true, status2, email2));
                        InfoForNavigation.CheckWarrantyLaunchMyAppWithScanner = true;
                        // After a transfer both flags are set, along with the one set above, so
                        // the scanner-launch and wizard-first-mode checks both apply on return.
                        InfoForNavigation.LaunchActivationKeyWizardFirstMode = true;
                        await Shell.Current.GoToAsync("..");
                    }
                    else
                    {
                        ShowRuKey2Error(new RuKeyV2Result(false, status2, email2), message2);
                    }
                }
            }
            else
            {
                await Application.Current.MainPage.DisplayAlert("Error", message, "OK");
                ShowRuKey2Error(new RuKeyV2Result(false, status, email), message);
            }
        }

        /// <summary>
        /// It re-verifies the typed key with the controls disabled during the call, then takes one
        /// of four outcomes.
        /// </summary>
        private async void btnRuKey2Retry_Clicked(object sender, EventArgs e)
        {
            SetRuKey2Busy(true);

            var (status, email, message) = await RuKeyV2Service.Instance.TryVerifyKeyAsync(
                entryRuKey2Code.Text, App.Settings.dealerUid, App.Settings.dealerPassword);
            await Task.Delay(1);

            SetRuKey2Busy(false);

            // With a transfer already pending, the backup is still sent. The notice appears
            // through the error display (orange frame, buttons kept), even though the result is
            // marked true.
            if (status == RuKeyV2Result.OK_ActivatedPendingTransfer)
            {
                var rusSender = new BackupSenderRUDealer();
                await rusSender.SendActivationBackupAsync(
                    DeviceInfo.Current.Name, entryRuKey2Code.Text,
                    "RU_DEALER:",
                    App.Settings.dealerUid,
                    App.Settings.dealerPassword,
                    force: true);

                ShowRuKey2Error(new RuKeyV2Result(true, status, email), "Transfer request already pending — collect the seller's e-mail confirmation.");
            }
            else if (status == RuKeyV2Result.OK_AlreadyActivatedYou)
            {
                await Application.Current.MainPage.DisplayAlert(
                    string.Format(labelStatus_Success.Text, entryRuKey2Code.Text),
                    email, "OK");

                App.Settings.ActivationScannerSerial = entryRuKey2Code.Text;
                App.Settings.ActivationEmail = email.Substring(email.IndexOf("E-mail", StringComparison.InvariantCultureIgnoreCase));

                ShowRuKey2Success(new RuKeyV2Result(true, status, email));
                InfoForNavigation.CheckWarrantyLaunchMyAppWithScanner = true;
                await Shell.Current.GoToAsync("..");
            }
            else if (status == RuKeyV2Result.OK_Activated)
            {
                // Plain OK_Activated only shows the success panel; it saves no settings, sets no
                // flags and does not navigate.
                ShowRuKey2Success(new RuKeyV2Result(true, status, email));
            }
            else
            {
                ShowRuKey2Error(new RuKeyV2Result(false, status, email), message);
            }
        }
    }
}
