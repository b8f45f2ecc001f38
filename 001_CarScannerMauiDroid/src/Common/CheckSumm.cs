/*
 * Checks a server response against a checksum computed locally from the purchase request. A key is
 * picked by the current UTC day of week. Each request string, plus the expiry time in V2, is
 * hashed with that key, and the hashes are combined and compared with response.result.
 */
using Android.Content;
using Android.App;
using CarScannerMaui.InApp;
using Java.Security;
using System;
using System.Globalization;
using System.Security.Cryptography;

namespace CarScannerMaui.Droid.Common
{
    static class CheckSumm
    {
        internal static bool VerifyChecksumm(CarScannerMaui.Droid.InApp.Request request, CarScannerMaui.InApp.Response response)
        {
            int[] dayKeys = { 10001, 10002, 10003, 10004, 10005, 10006, 10007 };

            //UTC
            //DayOfWeek
            DateTime today = DateTime.UtcNow;
            // DayOfWeek runs from Sunday=0 to Saturday=6, so it indexes all seven entries of
            // dayKeys. Both sides must use the same UTC day for the sums to match.
            int dayOfWeek = (int)today.DayOfWeek;

            int key = dayKeys[dayOfWeek];
            var ch1 = hashFnv32a(request.productId, key);
            var ch2 = hashFnv32a(request.purchaseToken, key);
            var ch3 = hashFnv32a(request.packageName, key);
            // Multiplication binds tighter than XOR, so this is ch1 ^ (ch2 * ch3). In the default
            // unchecked context the product wraps on overflow.
            int summ = Math.Abs(ch1 ^ ch2 * ch3);

            if (summ == response.result)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        internal static bool VerifyChecksummV2(CarScannerMaui.Droid.InApp.Request request, CarScannerMaui.InApp.ResponseV2 response)
        {
            int[] dayKeys = { 10001, 10002, 10003, 10004, 10005, 10006, 10007 };

            //UTC
            //DayOfWeek
            DateTime today = DateTime.UtcNow;
            int dayOfWeek = (int)today.DayOfWeek;

            int key = dayKeys[dayOfWeek];
            var ch1 = hashFnv32a(request.productId, key);
            var ch2 = hashFnv32a(request.purchaseToken, key);
            var ch3 = hashFnv32a(request.packageName, key);
            // The expiry is formatted with the invariant culture, so its text, and hence its hash,
            // does not depend on the device locale.
            var ch4 = hashFnv32a(response.expirityTime.ToString(CultureInfo.InvariantCulture), key);

            int summ = Math.Abs(ch1 ^ ch2 * ch3 + ch4);

            if (summ == response.result)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Example with seed 1 and string "A" (code 65): 1+65=66, then 66^1=67, and index 0 is even
        /// so 67^0=67, giving 67.
        /// </summary>
        private static int hashFnv32a(string str, int seed)
        {
            int hash = seed;
            for (int i = 0; i < str.Length; i++)
            {
                hash += (int)str[i];
                hash ^= seed;

                if ((i % 2) == 0)
                {
                    hash ^= i;
                }
                else
                {
                    hash -= i;
                }
            }

            hash = Math.Abs(hash);
            return hash;
        }

    }
}
