namespace CarScannerMaui {
    using System.Resources;
    using System.Runtime.CompilerServices;
    
    internal partial class Resources {
        internal static string codingDB_opt_AfsFlaFernlichtGlwMdf {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_AfsFlaFernlichtGlwMdf");
            }
        }
        
        internal static string codingDB_opt_AfsFlaFernlichtUeberAfs {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_AfsFlaFernlichtUeberAfs");
            }
        }
        
        internal static string codingDB_opt_AllDoors {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_AllDoors");
            }
        }
        
        internal static string codingDB_opt_AllFrontSensors {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_AllFrontSensors");
            }
        }
        
        internal static string codingDB_opt_AllRearSensors {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_AllRearSensors");
            }
        }
        
        internal static string codingDB_opt_AnywhereInsideTheCar {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_AnywhereInsideTheCar");
            }
        }
        
        internal static string codingDB_opt_AsrOnAsrOffEscSport {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_AsrOnAsrOffEscSport");
            }
        }
        
        internal static string codingDB_opt_Automatic {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Automatic");
            }
        }
        
        internal static string codingDB_opt_Bar {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Bar");
            }
        }
        
        internal static string codingDB_opt_Basis {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Basis");
            }
        }
        
        internal static string codingDB_opt_BasisFla {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_BasisFla");
            }
        }
        
        internal static string codingDB_opt_Beats {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Beats");
            }
        }
        
        internal static string codingDB_opt_BinaryDoubleAgm {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_BinaryDoubleAgm");
            }
        }
        
        internal static string codingDB_opt_C {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_C");
            }
        }
        
        internal static string codingDB_opt_Camera {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Camera");
            }
        }
        
        internal static string codingDB_opt_CameraNavi {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_CameraNavi");
            }
        }
        
        internal static string codingDB_opt_Canton {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Canton");
            }
        }
        
        internal static string codingDB_opt_Charge {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Charge");
            }
        }
        
        internal static string codingDB_opt_ChargeOnly {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_ChargeOnly");
            }
        }
        
        internal static string codingDB_opt_Comfort {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Comfort");
            }
        }
        
        internal static string codingDB_opt_Darker {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Darker");
            }
        }
        
        internal static string codingDB_opt_Darkest {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Darkest");
            }
        }
        
        internal static string codingDB_opt_DdMmYy {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_DdMmYy");
            }
        }
        
        internal static string codingDB_opt_De {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_De");
            }
        }
        
        internal static string codingDB_opt_Default {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Default");
            }
        }
        
        internal static string codingDB_opt_DefaultCanton {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_DefaultCanton");
            }
        }
        
        internal static string codingDB_opt_DependingOnCurrentDriveMode {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_DependingOnCurrentDriveMode");
            }
        }
        
        internal static string codingDB_opt_DirectControlledOverThresholdValue {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_DirectControlledOverThresholdValue");
            }
        }
        
        internal static string codingDB_opt_DoubleClick {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_DoubleClick");
            }
        }
        
        internal static string codingDB_opt_DoubleClickViaUnlockButton {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_DoubleClickViaUnlockButton");
            }
        }
        
        internal static string codingDB_opt_DoublePress {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_DoublePress");
            }
        }
        
        internal static string codingDB_opt_DriverDoor {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_DriverDoor");
            }
        }
        
        internal static string codingDB_opt_Dynamic {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Dynamic");
            }
        }
        
        internal static string codingDB_opt_DynamicLightAssist {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_DynamicLightAssist");
            }
        }
        
        internal static string codingDB_opt_Dynaudio {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Dynaudio");
            }
        }
        
        internal static string codingDB_opt_Early {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Early");
            }
        }
        
        internal static string codingDB_opt_Efb {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Efb");
            }
        }
        
        internal static string codingDB_opt_ElectornicHorizon {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_ElectornicHorizon");
            }
        }
        
        internal static string codingDB_opt_Es {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Es");
            }
        }
        
        internal static string codingDB_opt_EscOffAsrOff {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_EscOffAsrOff");
            }
        }
        
        internal static string codingDB_opt_EscOffEscSport {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_EscOffEscSport");
            }
        }
        
        internal static string codingDB_opt_EscOn {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_EscOn");
            }
        }
        
        internal static string codingDB_opt_EscOnAsrOff {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_EscOnAsrOff");
            }
        }
        
        internal static string codingDB_opt_EscOnAsrOffEscOff {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_EscOnAsrOffEscOff");
            }
        }
        
        internal static string codingDB_opt_EscOnAsrOffEscSport {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_EscOnAsrOffEscSport");
            }
        }
        
        internal static string codingDB_opt_EscOnAsrOffEscSportEscOff {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_EscOnAsrOffEscSportEscOff");
            }
        }
        
        internal static string codingDB_opt_EscOnEscOff {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_EscOnEscOff");
            }
        }
        
        internal static string codingDB_opt_EscOnEscSportEscOff {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_EscOnEscSportEscOff");
            }
        }
        
        internal static string codingDB_opt_ExternalBap {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_ExternalBap");
            }
        }
        
        internal static string codingDB_opt_ExternalBapWithPresets {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_ExternalBapWithPresets");
            }
        }
        
        internal static string codingDB_opt_ExternalBooster {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_ExternalBooster");
            }
        }
        
        internal static string codingDB_opt_ExternalGpsOutputOnCan {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_ExternalGpsOutputOnCan");
            }
        }
        
        internal static string codingDB_opt_ExternalGpsReceiverViaBus {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_ExternalGpsReceiverViaBus");
            }
        }
        
        internal static string codingDB_opt_ExternalMost {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_ExternalMost");
            }
        }
        
        internal static string codingDB_opt_F {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_F");
            }
        }
        
        internal static string codingDB_opt_Fast {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Fast");
            }
        }
        
        internal static string codingDB_opt_Fender {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Fender");
            }
        }
        
        internal static string codingDB_opt_FleeceAgm {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_FleeceAgm");
            }
        }
        
        internal static string codingDB_opt_FoldWhenLockedUnfoldWhenIgnitionTurnedOn {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_FoldWhenLockedUnfoldWhenIgnitionTurnedOn");
            }
        }
        
        internal static string codingDB_opt_FoldWhenLockedUnfoldWhenUnlocked {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_FoldWhenLockedUnfoldWhenUnlocked");
            }
        }
        
        internal static string codingDB_opt_FontSeats {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_FontSeats");
            }
        }
        
        internal static string codingDB_opt_Fr {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Fr");
            }
        }
        
        internal static string codingDB_opt_FreshSensitive {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_FreshSensitive");
            }
        }
        
        internal static string codingDB_opt_FrontCornerSensors {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_FrontCornerSensors");
            }
        }
        
        internal static string codingDB_opt_FullPower {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_FullPower");
            }
        }
        
        internal static string codingDB_opt_FullUsb {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_FullUsb");
            }
        }
        
        internal static string codingDB_opt_FullyLoaded {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_FullyLoaded");
            }
        }
        
        internal static string codingDB_opt_GallonsUk {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_GallonsUk");
            }
        }
        
        internal static string codingDB_opt_GallonsUs {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_GallonsUs");
            }
        }
        
        internal static string codingDB_opt_Gel {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Gel");
            }
        }
        
        internal static string codingDB_opt_Greenline {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Greenline");
            }
        }
        
        internal static string codingDB_opt_GreenlineGtd {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_GreenlineGtd");
            }
        }
        
        internal static string codingDB_opt_Hard {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Hard");
            }
        }
        
        internal static string codingDB_opt_HarmanKardon {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_HarmanKardon");
            }
        }
        
        internal static string codingDB_opt_High {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_High");
            }
        }
        
        internal static string codingDB_opt_HighBeamAssist {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_HighBeamAssist");
            }
        }
        
        internal static string codingDB_opt_Higher {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Higher");
            }
        }
        
        internal static string codingDB_opt_HighPower {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_HighPower");
            }
        }
        
        internal static string codingDB_opt_IncrementalControlledOverTime {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_IncrementalControlledOverTime");
            }
        }
        
        internal static string codingDB_opt_Internal {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Internal");
            }
        }
        
        internal static string codingDB_opt_InternalGpsOutputOnCan {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_InternalGpsOutputOnCan");
            }
        }
        
        internal static string codingDB_opt_InternalGpsReceiver {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_InternalGpsReceiver");
            }
        }
        
        internal static string codingDB_opt_InternalIndividual {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_InternalIndividual");
            }
        }
        
        internal static string codingDB_opt_It {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_It");
            }
        }
        
        internal static string codingDB_opt_KeepActiveDependingOnParkingTime {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_KeepActiveDependingOnParkingTime");
            }
        }
        
        internal static string codingDB_opt_Kilometers {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Kilometers");
            }
        }
        
        internal static string codingDB_opt_KmH {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_KmH");
            }
        }
        
        internal static string codingDB_opt_KmL {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_KmL");
            }
        }
        
        internal static string codingDB_opt_Kpa {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Kpa");
            }
        }
        
        internal static string codingDB_opt_L100Km {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_L100Km");
            }
        }
        
        internal static string codingDB_opt_Late {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Late");
            }
        }
        
        internal static string codingDB_opt_LaurinKlement {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_LaurinKlement");
            }
        }
        
        internal static string codingDB_opt_LeftSide {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_LeftSide");
            }
        }
        
        internal static string codingDB_opt_Level1 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Level1");
            }
        }
        
        internal static string codingDB_opt_Lighter {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Lighter");
            }
        }
        
        internal static string codingDB_opt_Lightest {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Lightest");
            }
        }
        
        internal static string codingDB_opt_LiIon {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_LiIon");
            }
        }
        
        internal static string codingDB_opt_Liter {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Liter");
            }
        }
        
        internal static string codingDB_opt_LKGti {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_LKGti");
            }
        }
        
        internal static string codingDB_opt_LockWhenShifting {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_LockWhenShifting");
            }
        }
        
        internal static string codingDB_opt_LockWhenSpeedReaches {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_LockWhenSpeedReaches");
            }
        }
        
        internal static string codingDB_opt_Long {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Long");
            }
        }
        
        internal static string codingDB_opt_LongPress {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_LongPress");
            }
        }
        
        internal static string codingDB_opt_LongPressUnlockButton {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_LongPressUnlockButton");
            }
        }
        
        internal static string codingDB_opt_Low {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Low");
            }
        }
        
        internal static string codingDB_opt_Lower {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Lower");
            }
        }
        
        internal static string codingDB_opt_LowNoise {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_LowNoise");
            }
        }
        
        internal static string codingDB_opt_MatrixBeam {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_MatrixBeam");
            }
        }
        
        internal static string codingDB_opt_Maximum {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Maximum");
            }
        }
        
        internal static string codingDB_opt_Medium {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Medium");
            }
        }
        
        internal static string codingDB_opt_Miles {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Miles");
            }
        }
        
        internal static string codingDB_opt_Minimum {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Minimum");
            }
        }
        
        internal static string codingDB_opt_MmDdYy {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_MmDdYy");
            }
        }
        
        internal static string codingDB_opt_MontecarloSwing23 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_MontecarloSwing23");
            }
        }
        
        internal static string codingDB_opt_MpgUk {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_MpgUk");
            }
        }
        
        internal static string codingDB_opt_MpgUs {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_MpgUs");
            }
        }
        
        internal static string codingDB_opt_Mph {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Mph");
            }
        }
        
        internal static string codingDB_opt_Narrow {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Narrow");
            }
        }
        
        internal static string codingDB_opt_Ncap {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Ncap");
            }
        }
        
        internal static string codingDB_opt_Ncap2 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Ncap2");
            }
        }
        
        internal static string codingDB_opt_Ncap2Enchaced {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Ncap2Enchaced");
            }
        }
        
        internal static string codingDB_opt_NoAllocation {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_NoAllocation");
            }
        }
        
        internal static string codingDB_opt_NoBrandSound {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_NoBrandSound");
            }
        }
        
        internal static string codingDB_opt_NoLightAssist {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_NoLightAssist");
            }
        }
        
        internal static string codingDB_opt_Normal {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Normal");
            }
        }
        
        internal static string codingDB_opt_NorthAmerica {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_NorthAmerica");
            }
        }
        
        internal static string codingDB_opt_NotActive {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_NotActive");
            }
        }
        
        internal static string codingDB_opt_NotAvailable {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_NotAvailable");
            }
        }
        
        internal static string codingDB_opt_Off {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Off");
            }
        }
        
        internal static string codingDB_opt_Ops {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Ops");
            }
        }
        
        internal static string codingDB_opt_Ops360 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Ops360");
            }
        }
        
        internal static string codingDB_opt_OriginalCamera {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_OriginalCamera");
            }
        }
        
        internal static string codingDB_opt_Psi {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Psi");
            }
        }
        
        internal static string codingDB_opt_R {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_R");
            }
        }
        
        internal static string codingDB_opt_Radio {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Radio");
            }
        }
        
        internal static string codingDB_opt_RearCornerSensors {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_RearCornerSensors");
            }
        }
        
        internal static string codingDB_opt_RearHatchOnly {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_RearHatchOnly");
            }
        }
        
        internal static string codingDB_opt_ResDisabled {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_ResDisabled");
            }
        }
        
        internal static string codingDB_opt_ResEnabled {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_ResEnabled");
            }
        }
        
        internal static string codingDB_opt_Reset {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Reset");
            }
        }
        
        internal static string codingDB_opt_RightSide {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_RightSide");
            }
        }
        
        internal static string codingDB_opt_RLine2519 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_RLine2519");
            }
        }
        
        internal static string codingDB_opt_RLineLogo {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_RLineLogo");
            }
        }
        
        internal static string codingDB_opt_RLogo {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_RLogo");
            }
        }
        
        internal static string codingDB_opt_RLogo2519 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_RLogo2519");
            }
        }
        
        internal static string codingDB_opt_Ru {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Ru");
            }
        }
        
        internal static string codingDB_opt_Scout {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Scout");
            }
        }
        
        internal static string codingDB_opt_SelectionViaMenu {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_SelectionViaMenu");
            }
        }
        
        internal static string codingDB_opt_SingleClick {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_SingleClick");
            }
        }
        
        internal static string codingDB_opt_SinglePress {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_SinglePress");
            }
        }
        
        internal static string codingDB_opt_Slow {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Slow");
            }
        }
        
        internal static string codingDB_opt_Sport {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Sport");
            }
        }
        
        internal static string codingDB_opt_SportlineSwing3 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_SportlineSwing3");
            }
        }
        
        internal static string codingDB_opt_Standard {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Standard");
            }
        }
        
        internal static string codingDB_opt_Start {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Start");
            }
        }
        
        internal static string codingDB_opt_Strong {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Strong");
            }
        }
        
        internal static string codingDB_opt_TimeDependent {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_TimeDependent");
            }
        }
        
        internal static string codingDB_opt_Type1 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Type1");
            }
        }
        
        internal static string codingDB_opt_Type2 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Type2");
            }
        }
        
        internal static string codingDB_opt_Type3 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::CarScannerMaui.Resources.ResourceManager.GetString("codingDB_opt_Type3");
            }
        }
    }
}
