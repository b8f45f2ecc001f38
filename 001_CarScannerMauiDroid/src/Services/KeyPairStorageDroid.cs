/*
 * Reads and writes typed settings through MAUI Preferences, with one shared instance handed out by
 * a lazily created singleton. Each getter returns a fixed default when the key is absent, so
 * callers that must tell a missing key from a stored default should call KeyExists first.
 */
using Android.Content;
using Android.Content.Res;
using Android.Util;
using CommunityToolkit.Maui.Converters;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics.Text;
using Microsoft.Maui.Storage;
using static Android.Provider.UserDictionary;


namespace CarScannerMaui.Droid.Services
{
    internal class KeyPairStorageDroid : IKeyPairStorage
    {
        private static KeyPairStorageDroid _instance;

        public static KeyPairStorageDroid Instance
        {
            get
            {
                // The instance is created on the first read of Instance and reused afterwards.
                if (_instance == null)
                {
                    _instance = new KeyPairStorageDroid();
                }
                return _instance;
            }
        }

        

        public bool KeyExists(string key)
        {
            return Preferences.ContainsKey(key);
        }

        public bool GetBool(string key)
        {
            // A missing key yields false.
            return Preferences.Get(key, false);
        }

        public void SetBool(string key, bool b)
        {
            Preferences.Set(key, b);
        }

        public string GetString(string key)
        {
            // A missing key yields string.Empty rather than null.
            return Preferences.Get(key, string.Empty);

        }

        public void SetString(string key, string s)
        {

            Preferences.Set(key, s);
        }

        public long GetLong(string key)
        {
            // The cast picks the long overload so reads match values stored by SetLong; a missing
            // key yields 0.
            return Preferences.Get(key, (long)0);
        }

        public void SetLong(string key, long l)
        {
            Preferences.Set(key, l);
        }

        public double GetDouble(string key)
        {
            // The cast picks the double overload to match SetDouble; a missing key yields 0.
            return Preferences.Get(key, (double)0);
        }

        public void SetDouble(string key, double d)
        {

            Preferences.Set(key, d);
        }


    }
}
