namespace CarScannerMaui
{
    /// <summary>The coding pages' strings imported as CarScannerMaui.Resources.Languages (with "using static").</summary>
    internal partial class Resources
    {
        internal static class Languages
        {
            internal static class Strings
            {
                /// <summary>
                /// The key is the property's own name, so renaming the property changes the key
                /// that is looked up.
                /// </summary>
                public static string req_not_pos => Localization.GetTranslation(nameof(req_not_pos));
            }

            /// <summary>The VAG feature pages' strings (keys "FeatureChanges_" + name).</summary>
            internal static class FeatureChangesLocalization
            {
                /// <summary>
                /// Every key gets the "FeatureChanges_" prefix, so Error looks up
                /// "FeatureChanges_Error" and not a shared "Error" key.
                /// </summary>
                private static string T(string name) => Localization.GetTranslation("FeatureChanges_" + name);

                public static string Error => T(nameof(Error));
                public static string Close => T(nameof(Close));
                public static string PasswordError => T(nameof(PasswordError));
                public static string RKDSDatasetCodingWhenReplaceNotClusterInstrumentPanel => T(nameof(RKDSDatasetCodingWhenReplaceNotClusterInstrumentPanel));
                public static string ThisTypeOfFileIsNotSupported => T(nameof(ThisTypeOfFileIsNotSupported));
                public static string ForThisVariantFileNotContainsRKDSBytes => T(nameof(ForThisVariantFileNotContainsRKDSBytes));
            }
        }
    }
}
