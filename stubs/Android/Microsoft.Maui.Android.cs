// Stand-in for MAUI's Android-only host classes: MauiApplication (builds the MauiApp in OnCreate and
// is IPlatformApplication.Current) and MauiAppCompatActivity (the activity that hosts the MAUI
// window; on the text screen the window itself is made by the headless host, see AndroidHost).
using Android.Content;
using Android.OS;
using Android.Runtime;
using AndroidX.Fragment.App;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Hosting;

namespace Microsoft.Maui
{
    public abstract class MauiApplication : Android.App.Application, IPlatformApplication
    {
        protected MauiApplication(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        public IServiceProvider Services { get; protected set; }

        public IApplication Application { get; protected set; }

        protected abstract MauiApp CreateMauiApp();

        /// <summary>Builds the app (CreateMauiApp), becomes IPlatformApplication.Current and makes the MAUI application.</summary>
        public override void OnCreate()
        {
            var mauiApp = CreateMauiApp();
            Services = mauiApp.Services;
            IPlatformApplication.Current = this;
            Application = Services.GetRequiredService<IApplication>();
            base.OnCreate();
        }
    }

    public class MauiAppCompatActivity : Android.App.Activity
    {
        public FragmentManager SupportFragmentManager { get; } = new();

        /// <summary>
        /// Where Android makes the MAUI window for this activity. On the text screen the headless host
        /// makes it (AndroidHost.Start hands the application to Host.Run after this activity is resumed).
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
