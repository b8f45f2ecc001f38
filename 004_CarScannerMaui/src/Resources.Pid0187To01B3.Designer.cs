namespace CarScannerMaui {
    internal partial class Resources {
        internal static string PID_0187_2 {
            get {
                return ResourceManager.GetString("PID_0187_2", resourceCulture);
            }
        }
        
        internal static string PID_0188_1 {
            get {
                return ResourceManager.GetString("PID_0188_1", resourceCulture);
            }
        }
        
        internal static string PID_0188_2 {
            get {
                return ResourceManager.GetString("PID_0188_2", resourceCulture);
            }
        }
        
        internal static string PID_0188_3 {
            get {
                return ResourceManager.GetString("PID_0188_3", resourceCulture);
            }
        }
        
        internal static string PID_0188_4 {
            get {
                return ResourceManager.GetString("PID_0188_4", resourceCulture);
            }
        }
        
        internal static string PID_0188_5 {
            get {
                return ResourceManager.GetString("PID_0188_5", resourceCulture);
            }
        }
        
        internal static string PID_0188_6 {
            get {
                return ResourceManager.GetString("PID_0188_6", resourceCulture);
            }
        }
        
        internal static string PID_0188_A0 {
            get {
                return ResourceManager.GetString("PID_0188_A0", resourceCulture);
            }
        }
        
        internal static string PID_0188_A1 {
            get {
                return ResourceManager.GetString("PID_0188_A1", resourceCulture);
            }
        }
        
        internal static string PID_0188_A2 {
            get {
                return ResourceManager.GetString("PID_0188_A2", resourceCulture);
            }
        }
        
        internal static string PID_0188_A3 {
            get {
                return ResourceManager.GetString("PID_0188_A3", resourceCulture);
            }
        }
        
        internal static string PID_0188_A7 {
            get {
                return ResourceManager.GetString("PID_0188_A7", resourceCulture);
            }
        }
        
        internal static string PID_0189_1 {
            get {
                return ResourceManager.GetString("PID_0189_1", resourceCulture);
            }
        }
        
        internal static string PID_0189_10 {
            get {
                return ResourceManager.GetString("PID_0189_10", resourceCulture);
            }
        }
        
        internal static string PID_0189_2 {
            get {
                return ResourceManager.GetString("PID_0189_2", resourceCulture);
            }
        }
        
        internal static string PID_0189_3 {
            get {
                return ResourceManager.GetString("PID_0189_3", resourceCulture);
            }
        }
        
        internal static string PID_0189_4 {
            get {
                return ResourceManager.GetString("PID_0189_4", resourceCulture);
            }
        }
        
        internal static string PID_0189_5 {
            get {
                return ResourceManager.GetString("PID_0189_5", resourceCulture);
            }
        }
        
        internal static string PID_0189_6 {
            get {
                return ResourceManager.GetString("PID_0189_6", resourceCulture);
            }
        }
        
        internal static string PID_0189_7 {
            get {
                return ResourceManager.GetString("PID_0189_7", resourceCulture);
            }
        }
        
        internal static string PID_0189_8 {
            get {
                return ResourceManager.GetString("PID_0189_8", resourceCulture);
            }
        }
        
        internal static string PID_0189_9 {
            get {
                return ResourceManager.GetString("PID_0189_9", resourceCulture);
            }
        }
        
        internal static string PID_018A_1 {
            get {
                return ResourceManager.GetString("PID_018A_1", resourceCulture);
            }
        }
        
        internal static string PID_018A_10 {
            get {
                return ResourceManager.GetString("PID_018A_10", resourceCulture);
            }
        }
        
        internal static string PID_018A_2 {
            get {
                return ResourceManager.GetString("PID_018A_2", resourceCulture);
            }
        }
        
        internal static string PID_018A_3 {
            get {
                return ResourceManager.GetString("PID_018A_3", resourceCulture);
            }
        }
        
        internal static string PID_018A_4 {
            get {
                return ResourceManager.GetString("PID_018A_4", resourceCulture);
            }
        }
        
        internal static string PID_018A_5 {
            get {
                return ResourceManager.GetString("PID_018A_5", resourceCulture);
            }
        }
        
        internal static string PID_018A_6 {
            get {
                return ResourceManager.GetString("PID_018A_6", resourceCulture);
            }
        }
        
        internal static string PID_018A_7 {
            get {
                return ResourceManager.GetString("PID_018A_7", resourceCulture);
            }
        }
        
        internal static string PID_018A_8 {
            get {
                return ResourceManager.GetString("PID_018A_8", resourceCulture);
            }
        }
        
        internal static string PID_018A_9 {
            get {
                return ResourceManager.GetString("PID_018A_9", resourceCulture);
            }
        }
        
        internal static string PID_018B_1 {
            get {
                return ResourceManager.GetString("PID_018B_1", resourceCulture);
            }
        }
        
        internal static string PID_018B_1_Short {
            get {
                return ResourceManager.GetString("PID_018B_1_Short", resourceCulture);
            }
        }
        
        internal static string PID_018B_2 {
            get {
                return ResourceManager.GetString("PID_018B_2", resourceCulture);
            }
        }
        
        internal static string PID_018B_3 {
            get {
                return ResourceManager.GetString("PID_018B_3", resourceCulture);
            }
        }
        
        internal static string PID_018B_4 {
            get {
                return ResourceManager.GetString("PID_018B_4", resourceCulture);
            }
        }
        
        internal static string PID_018B_5 {
            get {
                return ResourceManager.GetString("PID_018B_5", resourceCulture);
            }
        }
        
        internal static string PID_018B_6 {
            get {
                return ResourceManager.GetString("PID_018B_6", resourceCulture);
            }
        }
        
        internal static string PID_018B_7 {
            get {
                return ResourceManager.GetString("PID_018B_7", resourceCulture);
            }
        }
        
        internal static string PID_018C_1 {
            get {
                return ResourceManager.GetString("PID_018C_1", resourceCulture);
            }
        }
        
        internal static string PID_018C_2 {
            get {
                return ResourceManager.GetString("PID_018C_2", resourceCulture);
            }
        }
        
        internal static string PID_018C_3 {
            get {
                return ResourceManager.GetString("PID_018C_3", resourceCulture);
            }
        }
        
        internal static string PID_018C_4 {
            get {
                return ResourceManager.GetString("PID_018C_4", resourceCulture);
            }
        }
        
        internal static string PID_018C_5 {
            get {
                return ResourceManager.GetString("PID_018C_5", resourceCulture);
            }
        }
        
        internal static string PID_018C_6 {
            get {
                return ResourceManager.GetString("PID_018C_6", resourceCulture);
            }
        }
        
        internal static string PID_018C_7 {
            get {
                return ResourceManager.GetString("PID_018C_7", resourceCulture);
            }
        }
        
        internal static string PID_018C_8 {
            get {
                return ResourceManager.GetString("PID_018C_8", resourceCulture);
            }
        }
        
        internal static string PID_018D {
            get {
                return ResourceManager.GetString("PID_018D", resourceCulture);
            }
        }
        
        internal static string PID_018E {
            get {
                return ResourceManager.GetString("PID_018E", resourceCulture);
            }
        }
        
        internal static string PID_018F_1 {
            get {
                return ResourceManager.GetString("PID_018F_1", resourceCulture);
            }
        }
        
        internal static string PID_018F_2 {
            get {
                return ResourceManager.GetString("PID_018F_2", resourceCulture);
            }
        }
        
        internal static string PID_018F_3 {
            get {
                return ResourceManager.GetString("PID_018F_3", resourceCulture);
            }
        }
        
        internal static string PID_018F_4 {
            get {
                return ResourceManager.GetString("PID_018F_4", resourceCulture);
            }
        }
        
        internal static string PID_018F_5 {
            get {
                return ResourceManager.GetString("PID_018F_5", resourceCulture);
            }
        }
        
        internal static string PID_018F_6 {
            get {
                return ResourceManager.GetString("PID_018F_6", resourceCulture);
            }
        }
        
        internal static string PID_0190_1 {
            get {
                return ResourceManager.GetString("PID_0190_1", resourceCulture);
            }
        }
        
        internal static string PID_0190_2 {
            get {
                return ResourceManager.GetString("PID_0190_2", resourceCulture);
            }
        }
        
        internal static string PID_0190_3 {
            get {
                return ResourceManager.GetString("PID_0190_3", resourceCulture);
            }
        }
        
        internal static string PID_0191_1 {
            get {
                return ResourceManager.GetString("PID_0191_1", resourceCulture);
            }
        }
        
        internal static string PID_0191_2 {
            get {
                return ResourceManager.GetString("PID_0191_2", resourceCulture);
            }
        }
        
        internal static string PID_0191_3 {
            get {
                return ResourceManager.GetString("PID_0191_3", resourceCulture);
            }
        }
        
        internal static string PID_0192_1 {
            get {
                return ResourceManager.GetString("PID_0192_1", resourceCulture);
            }
        }
        
        internal static string PID_0192_2 {
            get {
                return ResourceManager.GetString("PID_0192_2", resourceCulture);
            }
        }
        
        internal static string PID_0192_3 {
            get {
                return ResourceManager.GetString("PID_0192_3", resourceCulture);
            }
        }
        
        internal static string PID_0192_4 {
            get {
                return ResourceManager.GetString("PID_0192_4", resourceCulture);
            }
        }
        
        internal static string PID_0192_5 {
            get {
                return ResourceManager.GetString("PID_0192_5", resourceCulture);
            }
        }
        
        internal static string PID_0192_6 {
            get {
                return ResourceManager.GetString("PID_0192_6", resourceCulture);
            }
        }
        
        internal static string PID_0192_7 {
            get {
                return ResourceManager.GetString("PID_0192_7", resourceCulture);
            }
        }
        
        internal static string PID_0192_8 {
            get {
                return ResourceManager.GetString("PID_0192_8", resourceCulture);
            }
        }
        
        internal static string PID_0193_1 {
            get {
                return ResourceManager.GetString("PID_0193_1", resourceCulture);
            }
        }
        
        internal static string PID_0194_1 {
            get {
                return ResourceManager.GetString("PID_0194_1", resourceCulture);
            }
        }
        
        internal static string PID_0194_2 {
            get {
                return ResourceManager.GetString("PID_0194_2", resourceCulture);
            }
        }
        
        internal static string PID_0194_3 {
            get {
                return ResourceManager.GetString("PID_0194_3", resourceCulture);
            }
        }
        
        internal static string PID_0194_4 {
            get {
                return ResourceManager.GetString("PID_0194_4", resourceCulture);
            }
        }
        
        internal static string PID_0194_5 {
            get {
                return ResourceManager.GetString("PID_0194_5", resourceCulture);
            }
        }
        
        internal static string PID_0194_6 {
            get {
                return ResourceManager.GetString("PID_0194_6", resourceCulture);
            }
        }
        
        internal static string PID_0194_7 {
            get {
                return ResourceManager.GetString("PID_0194_7", resourceCulture);
            }
        }
        
        internal static string PID_0194_8 {
            get {
                return ResourceManager.GetString("PID_0194_8", resourceCulture);
            }
        }
        
        internal static string PID_0194_9 {
            get {
                return ResourceManager.GetString("PID_0194_9", resourceCulture);
            }
        }
        
        internal static string PID_0198_1 {
            get {
                return ResourceManager.GetString("PID_0198_1", resourceCulture);
            }
        }
        
        internal static string PID_0198_2 {
            get {
                return ResourceManager.GetString("PID_0198_2", resourceCulture);
            }
        }
        
        internal static string PID_0198_3 {
            get {
                return ResourceManager.GetString("PID_0198_3", resourceCulture);
            }
        }
        
        internal static string PID_0198_4 {
            get {
                return ResourceManager.GetString("PID_0198_4", resourceCulture);
            }
        }
        
        internal static string PID_0199_1 {
            get {
                return ResourceManager.GetString("PID_0199_1", resourceCulture);
            }
        }
        
        internal static string PID_0199_2 {
            get {
                return ResourceManager.GetString("PID_0199_2", resourceCulture);
            }
        }
        
        internal static string PID_0199_3 {
            get {
                return ResourceManager.GetString("PID_0199_3", resourceCulture);
            }
        }
        
        internal static string PID_0199_4 {
            get {
                return ResourceManager.GetString("PID_0199_4", resourceCulture);
            }
        }
        
        internal static string PID_019A_1 {
            get {
                return ResourceManager.GetString("PID_019A_1", resourceCulture);
            }
        }
        
        internal static string PID_019A_2 {
            get {
                return ResourceManager.GetString("PID_019A_2", resourceCulture);
            }
        }
        
        internal static string PID_019A_3 {
            get {
                return ResourceManager.GetString("PID_019A_3", resourceCulture);
            }
        }
        
        internal static string PID_019B_1 {
            get {
                return ResourceManager.GetString("PID_019B_1", resourceCulture);
            }
        }
        
        internal static string PID_019B_2 {
            get {
                return ResourceManager.GetString("PID_019B_2", resourceCulture);
            }
        }
        
        internal static string PID_019B_3 {
            get {
                return ResourceManager.GetString("PID_019B_3", resourceCulture);
            }
        }
        
        internal static string PID_019B_4 {
            get {
                return ResourceManager.GetString("PID_019B_4", resourceCulture);
            }
        }
        
        internal static string PID_019C_1 {
            get {
                return ResourceManager.GetString("PID_019C_1", resourceCulture);
            }
        }
        
        internal static string PID_019C_2 {
            get {
                return ResourceManager.GetString("PID_019C_2", resourceCulture);
            }
        }
        
        internal static string PID_019C_3 {
            get {
                return ResourceManager.GetString("PID_019C_3", resourceCulture);
            }
        }
        
        internal static string PID_019C_4 {
            get {
                return ResourceManager.GetString("PID_019C_4", resourceCulture);
            }
        }
        
        internal static string PID_019C_5 {
            get {
                return ResourceManager.GetString("PID_019C_5", resourceCulture);
            }
        }
        
        internal static string PID_019C_6 {
            get {
                return ResourceManager.GetString("PID_019C_6", resourceCulture);
            }
        }
        
        internal static string PID_019C_7 {
            get {
                return ResourceManager.GetString("PID_019C_7", resourceCulture);
            }
        }
        
        internal static string PID_019C_8 {
            get {
                return ResourceManager.GetString("PID_019C_8", resourceCulture);
            }
        }
        
        internal static string PID_019D_1 {
            get {
                return ResourceManager.GetString("PID_019D_1", resourceCulture);
            }
        }
        
        internal static string PID_019D_2 {
            get {
                return ResourceManager.GetString("PID_019D_2", resourceCulture);
            }
        }
        
        internal static string PID_019E {
            get {
                return ResourceManager.GetString("PID_019E", resourceCulture);
            }
        }
        
        internal static string PID_019F_1 {
            get {
                return ResourceManager.GetString("PID_019F_1", resourceCulture);
            }
        }
        
        internal static string PID_019F_2 {
            get {
                return ResourceManager.GetString("PID_019F_2", resourceCulture);
            }
        }
        
        internal static string PID_019F_3 {
            get {
                return ResourceManager.GetString("PID_019F_3", resourceCulture);
            }
        }
        
        internal static string PID_019F_4 {
            get {
                return ResourceManager.GetString("PID_019F_4", resourceCulture);
            }
        }
        
        internal static string PID_019F_5 {
            get {
                return ResourceManager.GetString("PID_019F_5", resourceCulture);
            }
        }
        
        internal static string PID_019F_6 {
            get {
                return ResourceManager.GetString("PID_019F_6", resourceCulture);
            }
        }
        
        internal static string PID_019F_7 {
            get {
                return ResourceManager.GetString("PID_019F_7", resourceCulture);
            }
        }
        
        internal static string PID_019F_8 {
            get {
                return ResourceManager.GetString("PID_019F_8", resourceCulture);
            }
        }
        
        internal static string PID_01A1_1 {
            get {
                return ResourceManager.GetString("PID_01A1_1", resourceCulture);
            }
        }
        
        internal static string PID_01A1_2 {
            get {
                return ResourceManager.GetString("PID_01A1_2", resourceCulture);
            }
        }
        
        internal static string PID_01A1_3 {
            get {
                return ResourceManager.GetString("PID_01A1_3", resourceCulture);
            }
        }
        
        internal static string PID_01A1_4 {
            get {
                return ResourceManager.GetString("PID_01A1_4", resourceCulture);
            }
        }
        
        internal static string PID_01A2 {
            get {
                return ResourceManager.GetString("PID_01A2", resourceCulture);
            }
        }
        
        internal static string PID_01A3_1 {
            get {
                return ResourceManager.GetString("PID_01A3_1", resourceCulture);
            }
        }
        
        internal static string PID_01A3_2 {
            get {
                return ResourceManager.GetString("PID_01A3_2", resourceCulture);
            }
        }
        
        internal static string PID_01A3_3 {
            get {
                return ResourceManager.GetString("PID_01A3_3", resourceCulture);
            }
        }
        
        internal static string PID_01A3_4 {
            get {
                return ResourceManager.GetString("PID_01A3_4", resourceCulture);
            }
        }
        
        internal static string PID_01A4_1 {
            get {
                return ResourceManager.GetString("PID_01A4_1", resourceCulture);
            }
        }
        
        internal static string PID_01A4_2 {
            get {
                return ResourceManager.GetString("PID_01A4_2", resourceCulture);
            }
        }
        
        internal static string PID_01A5_1 {
            get {
                return ResourceManager.GetString("PID_01A5_1", resourceCulture);
            }
        }
        
        internal static string PID_01A5_2 {
            get {
                return ResourceManager.GetString("PID_01A5_2", resourceCulture);
            }
        }
        
        internal static string PID_01A6 {
            get {
                return ResourceManager.GetString("PID_01A6", resourceCulture);
            }
        }
        
        internal static string PID_01A7_1 {
            get {
                return ResourceManager.GetString("PID_01A7_1", resourceCulture);
            }
        }
        
        internal static string PID_01A7_2 {
            get {
                return ResourceManager.GetString("PID_01A7_2", resourceCulture);
            }
        }
        
        internal static string PID_01A7_3 {
            get {
                return ResourceManager.GetString("PID_01A7_3", resourceCulture);
            }
        }
        
        internal static string PID_01A7_4 {
            get {
                return ResourceManager.GetString("PID_01A7_4", resourceCulture);
            }
        }
        
        internal static string PID_01A8_1 {
            get {
                return ResourceManager.GetString("PID_01A8_1", resourceCulture);
            }
        }
        
        internal static string PID_01A8_2 {
            get {
                return ResourceManager.GetString("PID_01A8_2", resourceCulture);
            }
        }
        
        internal static string PID_01A8_3 {
            get {
                return ResourceManager.GetString("PID_01A8_3", resourceCulture);
            }
        }
        
        internal static string PID_01A8_4 {
            get {
                return ResourceManager.GetString("PID_01A8_4", resourceCulture);
            }
        }
        
        internal static string PID_01A9_1 {
            get {
                return ResourceManager.GetString("PID_01A9_1", resourceCulture);
            }
        }
        
        internal static string PID_01AA {
            get {
                return ResourceManager.GetString("PID_01AA", resourceCulture);
            }
        }
        
        internal static string PID_01AB_1 {
            get {
                return ResourceManager.GetString("PID_01AB_1", resourceCulture);
            }
        }
        
        internal static string PID_01AB_2 {
            get {
                return ResourceManager.GetString("PID_01AB_2", resourceCulture);
            }
        }
        
        internal static string PID_01AB_3 {
            get {
                return ResourceManager.GetString("PID_01AB_3", resourceCulture);
            }
        }
        
        internal static string PID_01AB_4 {
            get {
                return ResourceManager.GetString("PID_01AB_4", resourceCulture);
            }
        }
        
        internal static string PID_01AB_5 {
            get {
                return ResourceManager.GetString("PID_01AB_5", resourceCulture);
            }
        }
        
        internal static string PID_01AC_1 {
            get {
                return ResourceManager.GetString("PID_01AC_1", resourceCulture);
            }
        }
        
        internal static string PID_01AC_2 {
            get {
                return ResourceManager.GetString("PID_01AC_2", resourceCulture);
            }
        }
        
        internal static string PID_01AD_1 {
            get {
                return ResourceManager.GetString("PID_01AD_1", resourceCulture);
            }
        }
        
        internal static string PID_01AD_2 {
            get {
                return ResourceManager.GetString("PID_01AD_2", resourceCulture);
            }
        }
        
        internal static string PID_01AE_1 {
            get {
                return ResourceManager.GetString("PID_01AE_1", resourceCulture);
            }
        }
        
        internal static string PID_01AE_2 {
            get {
                return ResourceManager.GetString("PID_01AE_2", resourceCulture);
            }
        }
        
        internal static string PID_01AF {
            get {
                return ResourceManager.GetString("PID_01AF", resourceCulture);
            }
        }
        
        internal static string PID_01B0_1 {
            get {
                return ResourceManager.GetString("PID_01B0_1", resourceCulture);
            }
        }
        
        internal static string PID_01B0_2 {
            get {
                return ResourceManager.GetString("PID_01B0_2", resourceCulture);
            }
        }
        
        internal static string PID_01B1_1 {
            get {
                return ResourceManager.GetString("PID_01B1_1", resourceCulture);
            }
        }
        
        internal static string PID_01B1_10 {
            get {
                return ResourceManager.GetString("PID_01B1_10", resourceCulture);
            }
        }
        
        internal static string PID_01B1_2 {
            get {
                return ResourceManager.GetString("PID_01B1_2", resourceCulture);
            }
        }
        
        internal static string PID_01B1_3 {
            get {
                return ResourceManager.GetString("PID_01B1_3", resourceCulture);
            }
        }
        
        internal static string PID_01B1_4 {
            get {
                return ResourceManager.GetString("PID_01B1_4", resourceCulture);
            }
        }
        
        internal static string PID_01B1_5 {
            get {
                return ResourceManager.GetString("PID_01B1_5", resourceCulture);
            }
        }
        
        internal static string PID_01B1_6 {
            get {
                return ResourceManager.GetString("PID_01B1_6", resourceCulture);
            }
        }
        
        internal static string PID_01B1_7 {
            get {
                return ResourceManager.GetString("PID_01B1_7", resourceCulture);
            }
        }
        
        internal static string PID_01B1_8 {
            get {
                return ResourceManager.GetString("PID_01B1_8", resourceCulture);
            }
        }
        
        internal static string PID_01B1_9 {
            get {
                return ResourceManager.GetString("PID_01B1_9", resourceCulture);
            }
        }
        
        internal static string PID_01B2 {
            get {
                return ResourceManager.GetString("PID_01B2", resourceCulture);
            }
        }
        
        internal static string PID_01B3_0 {
            get {
                return ResourceManager.GetString("PID_01B3_0", resourceCulture);
            }
        }
        
        internal static string PID_01B3_1 {
            get {
                return ResourceManager.GetString("PID_01B3_1", resourceCulture);
            }
        }
        
        internal static string PID_01B3_2 {
            get {
                return ResourceManager.GetString("PID_01B3_2", resourceCulture);
            }
        }
        
        internal static string PID_01B3_3 {
            get {
                return ResourceManager.GetString("PID_01B3_3", resourceCulture);
            }
        }
        
        internal static string PID_01B3_4 {
            get {
                return ResourceManager.GetString("PID_01B3_4", resourceCulture);
            }
        }
        
        internal static string PID_01B3_5 {
            get {
                return ResourceManager.GetString("PID_01B3_5", resourceCulture);
            }
        }
        
        internal static string PID_01B3_6 {
            get {
                return ResourceManager.GetString("PID_01B3_6", resourceCulture);
            }
        }
        
        internal static string PID_01B3_7 {
            get {
                return ResourceManager.GetString("PID_01B3_7", resourceCulture);
            }
        }
        
        internal static string PID_01B3_8 {
            get {
                return ResourceManager.GetString("PID_01B3_8", resourceCulture);
            }
        }
    }
}
