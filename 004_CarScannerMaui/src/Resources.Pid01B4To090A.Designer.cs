namespace CarScannerMaui {
    internal partial class Resources {

        internal static string PID_01B4_0 {
            get {
                return ResourceManager.GetString("PID_01B4_0", resourceCulture);
            }
        }
        
        internal static string PID_01B4_1 {
            get {
                return ResourceManager.GetString("PID_01B4_1", resourceCulture);
            }
        }
        
        internal static string PID_01B4_2 {
            get {
                return ResourceManager.GetString("PID_01B4_2", resourceCulture);
            }
        }
        
        internal static string PID_01B4_3 {
            get {
                return ResourceManager.GetString("PID_01B4_3", resourceCulture);
            }
        }
        
        internal static string PID_01B4_4 {
            get {
                return ResourceManager.GetString("PID_01B4_4", resourceCulture);
            }
        }
        
        internal static string PID_01B4_5 {
            get {
                return ResourceManager.GetString("PID_01B4_5", resourceCulture);
            }
        }
        
        internal static string PID_01B4_6 {
            get {
                return ResourceManager.GetString("PID_01B4_6", resourceCulture);
            }
        }
        
        internal static string PID_01B4_7 {
            get {
                return ResourceManager.GetString("PID_01B4_7", resourceCulture);
            }
        }
        
        internal static string PID_01B4_8 {
            get {
                return ResourceManager.GetString("PID_01B4_8", resourceCulture);
            }
        }
        
        internal static string PID_01B5_0 {
            get {
                return ResourceManager.GetString("PID_01B5_0", resourceCulture);
            }
        }
        
        internal static string PID_01B5_1 {
            get {
                return ResourceManager.GetString("PID_01B5_1", resourceCulture);
            }
        }
        
        internal static string PID_01B5_2 {
            get {
                return ResourceManager.GetString("PID_01B5_2", resourceCulture);
            }
        }
        
        internal static string PID_01B5_3 {
            get {
                return ResourceManager.GetString("PID_01B5_3", resourceCulture);
            }
        }
        
        internal static string PID_01B5_4 {
            get {
                return ResourceManager.GetString("PID_01B5_4", resourceCulture);
            }
        }
        
        internal static string PID_01B5_5 {
            get {
                return ResourceManager.GetString("PID_01B5_5", resourceCulture);
            }
        }
        
        internal static string PID_01B5_6 {
            get {
                return ResourceManager.GetString("PID_01B5_6", resourceCulture);
            }
        }
        
        internal static string PID_01B5_7 {
            get {
                return ResourceManager.GetString("PID_01B5_7", resourceCulture);
            }
        }
        
        internal static string PID_01B5_8 {
            get {
                return ResourceManager.GetString("PID_01B5_8", resourceCulture);
            }
        }
        
        internal static string PID_01B6_0 {
            get {
                return ResourceManager.GetString("PID_01B6_0", resourceCulture);
            }
        }
        
        internal static string PID_01B6_1 {
            get {
                return ResourceManager.GetString("PID_01B6_1", resourceCulture);
            }
        }
        
        internal static string PID_01B6_2 {
            get {
                return ResourceManager.GetString("PID_01B6_2", resourceCulture);
            }
        }
        
        internal static string PID_01B6_3 {
            get {
                return ResourceManager.GetString("PID_01B6_3", resourceCulture);
            }
        }
        
        internal static string PID_01B6_4 {
            get {
                return ResourceManager.GetString("PID_01B6_4", resourceCulture);
            }
        }
        
        internal static string PID_01B6_5 {
            get {
                return ResourceManager.GetString("PID_01B6_5", resourceCulture);
            }
        }
        
        internal static string PID_01B6_6 {
            get {
                return ResourceManager.GetString("PID_01B6_6", resourceCulture);
            }
        }
        
        internal static string PID_01B6_7 {
            get {
                return ResourceManager.GetString("PID_01B6_7", resourceCulture);
            }
        }
        
        internal static string PID_01B6_8 {
            get {
                return ResourceManager.GetString("PID_01B6_8", resourceCulture);
            }
        }
        
        internal static string PID_01B7_1 {
            get {
                return ResourceManager.GetString("PID_01B7_1", resourceCulture);
            }
        }
        
        internal static string PID_01B7_2 {
            get {
                return ResourceManager.GetString("PID_01B7_2", resourceCulture);
            }
        }
        
        internal static string PID_01B7_3 {
            get {
                return ResourceManager.GetString("PID_01B7_3", resourceCulture);
            }
        }
        
        internal static string PID_01B7_4 {
            get {
                return ResourceManager.GetString("PID_01B7_4", resourceCulture);
            }
        }
        
        internal static string PID_01B7_5 {
            get {
                return ResourceManager.GetString("PID_01B7_5", resourceCulture);
            }
        }
        
        internal static string PID_01B7_6 {
            get {
                return ResourceManager.GetString("PID_01B7_6", resourceCulture);
            }
        }
        
        internal static string PID_01B8 {
            get {
                return ResourceManager.GetString("PID_01B8", resourceCulture);
            }
        }
        
        internal static string PID_01B9_1 {
            get {
                return ResourceManager.GetString("PID_01B9_1", resourceCulture);
            }
        }
        
        internal static string PID_01B9_2 {
            get {
                return ResourceManager.GetString("PID_01B9_2", resourceCulture);
            }
        }
        
        internal static string PID_01BA_1 {
            get {
                return ResourceManager.GetString("PID_01BA_1", resourceCulture);
            }
        }
        
        internal static string PID_01BA_2 {
            get {
                return ResourceManager.GetString("PID_01BA_2", resourceCulture);
            }
        }
        
        internal static string PID_01BA_3 {
            get {
                return ResourceManager.GetString("PID_01BA_3", resourceCulture);
            }
        }
        
        internal static string PID_01BB_0 {
            get {
                return ResourceManager.GetString("PID_01BB_0", resourceCulture);
            }
        }
        
        internal static string PID_01BB_1 {
            get {
                return ResourceManager.GetString("PID_01BB_1", resourceCulture);
            }
        }
        
        internal static string PID_01BB_2 {
            get {
                return ResourceManager.GetString("PID_01BB_2", resourceCulture);
            }
        }
        
        internal static string PID_01BB_3 {
            get {
                return ResourceManager.GetString("PID_01BB_3", resourceCulture);
            }
        }
        
        internal static string PID_01BB_4 {
            get {
                return ResourceManager.GetString("PID_01BB_4", resourceCulture);
            }
        }
        
        internal static string PID_01BB_5 {
            get {
                return ResourceManager.GetString("PID_01BB_5", resourceCulture);
            }
        }
        
        internal static string PID_01BB_6 {
            get {
                return ResourceManager.GetString("PID_01BB_6", resourceCulture);
            }
        }
        
        internal static string PID_01BB_7 {
            get {
                return ResourceManager.GetString("PID_01BB_7", resourceCulture);
            }
        }
        
        internal static string PID_01BB_8 {
            get {
                return ResourceManager.GetString("PID_01BB_8", resourceCulture);
            }
        }
        
        internal static string PID_01BC_0 {
            get {
                return ResourceManager.GetString("PID_01BC_0", resourceCulture);
            }
        }
        
        internal static string PID_01BC_1 {
            get {
                return ResourceManager.GetString("PID_01BC_1", resourceCulture);
            }
        }
        
        internal static string PID_01BC_2 {
            get {
                return ResourceManager.GetString("PID_01BC_2", resourceCulture);
            }
        }
        
        internal static string PID_01BC_3 {
            get {
                return ResourceManager.GetString("PID_01BC_3", resourceCulture);
            }
        }
        
        internal static string PID_01BC_4 {
            get {
                return ResourceManager.GetString("PID_01BC_4", resourceCulture);
            }
        }
        
        internal static string PID_01BC_5 {
            get {
                return ResourceManager.GetString("PID_01BC_5", resourceCulture);
            }
        }
        
        internal static string PID_01BC_6 {
            get {
                return ResourceManager.GetString("PID_01BC_6", resourceCulture);
            }
        }
        
        internal static string PID_01BC_7 {
            get {
                return ResourceManager.GetString("PID_01BC_7", resourceCulture);
            }
        }
        
        internal static string PID_01BC_8 {
            get {
                return ResourceManager.GetString("PID_01BC_8", resourceCulture);
            }
        }
        
        internal static string PID_01BD_0 {
            get {
                return ResourceManager.GetString("PID_01BD_0", resourceCulture);
            }
        }
        
        internal static string PID_01BD_1 {
            get {
                return ResourceManager.GetString("PID_01BD_1", resourceCulture);
            }
        }
        
        internal static string PID_01BD_2 {
            get {
                return ResourceManager.GetString("PID_01BD_2", resourceCulture);
            }
        }
        
        internal static string PID_01BD_3 {
            get {
                return ResourceManager.GetString("PID_01BD_3", resourceCulture);
            }
        }
        
        internal static string PID_01BD_4 {
            get {
                return ResourceManager.GetString("PID_01BD_4", resourceCulture);
            }
        }
        
        internal static string PID_01BD_5 {
            get {
                return ResourceManager.GetString("PID_01BD_5", resourceCulture);
            }
        }
        
        internal static string PID_01BD_6 {
            get {
                return ResourceManager.GetString("PID_01BD_6", resourceCulture);
            }
        }
        
        internal static string PID_01BD_7 {
            get {
                return ResourceManager.GetString("PID_01BD_7", resourceCulture);
            }
        }
        
        internal static string PID_01BD_8 {
            get {
                return ResourceManager.GetString("PID_01BD_8", resourceCulture);
            }
        }
        
        internal static string PID_01BE_0 {
            get {
                return ResourceManager.GetString("PID_01BE_0", resourceCulture);
            }
        }
        
        internal static string PID_01BE_1 {
            get {
                return ResourceManager.GetString("PID_01BE_1", resourceCulture);
            }
        }
        
        internal static string PID_01BE_2 {
            get {
                return ResourceManager.GetString("PID_01BE_2", resourceCulture);
            }
        }
        
        internal static string PID_01BE_3 {
            get {
                return ResourceManager.GetString("PID_01BE_3", resourceCulture);
            }
        }
        
        internal static string PID_01BE_4 {
            get {
                return ResourceManager.GetString("PID_01BE_4", resourceCulture);
            }
        }
        
        internal static string PID_01BE_5 {
            get {
                return ResourceManager.GetString("PID_01BE_5", resourceCulture);
            }
        }
        
        internal static string PID_01BE_6 {
            get {
                return ResourceManager.GetString("PID_01BE_6", resourceCulture);
            }
        }
        
        internal static string PID_01BE_7 {
            get {
                return ResourceManager.GetString("PID_01BE_7", resourceCulture);
            }
        }
        
        internal static string PID_01BE_8 {
            get {
                return ResourceManager.GetString("PID_01BE_8", resourceCulture);
            }
        }
        
        internal static string PID_01BF_0 {
            get {
                return ResourceManager.GetString("PID_01BF_0", resourceCulture);
            }
        }
        
        internal static string PID_01BF_1 {
            get {
                return ResourceManager.GetString("PID_01BF_1", resourceCulture);
            }
        }
        
        internal static string PID_01BF_2 {
            get {
                return ResourceManager.GetString("PID_01BF_2", resourceCulture);
            }
        }
        
        internal static string PID_01BF_3 {
            get {
                return ResourceManager.GetString("PID_01BF_3", resourceCulture);
            }
        }
        
        internal static string PID_01BF_4 {
            get {
                return ResourceManager.GetString("PID_01BF_4", resourceCulture);
            }
        }
        
        internal static string PID_01BF_5 {
            get {
                return ResourceManager.GetString("PID_01BF_5", resourceCulture);
            }
        }
        
        internal static string PID_01BF_6 {
            get {
                return ResourceManager.GetString("PID_01BF_6", resourceCulture);
            }
        }
        
        internal static string PID_01BF_7 {
            get {
                return ResourceManager.GetString("PID_01BF_7", resourceCulture);
            }
        }
        
        internal static string PID_01BF_8 {
            get {
                return ResourceManager.GetString("PID_01BF_8", resourceCulture);
            }
        }
        
        internal static string PID_01C1_0 {
            get {
                return ResourceManager.GetString("PID_01C1_0", resourceCulture);
            }
        }
        
        internal static string PID_01C1_1 {
            get {
                return ResourceManager.GetString("PID_01C1_1", resourceCulture);
            }
        }
        
        internal static string PID_01C1_2 {
            get {
                return ResourceManager.GetString("PID_01C1_2", resourceCulture);
            }
        }
        
        internal static string PID_01C1_3 {
            get {
                return ResourceManager.GetString("PID_01C1_3", resourceCulture);
            }
        }
        
        internal static string PID_01C1_4 {
            get {
                return ResourceManager.GetString("PID_01C1_4", resourceCulture);
            }
        }
        
        internal static string PID_01C1_5 {
            get {
                return ResourceManager.GetString("PID_01C1_5", resourceCulture);
            }
        }
        
        internal static string PID_01C1_6 {
            get {
                return ResourceManager.GetString("PID_01C1_6", resourceCulture);
            }
        }
        
        internal static string PID_01C1_7 {
            get {
                return ResourceManager.GetString("PID_01C1_7", resourceCulture);
            }
        }
        
        internal static string PID_01C1_8 {
            get {
                return ResourceManager.GetString("PID_01C1_8", resourceCulture);
            }
        }
        
        internal static string PID_01C2_0 {
            get {
                return ResourceManager.GetString("PID_01C2_0", resourceCulture);
            }
        }
        
        internal static string PID_01C2_1 {
            get {
                return ResourceManager.GetString("PID_01C2_1", resourceCulture);
            }
        }
        
        internal static string PID_01C2_2 {
            get {
                return ResourceManager.GetString("PID_01C2_2", resourceCulture);
            }
        }
        
        internal static string PID_01C2_3 {
            get {
                return ResourceManager.GetString("PID_01C2_3", resourceCulture);
            }
        }
        
        internal static string PID_01C2_4 {
            get {
                return ResourceManager.GetString("PID_01C2_4", resourceCulture);
            }
        }
        
        internal static string PID_01C2_5 {
            get {
                return ResourceManager.GetString("PID_01C2_5", resourceCulture);
            }
        }
        
        internal static string PID_01C2_6 {
            get {
                return ResourceManager.GetString("PID_01C2_6", resourceCulture);
            }
        }
        
        internal static string PID_01C2_7 {
            get {
                return ResourceManager.GetString("PID_01C2_7", resourceCulture);
            }
        }
        
        internal static string PID_01C2_8 {
            get {
                return ResourceManager.GetString("PID_01C2_8", resourceCulture);
            }
        }
        
        internal static string PID_01C3_1 {
            get {
                return ResourceManager.GetString("PID_01C3_1", resourceCulture);
            }
        }
        
        internal static string PID_01C3_2 {
            get {
                return ResourceManager.GetString("PID_01C3_2", resourceCulture);
            }
        }
        
        internal static string PID_01C4_1 {
            get {
                return ResourceManager.GetString("PID_01C4_1", resourceCulture);
            }
        }
        
        internal static string PID_01C4_2 {
            get {
                return ResourceManager.GetString("PID_01C4_2", resourceCulture);
            }
        }
        
        internal static string PID_01C5_1 {
            get {
                return ResourceManager.GetString("PID_01C5_1", resourceCulture);
            }
        }
        
        internal static string PID_01C5_2 {
            get {
                return ResourceManager.GetString("PID_01C5_2", resourceCulture);
            }
        }
        
        internal static string PID_01CB_1 {
            get {
                return ResourceManager.GetString("PID_01CB_1", resourceCulture);
            }
        }
        
        internal static string PID_01CB_2 {
            get {
                return ResourceManager.GetString("PID_01CB_2", resourceCulture);
            }
        }
        
        internal static string PID_0902 {
            get {
                return ResourceManager.GetString("PID_0902", resourceCulture);
            }
        }
        
        internal static string PID_0904 {
            get {
                return ResourceManager.GetString("PID_0904", resourceCulture);
            }
        }
        
        internal static string PID_0906 {
            get {
                return ResourceManager.GetString("PID_0906", resourceCulture);
            }
        }
        
        internal static string PID_0908 {
            get {
                return ResourceManager.GetString("PID_0908", resourceCulture);
            }
        }
        
        internal static string PID_0908_0 {
            get {
                return ResourceManager.GetString("PID_0908_0", resourceCulture);
            }
        }
        
        internal static string PID_0908_0_Short {
            get {
                return ResourceManager.GetString("PID_0908_0_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_10 {
            get {
                return ResourceManager.GetString("PID_0908_10", resourceCulture);
            }
        }
        
        internal static string PID_0908_10_Short {
            get {
                return ResourceManager.GetString("PID_0908_10_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_12 {
            get {
                return ResourceManager.GetString("PID_0908_12", resourceCulture);
            }
        }
        
        internal static string PID_0908_12_Short {
            get {
                return ResourceManager.GetString("PID_0908_12_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_14 {
            get {
                return ResourceManager.GetString("PID_0908_14", resourceCulture);
            }
        }
        
        internal static string PID_0908_14_Short {
            get {
                return ResourceManager.GetString("PID_0908_14_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_16 {
            get {
                return ResourceManager.GetString("PID_0908_16", resourceCulture);
            }
        }
        
        internal static string PID_0908_16_Short {
            get {
                return ResourceManager.GetString("PID_0908_16_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_18 {
            get {
                return ResourceManager.GetString("PID_0908_18", resourceCulture);
            }
        }
        
        internal static string PID_0908_18_Short {
            get {
                return ResourceManager.GetString("PID_0908_18_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_2 {
            get {
                return ResourceManager.GetString("PID_0908_2", resourceCulture);
            }
        }
        
        internal static string PID_0908_2_Short {
            get {
                return ResourceManager.GetString("PID_0908_2_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_20 {
            get {
                return ResourceManager.GetString("PID_0908_20", resourceCulture);
            }
        }
        
        internal static string PID_0908_20_Short {
            get {
                return ResourceManager.GetString("PID_0908_20_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_22 {
            get {
                return ResourceManager.GetString("PID_0908_22", resourceCulture);
            }
        }
        
        internal static string PID_0908_22_Short {
            get {
                return ResourceManager.GetString("PID_0908_22_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_24 {
            get {
                return ResourceManager.GetString("PID_0908_24", resourceCulture);
            }
        }
        
        internal static string PID_0908_24_Short {
            get {
                return ResourceManager.GetString("PID_0908_24_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_26 {
            get {
                return ResourceManager.GetString("PID_0908_26", resourceCulture);
            }
        }
        
        internal static string PID_0908_26_Short {
            get {
                return ResourceManager.GetString("PID_0908_26_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_28 {
            get {
                return ResourceManager.GetString("PID_0908_28", resourceCulture);
            }
        }
        
        internal static string PID_0908_28_Short {
            get {
                return ResourceManager.GetString("PID_0908_28_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_30 {
            get {
                return ResourceManager.GetString("PID_0908_30", resourceCulture);
            }
        }
        
        internal static string PID_0908_30_Short {
            get {
                return ResourceManager.GetString("PID_0908_30_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_32 {
            get {
                return ResourceManager.GetString("PID_0908_32", resourceCulture);
            }
        }
        
        internal static string PID_0908_32_Short {
            get {
                return ResourceManager.GetString("PID_0908_32_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_34 {
            get {
                return ResourceManager.GetString("PID_0908_34", resourceCulture);
            }
        }
        
        internal static string PID_0908_34_Short {
            get {
                return ResourceManager.GetString("PID_0908_34_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_36 {
            get {
                return ResourceManager.GetString("PID_0908_36", resourceCulture);
            }
        }
        
        internal static string PID_0908_36_Short {
            get {
                return ResourceManager.GetString("PID_0908_36_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_38 {
            get {
                return ResourceManager.GetString("PID_0908_38", resourceCulture);
            }
        }
        
        internal static string PID_0908_38_Short {
            get {
                return ResourceManager.GetString("PID_0908_38_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_4 {
            get {
                return ResourceManager.GetString("PID_0908_4", resourceCulture);
            }
        }
        
        internal static string PID_0908_4_Short {
            get {
                return ResourceManager.GetString("PID_0908_4_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_40 {
            get {
                return ResourceManager.GetString("PID_0908_40", resourceCulture);
            }
        }
        
        internal static string PID_0908_40_Short {
            get {
                return ResourceManager.GetString("PID_0908_40_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_42 {
            get {
                return ResourceManager.GetString("PID_0908_42", resourceCulture);
            }
        }
        
        internal static string PID_0908_42_Short {
            get {
                return ResourceManager.GetString("PID_0908_42_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_44 {
            get {
                return ResourceManager.GetString("PID_0908_44", resourceCulture);
            }
        }
        
        internal static string PID_0908_44_Short {
            get {
                return ResourceManager.GetString("PID_0908_44_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_46 {
            get {
                return ResourceManager.GetString("PID_0908_46", resourceCulture);
            }
        }
        
        internal static string PID_0908_46_Short {
            get {
                return ResourceManager.GetString("PID_0908_46_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_48 {
            get {
                return ResourceManager.GetString("PID_0908_48", resourceCulture);
            }
        }
        
        internal static string PID_0908_48_Short {
            get {
                return ResourceManager.GetString("PID_0908_48_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_50 {
            get {
                return ResourceManager.GetString("PID_0908_50", resourceCulture);
            }
        }
        
        internal static string PID_0908_50_Short {
            get {
                return ResourceManager.GetString("PID_0908_50_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_52 {
            get {
                return ResourceManager.GetString("PID_0908_52", resourceCulture);
            }
        }
        
        internal static string PID_0908_52_Short {
            get {
                return ResourceManager.GetString("PID_0908_52_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_54 {
            get {
                return ResourceManager.GetString("PID_0908_54", resourceCulture);
            }
        }
        
        internal static string PID_0908_54_Short {
            get {
                return ResourceManager.GetString("PID_0908_54_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_6 {
            get {
                return ResourceManager.GetString("PID_0908_6", resourceCulture);
            }
        }
        
        internal static string PID_0908_6_Short {
            get {
                return ResourceManager.GetString("PID_0908_6_Short", resourceCulture);
            }
        }
        
        internal static string PID_0908_8 {
            get {
                return ResourceManager.GetString("PID_0908_8", resourceCulture);
            }
        }
        
        internal static string PID_0908_8_Short {
            get {
                return ResourceManager.GetString("PID_0908_8_Short", resourceCulture);
            }
        }
        
        internal static string PID_090A {
            get {
                return ResourceManager.GetString("PID_090A", resourceCulture);
            }
        }
    }
}
