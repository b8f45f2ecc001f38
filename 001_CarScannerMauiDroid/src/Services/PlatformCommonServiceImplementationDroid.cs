/*
 * Implements the Android side of the app's common platform service through one shared instance
 * reached as Instance. Members that touch the window or keyboard post their work to the main
 * thread through MainThreadHelper and read the current activity from MainActivity.Instance. Many
 * members catch exceptions and drop them. State lives in a few places: a static GPS tracker made
 * on first use, the keep-screen-on flag, a sound player made on first use, and a pending
 * image-pick task. PickImageStreamAsync sets that task, and CompletePickImage must finish it from
 * the activity result. LineCount falls back to a width-based estimate when the platform layout
 * fails.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net.Wifi;
using Android.OS;
using Android.Provider;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using CarScannerMaui;
using CarScannerMaui.Bluetooth2;
using CarScannerMaui.Common;
using CarScannerMaui.Controls;
using CarScannerMaui.Droid;
using CarScannerMaui.Droid.Bluetooth;
using CarScannerMaui.Droid.Common;
using CarScannerMaui.Droid.InApp;
using CarScannerMaui.Droid.Phone;
using CarScannerMaui.GPS;
using CarScannerMaui.PlatformAdapters;
using CarScannerMaui.Settings;
using Java.Lang;
using Java.Security;
using Microsoft.Extensions.DependencyInjection;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Android;
using Plugin.StoreReview;
using Sounds.FormsPlugin.Abstractions;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using AlertDialog = Android.App.AlertDialog;
using ComplexUnitType = Android.Util.ComplexUnitType;
using Exception = System.Exception;
using File = System.IO.File;
using Launcher = Microsoft.Maui.ApplicationModel.Launcher;
using Math = System.Math;
using String = Java.Lang.String;
using Type = System.Type;
using Uri = System.Uri;

namespace CarScannerMaui.Droid.Services;

public partial class PlatformCommonServiceImplementationDroid : IPlatformCommonService
{
	/// <summary>
	/// Private, so instances come only from inside the class, such as the Instance initializer.
	/// </summary>
	private PlatformCommonServiceImplementationDroid()
	{
	}

	public string AppVersion
	{
		// From API 33 the PackageInfoFlags overload is used, and older devices take the
		// integer-flags overload; both pass no extra flags.
		get => IsVersionEqualsOrHigher(33, 0) ? Android.App.Application.Context.PackageManager.GetPackageInfo(Android.App.Application.Context.PackageName, Android.Content.PM.PackageManager.PackageInfoFlags.Of(0)).VersionName
			: Android.App.Application.Context.PackageManager.GetPackageInfo(Android.App.Application.Context.PackageName, 0).VersionName;
	}

	public string AppBuild
	{
		// Uses the same API split as AppVersion, with the package's version code turned to text.
		get => IsVersionEqualsOrHigher(33, 0) ? Android.App.Application.Context.PackageManager.GetPackageInfo(Android.App.Application.Context.PackageName, Android.Content.PM.PackageManager.PackageInfoFlags.Of(0)).VersionCode.ToString()
			: Android.App.Application.Context.PackageManager.GetPackageInfo(Android.App.Application.Context.PackageName, 0).VersionCode.ToString();
	}

	public string DeviceID
	{
		get
		{
			// Both parts start empty, so a failed lookup leaves that part out instead of throwing;
			// for example, an Android ID of "abc" with no serial gives "abc".
			var serial = "";
			try
			{
				serial = global::CarScannerMaui.Droid.Services.DeviceID.GetSerialField();
			}
			catch (Exception)
			{
			}
			var id = "";
			try
			{
				id = Android.Provider.Settings.Secure.GetString(Android.App.Application.Context.ContentResolver, Android.Provider.Settings.Secure.AndroidId);
			}
			catch
			{
			}
			return id + serial;
		}
	}

	public bool IsVersionEqualsOrHigher(int major, int minor)
	{
		// True when the device SDK level is at least major; for example, (33, 0) on API 34 gives
		// true.
		if((int)Build.VERSION.SdkInt >= major)
			return true;
		return false;
	}

	public void HideKeyboard()
	{
		MainThreadHelper.InvokeOnMainThread(() =>
		{
			try
			{
				Activity? activity = MainActivity.Instance;
				if(activity is null) return;
				InputMethodManager? InputMethodManager = (InputMethodManager?)activity.GetSystemService(Context.InputMethodService);
				// The focused view's token is tried first, then the decor view's; with neither,
				// the keyboard is left as it is.
				Android.OS.IBinder? window = activity.CurrentFocus?.WindowToken;
				if(window is null) window = activity.Window?.DecorView?.WindowToken;
				if(window is not null)
				{
					InputMethodManager?.HideSoftInputFromWindow(window, HideSoftInputFlags.None);
				}
			}
			catch(Exception)
			{
			}
		});
	}

	public void OpenPermissionsSettings()
	{
		try
		{
			var intent = new Intent(Android.Provider.Settings.ActionApplicationDetailsSettings);
			var uri = Android.Net.Uri.FromParts("package", AndroidHelper.GetContext().PackageName, null);
			intent.SetData(uri);
			AndroidHelper.GetContext()?.StartActivity(intent);
		}
		catch
		{
		}
	}

	public DateTime PlatformNowDateTime
	{
		get
		{
			// Java's Date getters count years from 1900, months from 0, and Day is the day of the week,
			// so the local clock's fields are used, at the same (second) precision.
			var now = DateTime.Now;
			// Seconds are kept and sub-second parts are dropped; the new value has Kind
			// Unspecified, not Local.
			return new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
		}
	}


	public string[] GetAvailableSounds()
	{
		// Reflects over the generated raw-resource constants class, so each raw resource is listed
		// by its field name.
		return typeof(_Microsoft.Android.Resource.Designer.ResourceConstant.Raw).GetFields().Select(x => x.Name).ToArray();
	}

	public void QuitApp()
	{
		// The task is finished and removed before the process exits with status 0.
		MainActivity.Instance.FinishAndRemoveTask();
		Java.Lang.JavaSystem.Exit(0);
	}

	public IBluetooth2Manager GetNewBluetooth2Manager()
	{
		return new AndroidBluetooth2Manager();
	}

	/// <summary>
	/// Built eagerly by the static initializer; the attributes tell callers to treat it as never
	/// null.
	/// </summary>
	[NotNull][DisallowNull] public static PlatformCommonServiceImplementationDroid? Instance { get; private set; } = new PlatformCommonServiceImplementationDroid();

	[MemberNotNullWhen(returnValue: true, nameof(_GPSService))]
	public IGpsTrackingService GPSService
	{
		get
		{
			// The tracker is chosen once and kept in a static field, so a later change to the
			// DroidGpsService setting has no effect while the process lives.
			if(_GPSService is null)
			{
				try
				{
					switch(SharedSettings.Current.DroidGpsService)
					{
						case DroidGpsServiceTypes.XamarinAndroidOreo:
							_GPSService = new AndroidGpsTrackingServiceGMS();
							break;

						case DroidGpsServiceTypes.XamarinAndroid:
							_GPSService = new AndroidGpsTrackingServiceAOSP();
							break;

						case DroidGpsServiceTypes.Auto:
						default:
							// Auto takes the GMS tracker when Google Play services are reported
							// available, and the AOSP tracker otherwise.
							if(GooglePlayServicesHelper.IsGooglePlayServicesAvailable(AndroidHelper.GetContext()))
							{
								_GPSService = new AndroidGpsTrackingServiceGMS();
							}
							else
								_GPSService = new AndroidGpsTrackingServiceAOSP();
							break;
					}
				}
				catch(Exception)
				{
					// Any failure while choosing or constructing falls back to the AOSP tracker.
					_GPSService = new AndroidGpsTrackingServiceAOSP();
				}
			}
			return _GPSService;
		}
	}

	private static IGpsTrackingService? _GPSService = null;
	public bool IsScreenForcedOn { get; private set; } = false;


	public IBluetoothLE Ble
	{
		get
		{
			return Plugin.BLE.CrossBluetoothLE.Current;
		}
	}

	public bool IsAppResumed { internal set; get; } = false;

	public void KeepScreenOn()
	{
		CarScannerMaui.Common.MainThreadHelper.InvokeOnMainThread(() =>
		{
			try
			{
				((Activity)MainActivity.Instance)?.Window?.SetFlags(Android.Views.WindowManagerFlags.KeepScreenOn, Android.Views.WindowManagerFlags.KeepScreenOn);
				// The flag changes only after SetFlags succeeds inside the posted action, so it
				// may not be updated yet when KeepScreenOn returns.
				IsScreenForcedOn = true;
			}
			catch(Exception)
			{
			}
		});
	}

	public void LetScreenOff()
	{
		CarScannerMaui.Common.MainThreadHelper.InvokeOnMainThread(() =>
		{
			try
			{
				((Activity)MainActivity.Instance)?.Window?.ClearFlags(Android.Views.WindowManagerFlags.KeepScreenOn);
				// Same timing as KeepScreenOn: the flag is cleared only after ClearFlags succeeds
				// on the main thread.
				IsScreenForcedOn = false;
			}
			catch(Exception)
			{
			}
		});
	}

	public string? GetWiFiName()
	{
		var manager = GetWiFiManager();
		if(manager is null) return null;
		// Null is returned unless Wi-Fi is enabled, a BSSID is known and the supplicant has
		// completed, so a half-finished connection reports no name.
		if(manager.WifiState != Android.Net.WifiState.Enabled) return null;
		if(!manager.IsWifiEnabled) return null;
		var connectionInfo = manager.ConnectionInfo;
		if(connectionInfo != null)
		{
			if(connectionInfo.BSSID == null) return null;
			if(connectionInfo.SupplicantState != Android.Net.Wifi.SupplicantState.Completed) return null;

			var ssid = connectionInfo.SSID;
			var bssid = connectionInfo.BSSID;

			// When Android withholds the network details it reports this placeholder pair;
			// returning the placeholder text instead of null separates a hidden name from no
			// connection.
			if(ssid == "<unknown ssid>" && bssid == "02:00:00:00:00:00")
			{
				return "<unknown ssid>";
			}

			// The SSID is returned as Android reports it, which can include surrounding double
			// quotes.
			return ssid;
		}
		else
			return null;
	}

	private static WifiManager? GetWiFiManager()
	{
		return (WifiManager?)(Android.App.Application.Context.GetSystemService(Context.WifiService));
	}

	public async Task<bool> ConnectToNetwork(string SSID)
	{
		try
		{
			// Escaping SSID
			var escapedSSID = SSID;
			// WifiConfiguration expects the SSID in double quotes, so MyNet becomes "MyNet" while
			// an already quoted value is kept.
			if(!escapedSSID.StartsWith('\"') || !escapedSSID.EndsWith('\"'))
				escapedSSID = "\"" + SSID + "\"";

			var wifiConfig = new WifiConfiguration() { Ssid = escapedSSID };
			var wifiManager = GetWiFiManager();
			wifiManager.AddNetwork(wifiConfig);
			// The added entry is found again by its quoted SSID to get its network ID; with no
			// match, false is returned.
			var wifiConf = wifiManager.ConfiguredNetworks.FirstOrDefault(n => n.Ssid == escapedSSID);
			if(wifiConf is null)
				return false;
			// Disconnecting first, then enabling with true, asks Android to attach to this network
			// and disable the others.
			wifiManager.Disconnect();
			var isOK = wifiManager.EnableNetwork(wifiConf.NetworkId, true);
			if(isOK)
			{
				// After a fixed 3-second wait, the loop polls every 100 ms for up to 10 more
				// seconds until the supplicant reports Completed; the result is still the
				// EnableNetwork outcome, whether or not that state was reached.
				await Task.Delay(3000);
				var list = Task.Delay(TimeSpan.FromSeconds(10));
				while(!list.IsCompleted)
				{
					if(wifiManager.ConnectionInfo.SupplicantState == Android.Net.Wifi.SupplicantState.Completed)
						break;
					await Task.Delay(100);
				}
				;
			}
			return isOK;
		}
		catch(Exception)
		{
			return false;
		}
	}

	public void HideStatusBar()
	{
	}

	public void ShowStatusBar()
	{
	}

	// ---------------------------------------------------------------------------
	// ИМПОРТ ФОТОГРАФИЙ (без cache-скана и без файловых путей)
	// ---------------------------------------------------------------------------

	public const int PickImageId = 1245;

	/// <summary>
	/// Holds the task of the pick in progress; it is swapped atomically so a new pick and an
	/// arriving result never both own it.
	/// </summary>
	private TaskCompletionSource<Stream?>? _pickImageTcs;

	/// <summary>
	/// Открывает системный "chooser" (галерея/файлы), возвращает Stream выбранного изображения.
	/// Не копирует файл в cache и не сканирует его — обработка идёт только в памяти.
	/// </summary>
	public Task<Stream?> PickImageStreamAsync()
	{
		// Continuations run asynchronously, so code awaiting the stream does not run inline inside
		// CompletePickImage.
		var tcs = new TaskCompletionSource<Stream?>(TaskCreationOptions.RunContinuationsAsynchronously);

		// Перетереть предыдущий tcs, если он ещё жив (например, предыдущий диалог так и не вернул результат)
		Interlocked.Exchange(ref _pickImageTcs, tcs)?.TrySetCanceled();

		var gallery = new Intent(Intent.ActionGetContent);
		gallery.SetType("image/*");

		var intent = Intent.CreateChooser(gallery, "Select Photo");

		// The returned task finishes only when the activity's result handling calls
		// CompletePickImage for PickImageId.
		MainActivity.Instance.StartActivityForResult(intent, PickImageId);
		return tcs.Task;
	}

	internal void CompletePickImage(
		Android.App.Result resultCode,
		Intent? data,
		ContentResolver resolver)
	{
		// Taking the task out and nulling the field lets each pick complete at most once; a late
		// or duplicate result finds null and returns.
		var tcs = Interlocked.Exchange(ref _pickImageTcs, null);
		if(tcs is null)
			return;

		try
		{
			if(resultCode == Android.App.Result.Ok)
			{
				var uri = data?.Data;
				if(uri is not null)
				{
					Stream? s = resolver.OpenInputStream(uri);   // только in-memory поток, файл на диск НЕ копируется
					// If the task was already finished, for example canceled by a newer pick,
					// nobody will read the stream, so it is disposed here; otherwise the awaiting
					// caller owns it.
					if(!tcs.TrySetResult(s))
						s?.Dispose();
					return;
				}
			}
			// A non-OK result or a missing URI cancels the task, so awaiting it throws
			// TaskCanceledException.
			tcs.TrySetCanceled();
		}
		catch(Exception ex)
		{
			tcs.TrySetException(ex);
		}
	}

	public Controls.IAdmobView CreateBanner()
	{
		return new AdMobView();
	}

	public void DisplayUMPConsentRequest()
	{
		var service = Microsoft.Maui.IPlatformApplication.Current.Services.GetService<Plugin.AdMob.Services.IAdConsentService>();
		service.LoadAndShowConsentFormIfRequired();
	}

	private SoundPlayer? _soundPlayer;
	public void PlaySound(string soundName)
	{
		// One player is created on first use and reused for later sounds.
		if(_soundPlayer is null)
		{
			_soundPlayer = new SoundPlayer();
		}
		_soundPlayer.Play(soundName);
	}

	public IKeyPairStorage GetIKeyPairStorage()
	{
		return KeyPairStorageDroid.Instance;
	}

	/// <summary>
	/// Being async void, it has no caller to receive exceptions, so the outer catch swallows them
	/// all.
	/// </summary>
	public async void RequestRating(bool forceOpenMarket)
	{
		try
		{
			// Each listed market opens its own store page; any other market value does nothing.
			switch(PlatformHelper.AppMarket)
			{
				case Markets.RuStore:
					await Launcher.OpenAsync(new Uri("https://apps.rustore.ru/app/com.telmetra.carscanner.rustore", UriKind.Absolute));
					break;

				case Markets.Huawei:
					await Launcher.OpenAsync(new Uri("appmarket://details?id=com.telmetra.carscanner.huawei", UriKind.Absolute));
					break;

				case Markets.GooglePlay:
					if(forceOpenMarket)
					{
						await Launcher.OpenAsync(new Uri("market://details?id=com.telmetra.carscanner", UriKind.Absolute));
					}
					else
					{
						var currentPage = App.GetCurrentPage();
						if(currentPage == null) break;
						// Without forceOpenMarket the user is asked first; cancelling, or having
						// no current page, ends here without opening anything.
						var outcome = await currentPage.DisplayAlert(
							string.Format(Translate.GetString("inapp_AboutRatingsTitle"), "Google Play"),
							Translate.GetString("inapp_AboutRatings"), "OK", Translate.GetString("common_Cancel"));
						if(outcome)
						{
							try
							{
								// The in-app review is used only when the setting allows it and
								// the plugin supports the device; otherwise, or if the review
								// throws, the store page opens.
								if(SharedSettings.Current.DroidUseStoreReview && CrossStoreReview.IsSupported)
								{
									await CrossStoreReview.Current.RequestReview(false);
								}
								else
									await Launcher.OpenAsync(new Uri("market://details?id=com.telmetra.carscanner", UriKind.Absolute));
							}
							catch(Exception ex)
							{
								_ = ex;
								await Launcher.OpenAsync(new Uri("market://details?id=com.telmetra.carscanner", UriKind.Absolute));
							}
						}
					}
					break;
			}
		}
		catch(Exception)
		{
		}
	}

	public int LineCount(string text, double fontSize, double width, Microsoft.Maui.Controls.Label label)
	{
		// Without display metrics, one line is assumed.
		Android.Util.DisplayMetrics displayMetrics = Android.App.Application.Context?.Resources?.DisplayMetrics;
		if(displayMetrics is null) return 1;

		int w;
		try
		{
			// Width is converted from dp to pixels, so 100 dp at density 2.0 gives 200 px; a
			// result of 1 px or less counts as one line.
			w = (int)System.Math.Ceiling(Android.Util.TypedValue.ApplyDimension(ComplexUnitType.Dip, (float)width, displayMetrics));
		}
		catch
		{
			w = width > 0 ? (int)System.Math.Ceiling(width) : 0;
		}
		if(w <= 1) return 1;

		float textSizePx;
		try
		{
			// Scaled density includes the user's font scale, so 14 at 2.0 gives 28 px; a
			// non-positive size falls back to 14 px.
			textSizePx = (float)(fontSize * displayMetrics.ScaledDensity);
		}
		catch
		{
			textSizePx = (float)(fontSize * (displayMetrics.Density > 0 ? displayMetrics.Density : 1.0));
		}
		if(textSizePx <= 0) textSizePx = 14f;

		using TextPaint paint = new TextPaint(PaintFlags.AntiAlias)
		{
			TextSize = textSizePx
		};

		try
		{
			// Bold and italic map to a typeface style; the label's font family is tried first,
			// then the default typeface, and the paint keeps its own if both fail.
			var style = Android.Graphics.TypefaceStyle.Normal;
			var attrs = label?.FontAttributes ?? Microsoft.Maui.Controls.FontAttributes.None;
			if((attrs & Microsoft.Maui.Controls.FontAttributes.Italic) == Microsoft.Maui.Controls.FontAttributes.Italic &&
			   (attrs & Microsoft.Maui.Controls.FontAttributes.Bold) == Microsoft.Maui.Controls.FontAttributes.Bold)
				style = Android.Graphics.TypefaceStyle.BoldItalic;
			else if((attrs & Microsoft.Maui.Controls.FontAttributes.Bold) == Microsoft.Maui.Controls.FontAttributes.Bold)
				style = Android.Graphics.TypefaceStyle.Bold;
			else if((attrs & Microsoft.Maui.Controls.FontAttributes.Italic) == Microsoft.Maui.Controls.FontAttributes.Italic)
				style = Android.Graphics.TypefaceStyle.Italic;

			Android.Graphics.Typeface? tf = null;
			var family = label?.FontFamily;
			if(!string.IsNullOrEmpty(family))
			{
				try { tf = Android.Graphics.Typeface.Create(family, style); } catch { tf = null; }
			}
			if(tf is null)
			{
				try { tf = Android.Graphics.Typeface.Create(Android.Graphics.Typeface.Default, style); } catch { tf = null; }
			}
			if(tf is not null)
				paint.SetTypeface(tf);
		}
		catch
		{
		}

		float lineHeightMultiplier;
		try
		{
			// The label's LineHeight becomes the spacing multiplier, never below 1.0, and both
			// layout paths use it.
			lineHeightMultiplier = (float)System.Math.Max(1.0, (label?.LineHeight ?? 1.0));
		}
		catch
		{
			lineHeightMultiplier = 1f;
		}

		float extra = 0f;

		try
		{
			if((int)Build.VERSION.SdkInt >= 23)
			{
				int contentLen = text?.Length ?? 0;

				// From API 23 the builder is used with no padding, simple breaking and normal
				// hyphenation; each optional setting is wrapped so an unsupported one does not
				// stop the measurement.
				var builderStatic = Android.Text.StaticLayout.Builder.Obtain(text ?? string.Empty, 0, contentLen, paint, w);
				builderStatic.SetAlignment(Android.Text.Layout.Alignment.AlignNormal);
				builderStatic.SetIncludePad(false);
				builderStatic.SetLineSpacing(extra, lineHeightMultiplier);

				try
				{
					builderStatic.SetBreakStrategy(Android.Text.BreakStrategy.Simple);
				}
				catch { }

				try
				{
					builderStatic.SetHyphenationFrequency(Android.Text.HyphenationFrequency.Normal);
				}
				catch { }

				using Android.Text.StaticLayout staticLayout = builderStatic.Build();
				return staticLayout.LineCount;
			}
			else
			{
				// Older devices use the StaticLayout constructor, which takes the multiplier
				// before the extra spacing.
				using var cs = new Java.Lang.String(text ?? string.Empty);
				using var layout = new Android.Text.StaticLayout(cs, paint, w, Android.Text.Layout.Alignment.AlignNormal, lineHeightMultiplier, extra, false);
				return layout.LineCount;
			}
		}
		catch(Java.Lang.ClassNotFoundException)
		{
			// Any failure while building the layout falls back to EstimateLines with the same
			// paint and width.
			return EstimateLines(text, paint, w);
		}
		catch(Java.Lang.NoClassDefFoundError)
		{
			return EstimateLines(text, paint, w);
		}
		catch
		{
			return EstimateLines(text, paint, w);
		}
	}

	private static int EstimateLines(string text, TextPaint paint, int widthPx)
	{
		if(widthPx <= 0) return 1;

		// Each newline-separated line counts as at least one row; longer lines count as measured
		// width over available width, rounded up, so 450 px in 200 px gives 3.
		var lines = (text ?? string.Empty).Split('\n');
		int total = 0;
		foreach(var line in lines)
		{
			if(string.IsNullOrEmpty(line))
			{
				total += 1;
				continue;
			}
			float w = paint.MeasureText(line);
			total += Math.Max(1, (int)Math.Ceiling(w / Math.Max(1, widthPx)));
		}
		// The total is at least 1, even for an empty string.
		return Math.Max(1, total);
	}


	public DeviceHardwareInfo GetDeviceHardwareInfo()
	{
		var ctx = Android.App.Application.Context;

		var deviceId = DeviceID;

		// Manufacturer and model are trimmed and lower-cased, with null treated as empty, so the
		// same hardware yields the same strings.
		var manufacturer = (Android.OS.Build.Manufacturer ?? "").Trim().ToLowerInvariant();
		var model = (Android.OS.Build.Model ?? "").Trim().ToLowerInvariant();

		return new DeviceHardwareInfo("android", deviceId, manufacturer, model);

	}

	/// <summary>
	/// Rounds a byte total to the nearest multiple of bucketGiB; any non-zero size is reported as
	/// at least one bucket, and zero stays 0.
	/// </summary>
	internal static long ToBucketGiB(ulong totalBytes, int bucketGiB = 64)
	{
		if(totalBytes == 0) return 0;

		double gib = totalBytes / (1024.0 * 1024.0 * 1024.0);
		// Math.Round rounds halves to even: 100 GiB is 1.5625 buckets, rounded to 2, giving 128;
		// 160 GiB is 2.5 buckets, also rounded to 2, giving 128; 20 GiB rounds to 0 and is raised
		// to 64.
		double bucketed = Math.Round(gib / bucketGiB) * bucketGiB;
		if(bucketed < bucketGiB && gib > 0) bucketed = bucketGiB;
		return (long)bucketed;
	}

}
