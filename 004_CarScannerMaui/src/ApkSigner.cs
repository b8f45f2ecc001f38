/*
 * Declares internal data types and interfaces, most of them fields or signatures only.
 * StringLookup nests a singleton Holder with an int-to-string cache, plus a delegate that resolves
 * an int id to a string. LzAndRcSettings holds static code and base tables. TreeNode forms a
 * binary tree with Zero and One children and a leaf Symbol, CodeTrees keeps two roots, and
 * LzAndRc.Reader holds reading state. BinTree reads bytes from a wrapped stream and OutWindow
 * appends bytes into a fixed array. The public interfaces and EncoderPropID declare coder
 * signatures and an option list.
 */
using System.Runtime.CompilerServices;
using CarScannerMaui.Common;

namespace CarScannerMaui;

internal sealed class StringLookup
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public StringLookup()
	{
	}

	private sealed class Holder
	{
		private static readonly StringResolver Resolver;

		public static readonly Holder Instance;

		private Dictionary<int, string> _cache;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Holder()
		{
		}
	}

	private delegate string StringResolver(int id);
}

internal sealed class LzAndRcSettings
{
	internal static CodeInfo[] LiteralCodes;

	internal static CodeInfo[] DistanceCodes;

	internal static CodeTrees FixedTrees;

	internal static readonly int[] LengthBase;

	internal static readonly int[] LengthExtraBits;

	internal static readonly int[] DistanceBase;

	internal static readonly int[] DistanceExtraBits;

	internal static readonly int[] CodeLengthOrder;

	private struct CodeEntry
	{
		internal CodeInfo Code;
		internal ushort Symbol;
	}
}

internal class IntList
{
	private int[] _items;
	private int _count;
}

internal sealed class TreeNode
{
	internal bool IsLeaf;
	internal ushort Symbol;
	internal TreeNode Zero;
	internal TreeNode One;
}

internal sealed class CodeTrees
{
	internal TreeNode Literals;
	internal TreeNode Distances;
}

internal struct CodeInfo
{
	public int Code;
	public int Length;
}

internal sealed class LzAndRc
{
	public sealed class Reader
	{
		OutWindow _output;
		BinTree _input;
		CodeTrees _trees;
		int _mode;
		int _length;
		bool _finalBlock;
		int _distance;
		long _bytesRead;
		long _bytesWritten;
		bool _initialized;
		int _symbol;
		bool _done;
	}

	private sealed class BinTree
	{
		uint cyclicPos;
		int matchLen;
		int bufSize;

		Stream stm;

		internal long nFilePosition;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal BinTree(Stream st)
		{
			// The stream is kept as given; this class neither copies nor disposes it, and each
			// read advances its position.
			stm = st;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SkipByte()
		{
			// ReadByte's result is discarded; at end of stream it returns -1 and nothing changes.
			stm.ReadByte();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ReadBlock(byte[] array, int offset, int count)
		{
			stm.Read(array, offset, count);
		}
	}

	private sealed class OutWindow
	{
		byte[] lstBuf;
		int windowPos;

		internal int StreamPos;

		internal long TotalWritten;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal OutWindow(int size)
		{
			// Sized once; writes start at position 0 and never wrap.
			lstBuf = new byte[size];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void PutByte(byte ba)
		{
			// Writes first, then advances, so once size bytes have been written the next call
			// throws IndexOutOfRangeException.
			lstBuf[windowPos++] = ba;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void PutBlock(byte[] array, int start, int count)
		{
			// Array.Copy throws ArgumentException if count exceeds the room after windowPos, and
			// windowPos then stays unchanged.
			Array.Copy(array, start, lstBuf, windowPos, count);
			windowPos += count;
		}
	}
}

[BabelRename]
public interface ICodeProgress
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	void SetProgress(long inSize, long outSize);
}

[BabelRename]
public interface ICompressCoder
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress);
}

[BabelRename]
public enum EncoderPropID
{
	/// <summary>
	/// Values follow declaration order, from 0 for DefaultProp to 14 for EndMarker, so inserting a
	/// member shifts every later value.
	/// </summary>
	DefaultProp,
	DictionarySize,
	UsedMemorySize,
	Order,
	BlockSize,
	PosStateBits,
	LitContextBits,
	LitPosBits,
	NumFastBytes,
	MatchFinder,
	MatchFinderCycles,
	NumPasses,
	Algorithm,
	NumThreads,
	EndMarker
}

[BabelRename]
public interface ICoderPropertiesDecode
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	void SetDecoderProperties(byte[] properties);
}

[BabelRename]
internal interface IInWindowStream : IInByteBuff
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	void Create(uint historySize, uint keepAddBufferBefore, uint matchMaxLen, uint keepAddBufferAfter);

	[MethodImpl(MethodImplOptions.NoInlining)]
	uint GetMatches(uint[] distances);

	[MethodImpl(MethodImplOptions.NoInlining)]
	void Skip(uint num);
}
