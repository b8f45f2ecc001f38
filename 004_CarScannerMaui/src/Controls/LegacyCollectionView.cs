/*
 * A CollectionView subclass whose empty constructor adds no behavior of its own.
 */
using System.Runtime.CompilerServices;
namespace CarScannerMaui.Controls;

public class LegacyCollectionView : CollectionView
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public LegacyCollectionView()
    {
    }
}
