/*
 * Splits an array into consecutive chunks of at most size elements, in order; ChunksUpTo yields
 * lazy Skip/Take views and ChunkUpTo copies each chunk into a new array.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using CarScannerMaui.UserControls;

namespace CarScannerMaui.Common
{
    static class ArrayHelpers
    {
        //--------------- CREATE A GROUPED LIST (chunk) ARRAY ---------------
        #region 1-я версия: части в виде IEnumerable<T>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<IEnumerable<T>>
               ChunksUpTo<T>(this T[] array, int size)

        {
            #region проверки
            // A null array gives an empty sequence, not an exception; because the method is an
            // iterator, this check runs on first enumeration and not at the call.
            if (array is null)
            {
                yield break;
            }

            if (size < 1)
            {
                // Sizes below 1 fall back to 2.
                size = 2;
            }
            #endregion

            #region разбить array на части 
            // The chunk count is length over size rounded up: 7 elements with size 3 give 3 chunks
            // of 3, 3 and 1, and an empty array gives none.
            for (int countPart = 0;
                    countPart < Math.Ceiling(array.Length / (double)size);
                    countPart++)
            {
                // The chunk is deferred, so it reads the array only when it is enumerated.
                yield return array.Skip(countPart * size)
                                .Take(size);
            }
            #endregion
        }
        #endregion

        //--------------- CREATE A GROUPED LIST (chunk) OF ARRAYS ---------------
        #region 2-я версия: части в виде массивов T[]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<T[]> ChunkUpTo<T>(this T[] array, int size)
        {
            #region проверки
            if (array is null)
            {
                yield break;
            }

            if (size < 1)
            {
                size = 2;
            }
            #endregion

            #region разбить array на части 
            for (int countPart = 0;
                    countPart < Math.Ceiling(array.Length / (double)size);
                    countPart++)
            {
                yield return array.Skip(countPart * size)
                                .Take(size).ToArray();
            }
            #endregion
        }
        #endregion
    }
}
