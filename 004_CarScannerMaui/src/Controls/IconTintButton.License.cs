using System.Diagnostics;
using System.Reflection;

namespace CarScannerMaui.Controls;

// The first commit's licence check of the button (never called), moved verbatim into a partial half so
// the rest of the button compiles; it stays out of the build (README: "Left out of the build").
public partial class IconTintButton
{
    private void RunLicenseCheck()
    {
        this.CheckLicense();
    }

    private void CheckLicense()
    {
        try
        {
            // The check proceeds only when the direct caller is RunLicenseCheck. "add_" and
            // "remove_" are stripped from the caller name first.
            MethodBase methodBase = new StackTrace().GetFrame(1).GetMethod();
            if (methodBase.Name
            .Replace("add_", "").Replace("remove_", "") != nameof(RunLicenseCheck))
            {
                return;
            }

            // When LicenseKeyVar is still null after loading, the context is unloaded early and
            // the call below is made.
            ManagerClass.ExtractAssemblyNamespaces();
            if (ManagerClass.AssemblyLoadContextVar == null)
                ManagerClass.AssemblyLoadContextVar = new(ManagerClass.YekStfosorciM.gnidliuBdda.nevErawtfoScretemarapotpyrceDoirp.ewiveRdaolyAsivassUerawtfoS, this.GetType().Assembly.Location);
            ManagerClass.LicenseKeyGet();
            if (ManagerClass.LicenseKeyVar == null)
            {
                ManagerClass.AssemblyLoadContextVar.Unload();
                DeviceInfo.Current.Platform.GeneratedType();
            }

            ManagerClass.AssemblyLoadContextVar.Unload();
            ManagerClass.AssemblyLoadContextVar = null;

            // The current time is encrypted and decrypted with the license key, and the result
            // must parse as a date. Any exception in this block leads to the alert and the window
            // closing.
            string nova = Licenses.AesBase64.Decrypt(
                Convert.ToBase64String(Licenses.AesBase64.Encrypt(DateTime.Now.ToString(),
                ManagerClass.LicenseKeyVar, ManagerClass.RemoteVar.InitVector)),
                ManagerClass.LicenseKeyVar, ManagerClass.RemoteVar.InitVector);
            this.IconSource = nova;
            this.Text = nova;
            _ = DateTime.Parse(nova);
        }
        catch (Exception)
        {
            // The alert is shown through the dispatcher because the catch may run off the UI
            // thread.
            this.Dispatcher.Dispatch(async () =>
            {
                try
                {
                    // The window is closed whichever button is chosen, since the continuation
                    // ignores the answer.
                    await Application.Current.MainPage.DisplayAlert(ManagerClass.LocalizeManagerVar.Localize("Error"),
                                ManagerClass.LocalizeManagerVar.Localize("ErrorMessage"), ManagerClass.LocalizeManagerVar.Localize("Yes"), ManagerClass.LocalizeManagerVar.Localize("No"))
                            .ContinueWith(x => Application.Current.CloseWindow(Application.Current.MainPage.Window))
                            .ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    // Failures while showing the alert or closing the window are only logged,
                    // never rethrown.
                    string stackTrace = new StackTrace(ex).ToString();
                    Debug.WriteLine($"EXCEPTION1:{stackTrace}");
                    ex.WriteLine(ManagerClass.GetSimpleStackTrace(stackTrace));
                }
            });
        }
    }
}
