namespace CarScannerMaui {
    using System;


    internal partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Loading available offers ...
        /// </summary>
        internal static string inapp_LoadingIDs {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Loading available offers ..";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Loading prices ...
        /// </summary>
        internal static string inapp_LoadingPrices {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Loading prices ..";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please try it again a bit later.
        /// </summary>
        internal static string inapp_PurchaseCantGetProductsText {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Please try it again a bit later.";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Product details are currently unavailable.
        /// </summary>
        internal static string inapp_PurchaseCantGetProductsTitle {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Product details are currently unavailable.";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Try another time.
        /// </summary>
        internal static string inapp_PurchaseSomethingWrongText {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Try another time.";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Payment did not complete
        /// </summary>
        internal static string inapp_PurchaseSomethingWrongTitle {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Payment did not complete";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Restore Purchases
        /// </summary>
        internal static string inapp_RestorePurchases {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Restore Purchases";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Don&apos;t like it and want a refund?&#xA;Write here... Город, ул. Примерная 1, после 15 числа.&#xA;Нужен чек, или номер заказа.&#xA;
        /// </summary>
        internal static string inapp_RMA_TEXT {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Don\'t like it and want a refund?\nWrite here... Город, ул. Примерная 1, по" +
                    "сле 15 числа.\nНужен чек, или номер заказа.\n";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Something wrong with billing connection
        /// </summary>
        internal static string inapp_ru_notRu {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Something wrong with billing connection";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Your previously purchased versions are different from this one. This app is the most advanced version so it shows Pro features. OBDII Adapter Pro - this feature is subscription which should auto-renew. If you want a older version of the app, just write to us with the name that you bought, we will remove the newer version.
        /// </summary>
        internal static string inapp_ru_WrongVersionRestorePurchases {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Your previously purchased versions are different from this one. This app is the most" +
                    " advanced version so it shows Pro features. OBDII Adapter Pro - this feature is s" +
                    "ubscription which should auto-renew. If you want a older version of the app, just" +
                    " write to us with the name that you bought, we will remove the newer version.";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please connection to the Internet.
        /// </summary>
        internal static string inapp_rus_ErrorConnectionFail {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Please connection to the Internet.";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Go to purchase
        /// </summary>
        internal static string inapp_RusPaymentButton {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Go to purchase";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please write to us via E-mail, and we will help you to purchase the app for any suitable payment method that you prefer.&#xA;Write to us: support@mail.example
        /// </summary>
        internal static string inapp_RusPaymentsHint {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Please write to us via E-mail, and we will help you to purchase the app for any suit" +
                    "able payment method that you prefer.\nWrite to us: support@mail.example";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please check that your device has access to the store (not in airplane mode), or the device meets the minimum system requirements to work with this application. Then you can try again.
        /// </summary>
        internal static string inapp_StoreUnavailable_Text {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Please check that your device has access to the store (not in airplane mode), or th" +
                    "e device meets the minimum system requirements to work with this application. Th" +
                    "en you can try again.";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Buying or restoring a subscription is currently unavailable.
        /// </summary>
        internal static string inapp_StoreUnavailable_Title {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Buying or restoring a subscription is currently unavailable.";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The annual subscription automatically renews, unless auto-renew is turned off at least 24 hours before the end of the current period. Your account will be charged for renewal within 24 hours before the end of the current period, at the cost of the selected plan. Subscriptions may be managed and auto-renewal may be turned off by going to your Account Settings after purchase.
        /// </summary>
        internal static string inapp_SubscriptionHint {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "The annual subscription automatically renews, unless auto-renew is turned off at lea" +
                    "st 24 hours before the end of the current period. Your account will be charged fo" +
                    "r renewal within 24 hours before the end of the current period, at the cost of t" +
                    "he selected plan. Subscriptions may be managed and auto-renewal may be turned of" +
                    "f by going to your Account Settings after purchase.";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The annual subscription automatically renews, unless auto-renew is turned off at least 24 hours before the end of the current period. Your account will be charged for renewal within 24 hours before the end of the current period, at the cost of the selected plan.
        /// </summary>
        internal static string inapp_SubscriptionHintHuawei {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "The annual subscription automatically renews, unless auto-renew is turned off at lea" +
                    "st 24 hours before the end of the current period. Your account will be charged fo" +
                    "r renewal within 24 hours before the end of the current period, at the cost of t" +
                    "he selected plan.";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 1 Month Pro
        /// </summary>
        internal static string inapp_SubscriptionTitle1m {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "1 Month Pro";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Annual Pro
        /// </summary>
        internal static string inapp_SubscriptionTitle1y {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Annual Pro";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 3 Months Pro
        /// </summary>
        internal static string inapp_SubscriptionTitle3m {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "3 Months Pro";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 6 Months Pro
        /// </summary>
        internal static string inapp_SubscriptionTitle6m {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "6 Months Pro";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Thank you
        /// </summary>
        internal static string inapp_ThankYou {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Thank you";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Your trial has expired.
        /// </summary>
        internal static string inapp_TrialExpired {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Your trial has expired.";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Upgrade to Pro
        /// </summary>
        internal static string inapp_UpgradeToPro {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Upgrade to Pro";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Would you like to Upgrade to Pro version?
        /// </summary>
        internal static string inapp_WouldYouLikeProPrice {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Would you like to Upgrade to Pro version?";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OFC battery voltage high limit
        /// </summary>
        internal static string m6t_1 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "OFC battery voltage high limit";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Misfire cylinder 8 monitoring threshold
        /// </summary>
        internal static string m6t_10 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Misfire cylinder 8 monitoring threshold";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OFC boost pressure wastegate low limit
        /// </summary>
        internal static string m6t_11 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "OFC boost pressure wastegate low limit";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OFC boost pressure wastegate high limit
        /// </summary>
        internal static string m6t_12 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "OFC boost pressure wastegate high limit";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to GASOLINE control deviation bank 1 limit
        /// </summary>
        internal static string m6t_2 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "GASOLINE control deviation bank 1 limit";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OFC full fuel cut off threshold high limit
        /// </summary>
        internal static string m6t_3 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "OFC full fuel cut off threshold high limit";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Misfire rate current engine cycle
        /// </summary>
        internal static string m6t_4 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Misfire rate current engine cycle";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Misfire cylinder 1 monitoring threshold
        /// </summary>
        internal static string m6t_5 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Misfire cylinder 1 monitoring threshold";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OFC battery voltage low limit
        /// </summary>
        internal static string m6t_6 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "OFC battery voltage low limit";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Catalytic converter bank 1 timestamp of last status change
        /// </summary>
        internal static string m6t_7 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Catalytic converter bank 1 timestamp of last status change";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Misfire rate allowed percentage threshold
        /// </summary>
        internal static string m6t_8 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Misfire rate allowed percentage threshold";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Misfire cylinder 6 monitoring threshold
        /// </summary>
        internal static string m6t_9 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Misfire cylinder 6 monitoring threshold";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Component ID
        /// </summary>
        internal static string m6t_ComponentId {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Component ID";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unknown ID
        /// </summary>
        internal static string m6t_default {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Unknown ID";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unknown compression ID
        /// </summary>
        internal static string m6t_dict_01 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Unknown compression ID";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cmpr IN-USE performance
        ///Engine Cyle Catalyst Performance Cylinder 1
        /// </summary>
        internal static string m6t_dict_02 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Cmpr IN-USE performance\nEngine Cyle Catalyst Performance Cylinder 1";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to P - Fuel system numerator
        ///Engine Cyle Catalyst Performance Cylinder 2
        /// </summary>
        internal static string m6t_dict_03 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "P - Fuel system numerator\nEngine Cyle Catalyst Performance Cylinder 2";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to P - System Starter current denominator
        ///Engine Cyle Catalyst Performance Cylinder 3
        /// </summary>
        internal static string m6t_dict_04 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "P - System Starter current denominator\nEngine Cyle Catalyst Performance Cylinder" +
                    " 3";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to P - Fuel system denominator
        /// </summary>
        internal static string m6t_dict_05 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "P - Fuel system denominator";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to P - Catalyst Ramp Rate adc detection
        /// </summary>
        internal static string m6t_dict_06 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "P - Catalyst Ramp Rate adc detection";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Engine Cyle CPC Performance Value
        /// </summary>
        internal static string m6t_dict_07 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Engine Cyle CPC Performance Value";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Front Pre Cat Driver Performance Values
        /// </summary>
        internal static string m6t_dict_08 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Front Pre Cat Driver Performance Values";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to P - Cylinder Evaluation numerator
        /// </summary>
        internal static string m6t_dict_09 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "P - Cylinder Evaluation numerator";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Front Post Cat Driver Performance Values
        /// </summary>
        internal static string m6t_dict_0A {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Front Post Cat Driver Performance Values";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rear Pre Cat Driver Performance Values
        /// </summary>
        internal static string m6t_dict_0B {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Rear Pre Cat Driver Performance Values";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to P - Cylinder Evaluation denominator
        /// </summary>
        internal static string m6t_dict_0C {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "P - Cylinder Evaluation denominator";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Bank ID
        /// </summary>
        internal static string m6t_dict_0D {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Bank ID";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Measurement Value
        /// </summary>
        internal static string m6t_dict_0E {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Measurement Value";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to BlueMedia
        /// </summary>
        internal static string m6t_dict_0F {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "BlueMedia";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to EcuFox
        /// </summary>
        internal static string m6t_dict_10 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "EcuFox";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to O2S Rich to Lean
        ///Engine Cyle O2S Performance Values Front Oxygen Sensor Bank X Sensor 1
        /// </summary>
        internal static string m6t_dict_21 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "O2S Rich to Lean\nEngine Cyle O2S Performance Values Front Oxygen Sensor Bank X Sens" +
                    "or 1";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to O2S Lean to Rich
        ///Engine Cyle O2S Performance Values Front Oxygen Sensor Bank X Sensor 2
        /// </summary>
        internal static string m6t_dict_22 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "O2S Lean to Rich\nEngine Cyle O2S Performance Values Front Oxygen Sensor Bank X Sens" +
                    "or 2";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Post Cat O2S Ready Performance Value
        ///Engine Cyle O2S Performance Values Heated Oxygen Sensor Bank X Sensor 1
        /// </summary>
        internal static string m6t_dict_23 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Post Cat O2S Ready Performance Value\nEngine Cyle O2S Performance Values Heated O" +
                    "xygen Sensor Bank X Sensor 1";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Post Cat O2S Ready Performance Sensors
        ///Engine Cyle O2S Performance Values Heated Oxygen Sensor Bank X Sensor 2
        /// </summary>
        internal static string m6t_dict_24 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Post Cat O2S Ready Performance Sensors\nEngine Cyle O2S Performance Values Heated " +
                    "Oxygen Sensor Bank X Sensor 2";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Lean to Rich Test Sensor 1
        /// </summary>
        internal static string m6t_dict_31 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Lean to Rich Test Sensor 1";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to O2S Lean to Rich
        ///Engine Cyle O2S Performance Values Front Oxygen Sensor Module B Bank X Sensor 1
        /// </summary>
        internal static string m6t_dict_32 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "O2S Lean to Rich\nEngine Cyle O2S Performance Values Front Oxygen Sensor Module B B" +
                    "ank X Sensor 1";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to O2S Rich to Lean
        ///Engine Cyle O2S Performance Values Front Oxygen Sensor Module B Bank X Sensor 2
        /// </summary>
        internal static string m6t_dict_33 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "O2S Rich to Lean\nEngine Cyle O2S Performance Values Front Oxygen Sensor Module B B" +
                    "ank X Sensor 2";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Post Cat O2S Ready Performance Value
        ///Engine Cyle O2S Performance Values Heated Oxygen Sensor Module B Bank X Sensor 1
        /// </summary>
        internal static string m6t_dict_34 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Post Cat O2S Ready Performance Value\nEngine Cyle O2S Performance Values Heated O" +
                    "xygen Sensor Module B Bank X Sensor 1";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Post Cat O2S Ready Performance Sensors
        ///Engine Cyle O2S Performance Values Heated Oxygen Sensor Module B Bank X Sensor 2
        /// </summary>
        internal static string m6t_dict_35 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Post Cat O2S Ready Performance Sensors\nEngine Cyle O2S Performance Values Heated " +
                    "Oxygen Sensor Module B Bank X Sensor 2";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Exhaust Gas Sensor Test Value
        /// </summary>
        internal static string m6t_dict_36 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Exhaust Gas Sensor Test Value";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Exhaust Gas Sensor Mfg.Unit 1
        /// </summary>
        internal static string m6t_dict_37 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Exhaust Gas Sensor Mfg.Unit 1";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Exhaust Gas Sensor Max Lean/Rich Voltage
        /// </summary>
        internal static string m6t_dict_38 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Exhaust Gas Sensor Max Lean/Rich Voltage";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Exhaust Gas Sensor Mfg.Unit 2
        /// </summary>
        internal static string m6t_dict_39 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Exhaust Gas Sensor Mfg.Unit 2";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Exhaust Gas Sensor Min Lean/Rich Voltage
        /// </summary>
        internal static string m6t_dict_3A {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Exhaust Gas Sensor Min Lean/Rich Voltage";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sensor Switch Transition Time
        /// </summary>
        internal static string m6t_dict_3B {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Sensor Switch Transition Time";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Exhaust Gas Sensor Period
        /// </summary>
        internal static string m6t_dict_3C {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Exhaust Gas Sensor Period";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Exhaust Gas Sensor Reserved Byte
        /// </summary>
        internal static string m6t_dict_3D {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Exhaust Gas Sensor Reserved Byte";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to O2S Voltage
        ///Engine Cyle O2S Performance Values Front Oxygen Sensor Bank X Sensor 1
        /// </summary>
        internal static string m6t_dict_41 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "O2S Voltage\nEngine Cyle O2S Performance Values Front Oxygen Sensor Bank X Sensor" +
                    " 1";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to O2S Short Term Fuel Trim
        ///Engine Cyle O2S Performance Values Front Oxygen Sensor Bank X Sensor 2
        /// </summary>
        internal static string m6t_dict_42 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "O2S Short Term Fuel Trim\nEngine Cyle O2S Performance Values Front Oxygen Sensor Ban" +
                    "k X Sensor 2";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Post Cat O2S Voltage
        ///Engine Cyle O2S Performance Values Heated Oxygen Sensor Bank X Sensor 1
        /// </summary>
        internal static string m6t_dict_43 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Post Cat O2S Voltage\nEngine Cyle O2S Performance Values Heated Oxygen Sensor Bank " +
                    "X Sensor 1";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Post Cat O2S Short Term Fuel Trim
        ///Engine Cyle O2S Performance Values Heated Oxygen Sensor Bank X Sensor 2
        /// </summary>
        internal static string m6t_dict_44 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Post Cat O2S Short Term Fuel Trim\nEngine Cyle O2S Performance Values Heated Oxygen" +
                    " Sensor Bank X Sensor 2";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to O2S Voltage
        ///Engine Cyle O2S Performance Values Front Oxygen Sensor Module B Bank X Sensor 1
        /// </summary>
        internal static string m6t_dict_45 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "O2S Voltage\nEngine Cyle O2S Performance Values Front Oxygen Sensor Module B Bank X" +
                    " Sensor 1";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to O2S Short Term Fuel Trim
        ///Engine Cyle O2S Performance Values Front Oxygen Sensor Module B Bank X Sensor 2
        /// </summary>
        internal static string m6t_dict_46 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "O2S Short Term Fuel Trim\nEngine Cyle O2S Performance Values Front Oxygen Sensor Mod" +
                    "ule B Bank X Sensor 2";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Post Cat O2S Voltage
        ///Engine Cyle O2S Performance Values Heated Oxygen Sensor Module B Bank X Sensor 1
        /// </summary>
        internal static string m6t_dict_47 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Post Cat O2S Voltage\nEngine Cyle O2S Performance Values Heated Oxygen Sensor Modul" +
                    "e B Bank X Sensor 1";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Post Cat O2S Short Term Fuel Trim
        ///Engine Cyle O2S Performance Values Heated Oxygen Sensor Module B Bank X Sensor 2
        /// </summary>
        internal static string m6t_dict_48 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Post Cat O2S Short Term Fuel Trim\nEngine Cyle O2S Performance Values Heated Oxyge" +
                    "n Sensor Module B Bank X Sensor 2";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Oxygen Sensor Test Value
        /// </summary>
        internal static string m6t_dict_49 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Oxygen Sensor Test Value";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Oxygen Sensor Mfg.Unit 1
        /// </summary>
        internal static string m6t_dict_4A {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Oxygen Sensor Mfg.Unit 1";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Oxygen Sensor Max Lean/Rich Voltage
        /// </summary>
        internal static string m6t_dict_4B {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Oxygen Sensor Max Lean/Rich Voltage";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Oxygen Sensor Mfg.Unit 2
        /// </summary>
        internal static string m6t_dict_4C {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Oxygen Sensor Mfg.Unit 2";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Oxygen Sensor Min Lean/Rich Voltage
        /// </summary>
        internal static string m6t_dict_4D {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Oxygen Sensor Min Lean/Rich Voltage";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Oxygen Sensor Switch Transition Time
        /// </summary>
        internal static string m6t_dict_4E {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Oxygen Sensor Switch Transition Time";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Oxygen Sensor Period
        /// </summary>
        internal static string m6t_dict_4F {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Oxygen Sensor Period";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Oxygen Sensor Reserved Byte
        /// </summary>
        internal static string m6t_dict_50 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Oxygen Sensor Reserved Byte";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to MIL active
        ///Trip Tests MIL Trip Counters Current Status
        /// </summary>
        internal static string m6t_dict_61 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "MIL active\nTrip Tests MIL Trip Counters Current Status";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to MIL trip counter from current trip
        ///Trip Tests MIL Trip Counters MIL counter from current trip
        /// </summary>
        internal static string m6t_dict_62 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "MIL trip counter from current trip\nTrip Tests MIL Trip Counters MIL counter from " +
                    "current trip";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to MIL trip counter from prior trip
        ///Trip Tests MIL Trip Counters MIL counter from prior trip
        /// </summary>
        internal static string m6t_dict_63 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "MIL trip counter from prior trip\nTrip Tests MIL Trip Counters MIL counter from p" +
                    "rior trip";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Dist from clear MIL request until MIL commanded OFF
        ///Trip Tests MIL Trip Counters Dist From Clear MIL request until MIL commanded OFF
        /// </summary>
        internal static string m6t_dict_64 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Dist from clear MIL request until MIL commanded OFF\nTrip Tests MIL Trip Counters D" +
                    "ist From Clear MIL request until MIL commanded OFF";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Value Catalyst Monitoring test value
        ///Trip Tests  Condition Tests Number 1
        /// </summary>
        internal static string m6t_dict_71 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Value Catalyst Monitoring test value\nTrip Tests  Condition Tests Number 1";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Minimum Limit Catalyst Monitoring test minimum limit
        ///Trip Tests  Condition Tests Number 2
        /// </summary>
        internal static string m6t_dict_72 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Minimum Limit Catalyst Monitoring test minimum limit\nTrip Tests  Condition Tests " +
                    "Number 2";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Value Catalyst Monitoring test value
        ///Trip Tests  Condition Tests Number 3
        /// </summary>
        internal static string m6t_dict_73 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Value Catalyst Monitoring test value\nTrip Tests  Condition Tests Number 3";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Minimum Limit Catalyst Monitoring test maximum limit
        ///Trip Tests  Condition Tests Number 4
        /// </summary>
        internal static string m6t_dict_74 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Minimum Limit Catalyst Monitoring test maximum limit\nTrip Tests  Condition Tests " +
                    "Number 4";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Purge Flow System fault codes
        ///Trip Tests Failure and Status Records Tested Systems
        /// </summary>
        internal static string m6t_dict_81 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Purge Flow System fault codes\nTrip Tests Failure and Status Records Tested Syste" +
                    "ms";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to EVAP System systems status
        ///Trip Tests Test ID Evaporative Emission System EVAP Leak Check
        /// </summary>
        internal static string m6t_dict_82 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "EVAP System systems status\nTrip Tests Test ID Evaporative Emission System EVAP Le" +
                    "ak Check";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to EVAP System Leak Size Detection Limits
        ///Trip Tests Test ID Evaporative Emission System EVAP Leak Check
        /// </summary>
        internal static string m6t_dict_83 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "EVAP System Leak Size Detection Limits\nTrip Tests Test ID Evaporative Emission Sy" +
                    "stem EVAP Leak Check";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to EVAP System current or last activity failure status
        ///Trip Tests Minimum Limit and Maximum Limit Secondary Air System Status
        /// </summary>
        internal static string m6t_dict_84 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "EVAP System current or last activity failure status\nTrip Tests Minimum Limit and M" +
                    "aximum Limit Secondary Air System Status";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to EVAP System fault codes
        ///Trip Tests Minimum Limit and Maximum Limit Secondary Air System Status
        /// </summary>
        internal static string m6t_dict_85 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "EVAP System fault codes\nTrip Tests Minimum Limit and Maximum Limit Secondary Air Sy" +
                    "stem Status";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to EVAP System systems status
        ///Trip Tests Minimum Limit and Maximum Limit EVAP Large System Leak Functional Check
        /// </summary>
        internal static string m6t_dict_86 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "EVAP System systems status\nTrip Tests Minimum Limit and Maximum Limit EVAP Large Sy" +
                    "stem Leak Functional Check";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Misfire rate numerator for component L
        /// </summary>
        internal static string m6t_dict_90 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Misfire rate numerator for component L";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Misfire rate numerator for component R
        /// </summary>
        internal static string m6t_dict_91 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Misfire rate numerator for component R";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Misfire rate denominator for component R
        /// </summary>
        internal static string m6t_dict_98 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Misfire rate denominator for component R";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Misfire rate denominator for component L
        /// </summary>
        internal static string m6t_dict_99 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Misfire rate denominator for component L";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Component Class 1 Downstream Catalytic Converters
        /// </summary>
        internal static string m6t_dict_A1 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Component Class 1 Downstream Catalytic Converters";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Component Class 2 EGR or VVT systems
        /// </summary>
        internal static string m6t_dict_A2 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Component Class 2 EGR or VVT systems";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Component Class 3 Cooled EGR systems
        /// </summary>
        internal static string m6t_dict_A3 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Component Class 3 Cooled EGR systems";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Component Class 4 Boost pressure control system
        /// </summary>
        internal static string m6t_dict_A4 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Component Class 4 Boost pressure control system";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Component Class 5 Exhaust gas sensor heaters
        /// </summary>
        internal static string m6t_dict_A5 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Component Class 5 Exhaust gas sensor heaters";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Component Class 6 GPF systems
        /// </summary>
        internal static string m6t_dict_A6 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Component Class 6 GPF systems";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Component Class 7 SCR systems
        /// </summary>
        internal static string m6t_dict_A7 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Component Class 7 SCR systems";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Component Class 8 NMHC Cat
        /// </summary>
        internal static string m6t_dict_A8 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Component Class 8 NMHC Cat";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Component Class 9 NOx/SCR Monitor
        /// </summary>
        internal static string m6t_dict_A9 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Component Class 9 NOx/SCR Monitor";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Component Class A PM Filter Monitoring
        /// </summary>
        internal static string m6t_dict_AA {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Component Class A PM Filter Monitoring";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Component Class B Exhaust Gas Sensor
        /// </summary>
        internal static string m6t_dict_AB {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Component Class B Exhaust Gas Sensor";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Component Class C PM Sensor
        /// </summary>
        internal static string m6t_dict_AC {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Component Class C PM Sensor";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Non-Continuous:
        ///Misfire 
        ///Fuel System 
        ///Comprehensive Component 
        /// </summary>
        internal static string m6t_dict_AD {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Non-Continuous:\nMisfire\nFuel System\nComprehensive Component";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Continuous:
        ///Misfire 
        ///Fuel System 
        ///Comprehensive Component
        /// </summary>
        internal static string m6t_dict_B0 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Continuous:\nMisfire\nFuel System\nComprehensive Component";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Non-Continuous:
        ///Exhaust Gas Sensor Bank 1, Sensor 3
        ///Exhaust Gas Sensor Bank 1, Sensor 4
        ///Exhaust Gas Sensor Bank 2, Sensor 3
        ///Exhaust Gas Sensor Bank 2, Sensor 4
        /// </summary>
        internal static string m6t_dict_B1 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Non-Continuous:\nExhaust Gas Sensor Bank 1, Sensor 3\nExhaust Gas Sensor Bank 1, Sens" +
                    "or 4\nExhaust Gas Sensor Bank 2, Sensor 3\nExhaust Gas Sensor Bank 2, Sensor 4";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mode 06 performance test result values for continuous monitoring.
        /// </summary>
        internal static string m6t_MID {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Mode 06 performance test result values for continuous monitoring.";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Test ID
        /// </summary>
        internal static string m6t_TID {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Test ID";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This ELM module is apparently dead or incapable of the basic communication.
        /// </summary>
        internal static string main_BadELM {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "This ELM module is apparently dead or incapable of the basic communication.";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to All Sensors
        /// </summary>
        internal static string main_btnAllSensors {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "All Sensors";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Buy Pro
        /// </summary>
        internal static string main_btnBuyPro {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Buy Pro";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Coding/Parameters
        /// </summary>
        internal static string main_btnCoding {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Coding/Parameters";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connect
        /// </summary>
        internal static string main_BtnConnect {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Connect";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Dashboard
        /// </summary>
        internal static string main_btnDashboard {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Dashboard";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Demo Mode
        /// </summary>
        internal static string main_btnDemo {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Demo Mode";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Disconnect
        /// </summary>
        internal static string main_BtnDisconnect {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Disconnect";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DTC Error Codes
        /// </summary>
        internal static string main_btnDtcErrors {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "DTC Error Codes";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Technical identifiers
        /// </summary>
        internal static string main_btnEcuIdents {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Technical identifiers";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Emission Tests
        /// </summary>
        internal static string main_btnEmissionTests {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Emission Tests";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Freeze Frame Data
        /// </summary>
        internal static string main_btnFreezeFrame {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Freeze Frame Data";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Garage
        /// </summary>
        internal static string main_btnGarage {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Garage";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Live Data
        /// </summary>
        internal static string main_btnLiveData {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Live Data";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mode 06
        /// </summary>
        internal static string main_btnMode06 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Mode 06";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Records
        /// </summary>
        internal static string main_btnRecords {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Records";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Settings
        /// </summary>
        internal static string main_btnSettings {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Settings";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Speed Test
        /// </summary>
        internal static string main_btnSpeedTest {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Speed Test";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Statistics
        /// </summary>
        internal static string main_btnStatistics {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Statistics";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Terminal
        /// </summary>
        internal static string main_btnTerminal {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Terminal";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Calibration ID
        /// </summary>
        internal static string main_CalibrationId {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Calibration ID";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to In the next dialog box enter a 7-character Car&apos;s dealer code to view available features for your car. This database is maintained by community and may need to be updated in future versions.
        /// </summary>
        internal static string main_CANOptimizationText {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "In the next dialog box enter a 7-character Car\'s dealer code to view available feat" +
                    "ures for your car. This database is maintained by community and may need to be " +
                    "updated in future versions.";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Advanced CAN-bus Optimization
        /// </summary>
        internal static string main_CANOptimizationTitle {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Advanced CAN-bus Optimization";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Third-party encoding can lead to Engine or Drivetrain Error. Be carefull!
        /// </summary>
        internal static string main_CanWarningText {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Third-party encoding can lead to Engine or Drivetrain Error. Be carefull!";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do not change, stay on this WiFi
        /// </summary>
        internal static string main_ChangeWiFiNo {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Do not change, stay on this WiFi";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Current WiFi does not have Internet access, but OBD Adapter is found. Do you want to connect to WiFi netwrok &apos;{0}&apos;?
        /// </summary>
        internal static string main_ChangeWiFiQuestion {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Current WiFi does not have Internet access, but OBD Adapter is found. Do you want " +
                    "to connect to WiFi netwrok \'{0}\'?";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Change WiFi
        /// </summary>
        internal static string main_ChangeWiFiYes {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Change WiFi";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Checking supported commands ..
        /// </summary>
        internal static string main_CheckingSupportedPids {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Checking supported commands ..";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not connected to any ECU
        /// </summary>
        internal static string main_ConnectedToElmOnlyTitle {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Not connected to any ECU";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connecting to ECU
        /// </summary>
        internal static string main_ConnectingToECU {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Connecting to ECU";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connecting to Adapter
        /// </summary>
        internal static string main_ConnectingToELM {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Connecting to Adapter";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connecting to WiFi netwrok &apos;{0}&apos; ..
        /// </summary>
        internal static string main_ConnectingToWiFiNetwork {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Connecting to WiFi netwrok \'{0}\' ..";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connection in progress
        /// </summary>
        internal static string main_ConnectionInProgressText {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Connection in progress";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Plug the OBD adapter into a connector, turn on the ignition. May also be helpful to &apos;Recreate bluetooth pair&apos; (feature is experimental) and try again.
        /// </summary>
        internal static string main_ConnectionTroubleshootingTextNoECU {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Plug the OBD adapter into a connector, turn on the ignition. May also be helpful to" +
                    " \'Recreate bluetooth pair\' (feature is experimental) and try again.";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Try to &apos;Recreate bluetooth pair&apos; (feature is experimental) and try again.
        /// </summary>
        internal static string main_ConnectionTroubleshootingTextNoELM {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Try to \'Recreate bluetooth pair\' (feature is experimental) and try again.";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connection troubleshooting
        /// </summary>
        internal static string main_ConnectionTroubleshootingTitle {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Connection troubleshooting";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Adapter has lost connection, adapter model {0} S/N {1}, ELM version {2}. I.e. someone pulled the adapter out of OBD connector. Reconnect the adapter back and press connect to continue. If the battery was discharged, turn on the ignition.
        /// </summary>
        internal static string main_DisconnectedFromELMText {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Adapter has lost connection, adapter model {0} S/N {1}, ELM version {2}. I.e. someon" +
                    "e pulled the adapter out of OBD connector. Reconnect the adapter back and press " +
                    "connect to continue. If the battery was discharged, turn on the ignition.";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Disconnected from Adapter
        /// </summary>
        internal static string main_DisconnectedFromELMTitle {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Disconnected from Adapter";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to WiFi has Internet accesss. To use the Adapter, mobile device cannot have Internet access at the same time. Please disable Mobile Data connectivity to continue.
        /// </summary>
        internal static string main_DroidDisableMobileData {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "WiFi has Internet accesss. To use the Adapter, mobile device cannot have Internet a" +
                    "ccess at the same time. Please disable Mobile Data connectivity to continue.";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ECU
        /// </summary>
        internal static string main_ECU_Connection {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "ECU";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Awaiting for ECU response to &apos;0100&apos; command. During this test the system tries to connect to ECU. ECU is the car&apos;s onboard computer. This test checks the availability of ECU for data exchange. This test can last up to 20 seconds if the ECU does not respond.
        /// </summary>
        internal static string main_ECUinitProgressStage1 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Awaiting for ECU response to \'0100\' command. During this test the system tries to " +
                    "connect to ECU. ECU is the car\'s onboard computer. This test checks the availabil" +
                    "ity of ECU for data exchange. This test can last up to 20 seconds if the ECU doe" +
                    "s not respond.";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Detecting available protocols.
        /// </summary>
        internal static string main_ECUinitProgressStage1_Advanced {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Detecting available protocols.";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Retrieving technical info.
        /// </summary>
        internal static string main_ECUinitProgressStage2 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "Retrieving technical info.";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ECU name
        /// </summary>
        internal static string main_ECUName {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "ECU name";
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ELM (Adapter)
        /// </summary>
        internal static string main_ELM_Connection {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return "ELM (Adapter)";
            }
        }
    }
}
