using System.Windows.Input;

namespace CarScannerMaui;

public class HyperLinkLabel : Label
{
    private readonly TapGestureRecognizer tapRecognizer;
    private string? subject;
    private string? navigateUri;

    public HyperLinkLabel() {
        tapRecognizer = new TapGestureRecognizer();
        GestureRecognizers.Add(tapRecognizer);
    }

    public string Subject {

        set {
            subject = value;
            UpdateSubjectCommand();
        }

    }

    public string NavigateUri {

        set {
            navigateUri = value;
            if (string.IsNullOrEmpty(value)) {
                tapRecognizer.Command = new Command(() => { });
                return;
            }
            tapRecognizer.Command = new Command(() => {
#if ANDROID
                                                  try { if (OperatingSystem.IsAndroid()) {
                                                                    var intent = new Android.Content.Intent(Android.Content.Intent.ActionSend);
                                                                    intent.SetType("vnd.android.cursor.dir/email"); // Email client only
            
                                                                    Android.Net.Uri? android_uri = Android.Net.Uri.Parse(value);
                                                                    intent.PutExtra(Android.Content.Intent.ExtraEmail,new[] { android_uri.SchemeSpecificPart });
            
                                                                    intent.AddFlags(Android.Content.ActivityFlags.ClearTop | Android.Content.ActivityFlags.NewTask);
                                                                    string subject = android_uri.GetQueryParameter("subject");

                                                                    intent.PutExtra(Android.Content.Intent.ExtraSubject, subject);

                                                                    Platform.CurrentActivity?.StartActivity(intent);
            
                                                                    return;
                                                                }
                                                  } catch { }
#endif
                                                  Launcher.OpenAsync(new Uri(value!));
                                                });

        }

    }

    public ICommand NavigateCommand {

        set {
            if (value == null) {
                if (!string.IsNullOrEmpty(navigateUri)) {
                    NavigateUri = navigateUri;
                }
                return;
            }

            tapRecognizer.Command = new Command(() => {
#if ANDROID
                                                  try { if (OperatingSystem.IsAndroid()) {
                                                                    var intent = new Android.Content.Intent(Android.Content.Intent.ActionSend);
                                                                    intent.SetType("vnd.android.cursor.dir/email"); // Email client only
            
                                                                    Android.Net.Uri? android_uri = Android.Net.Uri.Parse(navigateUri);
                                                                    intent.PutExtra(Android.Content.Intent.ExtraEmail,new[] { android_uri.SchemeSpecificPart });
            
                                                                    intent.AddFlags(Android.Content.ActivityFlags.ClearTop | Android.Content.ActivityFlags.NewTask);
                                                                    string subject = android_uri.GetQueryParameter("subject");

                                                                    intent.PutExtra(Android.Content.Intent.ExtraSubject, subject);

                                                                    Platform.CurrentActivity?.StartActivity(intent);
            
                                                                    return;
                                                                }
                                                  } catch { }
#endif
                                                  value.Execute(null); 
                                                });
        }

    }

    protected override void OnPropertyChanged(string propertyName = null!) {
        base.OnPropertyChanged(propertyName);
    }

    private void UpdateSubjectCommand() {
        if (string.IsNullOrEmpty(subject)) {
            tapRecognizer.Command = new Command(() => { });
            return;
        }
        tapRecognizer.Command = new Command(() => {
#if ANDROID
                                              try { if (OperatingSystem.IsAndroid()) {
                                                                var intent = new Android.Content.Intent(Android.Content.Intent.ActionSend);
                                                                intent.SetType("vnd.android.cursor.dir/email"); // Email client only
            
                                                                Android.Net.Uri? android_uri = Android.Net.Uri.Parse(navigateUri);
                                                                intent.PutExtra(Android.Content.Intent.ExtraEmail,new[] { android_uri.SchemeSpecificPart });
            
                                                                intent.AddFlags(Android.Content.ActivityFlags.ClearTop | Android.Content.ActivityFlags.NewTask);

                                                                intent.PutExtra(Android.Content.Intent.ExtraSubject, subject);

                                                                Platform.CurrentActivity?.StartActivity(intent);
            
                                                                return;
                                                            }
                                              } catch { }
#endif
                                              Launcher.OpenAsync(new Uri(navigateUri!));
                                            });
    }
}
