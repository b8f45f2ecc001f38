// Stand-in for iOS CoreGraphics: the size type (an ad size is a CGSize plus flags).
using System.Runtime.InteropServices;

namespace CoreGraphics
{
    public struct CGSize(NFloat width, NFloat height)
    {
        public NFloat Width { get; set; } = width;

        public NFloat Height { get; set; } = height;
    }
}
