using CarScannerMaui.Droid.InApp;

namespace CarScannerMaui.Droid.Services;

/// <summary>
/// The Google Play purchase manager of the platform service. It stands in a file of its own
/// because PluginInAppManagerV2GooglePlay waits for the main page (SimpleMainPage), the live-data
/// model (LiveDataPIDModel) and the engine (App.OBDReader); both join the build together.
/// </summary>
public partial class PlatformCommonServiceImplementationDroid
{
	public ICustomInAppManager GetNewInAppManagerInstance()
	{
		return new PluginInAppManagerV2GooglePlay();
	}
}
