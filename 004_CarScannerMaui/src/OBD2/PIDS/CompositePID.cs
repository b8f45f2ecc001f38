/*
 * Defines function extensions for the mXparser expression engine that turn raw response bytes into
 * numbers (signed 8, 16, 24 and 32-bit integers, 32 and 64-bit floats), along with bit operations,
 * min, max, abs, a conditional, a live PID lookup, a shared variable store and a clock. Each
 * extension receives its arguments by position through setParameterValue, and calculate reads
 * those fields to produce the result. The set, set-once and get variable functions all share one
 * static dictionary behind one lock. DeviceTimePID is a lazily created single PID: its timer feeds
 * the local time of day into its own Decode, which publishes the result as hours:minutes text.
 */
using mXparser = org.mariuszgromada.math.mxparser;

namespace CarScannerMaui.OBD2.PIDS
{
    /// <summary>
    /// Returns bit n of x as 0 or 1, with both arguments first truncated toward zero; for example
    /// x=10 (binary 1010) and n=1 give 10&gt;&gt;1=5, and 5&amp;1=1.
    /// </summary>
    internal class GetBitFunc : mXparser.FunctionExtension
    {
        double x;
        double y;
        /// <summary>
        /// Index 0 goes to x, and every other index goes to y.
        /// </summary>
        public void setParameterValue(int parameterIndex, double parameterValue)
        {
            if (parameterIndex == 0)
                this.x = parameterValue;
            else
                this.y = parameterValue;
        }

        public int getParametersNumber() => 2;

        public string getParameterName(int parameterIndex) => new string[] { "x","n" }[parameterIndex];

        public double calculate()
        {
            // A shift on a long uses only the low 6 bits of the count, so n=65 reads the same bit
            // as n=1.
            return ((long)x >> (int)y) & 1;
        }

        /// <summary>
        /// The clone is a new instance with zeroed fields, so no argument values carry over from
        /// this one.
        /// </summary>
        public mXparser.FunctionExtension clone() => new GetBitFunc();

        public GetBitFunc()
        {
        }
    }


    /// <summary>
    /// Performs exactly the same bit extraction as GetBitFunc, under a separate class.
    /// </summary>
    internal class BITFunc : mXparser.FunctionExtension
    {
        double x;
        double y;
        public void setParameterValue(int parameterIndex, double parameterValue)
        {
            if (parameterIndex == 0)
                this.x = parameterValue;
            else
                this.y = parameterValue;
        }

        public int getParametersNumber() => 2;

        public string getParameterName(int parameterIndex) => new string[] { "x","n" }[parameterIndex];

        public double calculate()
        {
            return ((long)x >> (int)y) & 1;
        }

        public mXparser.FunctionExtension clone() => new BITFunc();

        public BITFunc()
        {
        }
    }

    /// <summary>
    /// Reads the low byte of x as a two's-complement 8-bit value, so x=200 gives -56 and x=127
    /// stays 127.
    /// </summary>
    internal class SignedFunc : mXparser.FunctionExtension
    {
        double x;
        public void setParameterValue(int parameterIndex, double parameterValue)
        {
            if (parameterIndex == 0)
                this.x = parameterValue;
        }

        public int getParametersNumber() => 1;

        public string getParameterName(int parameterIndex) => new string[] { "x" }[parameterIndex];

        public double calculate()
        {
            return (sbyte)(byte)(long)x;
        }

        public mXparser.FunctionExtension clone() => new SignedFunc();

        public SignedFunc()
        {
        }
    }

    /// <summary>
    /// Joins A as the high byte and B as the low byte, then reads the pair as a signed 16-bit
    /// value; A=0x80 and B=0x01 make 0x8001, which is -32767.
    /// </summary>
    internal class ShortSignedFunc : mXparser.FunctionExtension
    {
        double A;
        double B;
        public void setParameterValue(int parameterIndex, double parameterValue)
        {
            if (parameterIndex == 0)
                this.A = parameterValue;
            else
                this.B = parameterValue;
        }

        public int getParametersNumber() => 2;

        public string getParameterName(int parameterIndex) => new string[] { "A","B" }[parameterIndex];

        public double calculate()
        {
            return (short)((((long)A & 0xFF) << 8) | ((long)B & 0xFF));
        }

        public mXparser.FunctionExtension clone() => new ShortSignedFunc();

        public ShortSignedFunc()
        {
        }
    }
    /// <summary>
    /// Bitwise AND of b and the second parameter (named mask and kept in bitNumber), both truncated
    /// to long; b=0xF3 with mask 0x0F gives 3.
    /// </summary>
    internal class BitAndFunc : mXparser.FunctionExtension
    {
        double b;
        double bitNumber;
        public void setParameterValue(int parameterIndex, double parameterValue)
        {
            if (parameterIndex == 0)
                this.b = parameterValue;
            else
                this.bitNumber = parameterValue;
        }

        public int getParametersNumber() => 2;

        public string getParameterName(int parameterIndex) => new string[] { "b","mask" }[parameterIndex];

        public double calculate()
        {
            return (long)b & (long)bitNumber;
        }

        public mXparser.FunctionExtension clone() => new BitAndFunc();

        public BitAndFunc()
        {
        }
    }

    /// <summary>
    /// An arithmetic right shift, so a negative b keeps its sign: -8 shifted by 1 gives -4.
    /// </summary>
    internal class BitShrFunc : mXparser.FunctionExtension
    {
        double b;
        double bitNumber;
        public void setParameterValue(int parameterIndex, double parameterValue)
        {
            if (parameterIndex == 0)
                this.b = parameterValue;
            else
                this.bitNumber = parameterValue;
        }

        public int getParametersNumber() => 2;

        public string getParameterName(int parameterIndex) => new string[] { "b","n" }[parameterIndex];

        public double calculate()
        {
            return (long)b >> (int)bitNumber;
        }

        public mXparser.FunctionExtension clone() => new BitShrFunc();

        public BitShrFunc()
        {
        }
    }
    /// <summary>
    /// Left shift of the truncated b; b=3 with n=4 gives 48, and bits pushed past the 64th are
    /// lost.
    /// </summary>
    internal class BitShlFunc : mXparser.FunctionExtension
    {
        double b;
        double bitNumber;
        public void setParameterValue(int parameterIndex, double parameterValue)
        {
            if (parameterIndex == 0)
                this.b = parameterValue;
            else
                this.bitNumber = parameterValue;
        }

        public int getParametersNumber() => 2;

        public string getParameterName(int parameterIndex) => new string[] { "b","n" }[parameterIndex];

        public double calculate()
        {
            return (long)b << (int)bitNumber;
        }

        public mXparser.FunctionExtension clone() => new BitShlFunc();

        public BitShlFunc()
        {
        }
    }

    /// <summary>
    /// Math.Max returns NaN when either argument is NaN.
    /// </summary>
    internal class MaxFunc : mXparser.FunctionExtension
    {
        double a;
        double b;
        public void setParameterValue(int parameterIndex, double parameterValue)
        {
            if (parameterIndex == 0)
                this.a = parameterValue;
            else
                this.b = parameterValue;
        }

        public int getParametersNumber() => 2;

        public string getParameterName(int parameterIndex) => new string[] { "a","b" }[parameterIndex];

        public double calculate()
        {
            return Math.Max(a, b);
        }

        public mXparser.FunctionExtension clone() => new MaxFunc();

        public MaxFunc() { }
    }
    /// <summary>
    /// Math.Min returns NaN when either argument is NaN.
    /// </summary>
    internal class MinFunc : mXparser.FunctionExtension
    {
        double a;
        double b;
        public void setParameterValue(int parameterIndex, double parameterValue)
        {
            if (parameterIndex == 0)
                this.a = parameterValue;
            else
                this.b = parameterValue;
        }

        public int getParametersNumber() => 2;

        public string getParameterName(int parameterIndex) => new string[] { "a","b" }[parameterIndex];

        public double calculate()
        {
            return Math.Min(a, b);
        }

        public mXparser.FunctionExtension clone() => new MinFunc();

        public MinFunc() { }
    }
    internal class AbsFunc : mXparser.FunctionExtension
    {
        double a;
        public void setParameterValue(int parameterIndex, double parameterValue)
        {
            if (parameterIndex == 0)
                this.a = parameterValue;
        }

        public int getParametersNumber() => 1;

        public string getParameterName(int parameterIndex) => new string[] { "a" }[parameterIndex];

        public double calculate()
        {
            return Math.Abs(a);
        }

        public mXparser.FunctionExtension clone() => new AbsFunc();

        public AbsFunc() { }
    }

    /// <summary>
    /// A is the most significant byte, and only the low 8 bits of each argument are used; the bytes
    /// 0x3F, 0x80, 0, 0 decode as 1.0f.
    /// </summary>
    internal class Float32Func : mXparser.FunctionExtension
    {
        double A;
        double B;
        double C;
        double D;
        public void setParameterValue(int parameterIndex, double parameterValue)
        {
            if (parameterIndex == 0)
                this.A = parameterValue;
            else if (parameterIndex == 1)
                this.B = parameterValue;
            else if (parameterIndex == 2)
                this.C = parameterValue;
            else
                this.D = parameterValue;
        }

        public int getParametersNumber() => 4;

        public string getParameterName(int parameterIndex) => new string[] { "A","B","C","D" }[parameterIndex];

        public double calculate()
        {
            return BitConverter.ToSingle(CompositeBytes.BigEndian(A, B, C, D), 0);
        }

        public mXparser.FunctionExtension clone() => new Float32Func();

        public Float32Func() { }
    }
    /// <summary>
    /// Eight bytes with A the most significant; 0x3F, 0xF0 followed by six zeros decode as 1.0.
    /// </summary>
    internal class Float64Func : mXparser.FunctionExtension
    {
        double A;
        double B;
        double C;
        double D;
        double E;
        double F;
        double G;
        double H;
        public void setParameterValue(int parameterIndex, double parameterValue)
        {
            if (parameterIndex == 0)
                this.A = parameterValue;
            else if (parameterIndex == 1)
                this.B = parameterValue;
            else if (parameterIndex == 2)
                this.C = parameterValue;
            else if (parameterIndex == 3)
                this.D = parameterValue;
            else if (parameterIndex == 4)
                this.E = parameterValue;
            else if (parameterIndex == 5)
                this.F = parameterValue;
            else if (parameterIndex == 6)
                this.G = parameterValue;
            else
                this.H = parameterValue;
        }

        public int getParametersNumber() => 8;

        public string getParameterName(int parameterIndex) => new string[] { "A","B","C","D","E","F","G","H" }[parameterIndex];

        public double calculate()
        {
            return BitConverter.ToDouble(CompositeBytes.BigEndian(A, B, C, D, E, F, G, H), 0);
        }

        public mXparser.FunctionExtension clone() => new Float64Func();

        public Float64Func() { }
    }
	
    /// <summary>
    /// Goes through BitConverter but gives the same result as ShortSignedFunc; 0xFF, 0xFE decode as
    /// -2.
    /// </summary>
    internal class Int16Func : mXparser.FunctionExtension
    {
        double A;
        double B;
        public void setParameterValue(int parameterIndex, double parameterValue)
        {
            if (parameterIndex == 0)
                this.A = parameterValue;
            else if (parameterIndex == 1)
                this.B = parameterValue;
        }

        public int getParametersNumber() => 2;

        public string getParameterName(int parameterIndex) => new string[] { "A","B" }[parameterIndex];

        public double calculate()
        {
            return BitConverter.ToInt16(CompositeBytes.BigEndian(A, B), 0);
        }

        public mXparser.FunctionExtension clone() => new Int16Func();

        public Int16Func() { }
    }
    /// <summary>
    /// A signed 24-bit value from three bytes, with A the most significant.
    /// </summary>
    internal class Int24Func : mXparser.FunctionExtension
    {
        double A;
        double B;
        double C;
        public void setParameterValue(int parameterIndex, double parameterValue)
        {
            if (parameterIndex == 0)
                this.A = parameterValue;
            else if (parameterIndex == 1)
                this.B = parameterValue;
            else
                this.C = parameterValue;
        }

        public int getParametersNumber() => 3;

        public string getParameterName(int parameterIndex) => new string[] { "A","B","C" }[parameterIndex];

        public double calculate()
        {
            int v = (((int)A & 0xFF) << 16) | (((int)B & 0xFF) << 8) | ((int)C & 0xFF);
            // Bit 23 is the sign bit. For 0xFF, 0xFF, 0xFE the value v is 0xFFFFFE, and
            // subtracting 0x1000000 gives -2.
            return (v & 0x800000) != 0 ? v - 0x1000000 : v;
        }

        public mXparser.FunctionExtension clone() => new Int24Func();

        public Int24Func() { }
    }
    /// <summary>
    /// Four bytes, A most significant, read as signed 32-bit; all four at 0xFF give -1.
    /// </summary>
    internal class Int32Func : mXparser.FunctionExtension
    {
		double A;
        double B;
        double C;
        double D;
        public void setParameterValue(int parameterIndex, double parameterValue)
        {
            if (parameterIndex == 0)
                this.A = parameterValue;
            else if (parameterIndex == 1)
                this.B = parameterValue;
            else if (parameterIndex == 2)
                this.C = parameterValue;
            else
                this.D = parameterValue;
        }

        public int getParametersNumber() => 4;

        public string getParameterName(int parameterIndex) => new string[] { "A","B","C","D" }[parameterIndex];

        public double calculate()
        {
            return BitConverter.ToInt32(CompositeBytes.BigEndian(A, B, C, D), 0);
        }

        public mXparser.FunctionExtension clone() => new Int32Func();

        public Int32Func() { }
    }
    /// <summary>
    /// Returns then when condition is nonzero, otherwise else. Both branches arrive as already
    /// computed arguments, and a NaN condition selects then because NaN != 0 is true.
    /// </summary>
    internal class IFCapitalFunc : mXparser.FunctionExtension
    {
        double A;
        double B;
        double C;
        public void setParameterValue(int parameterIndex, double parameterValue)
        {
            if (parameterIndex == 0)
                this.A = parameterValue;
            else if (parameterIndex == 1)
                this.B = parameterValue;
            else
                this.C = parameterValue;
        }

        public int getParametersNumber() => 3;

        public string getParameterName(int parameterIndex) => new string[] { "condition","then","else" }[parameterIndex];

        public double calculate()
        {
            return A != 0 ? B : C;
        }

        public mXparser.FunctionExtension clone() => new IFCapitalFunc();

        public IFCapitalFunc() { }
    }
    internal class GetPidFunc : mXparser.FunctionExtension
    {
        double a;
        public void setParameterValue(int parameterIndex, double parameterValue)
        {
            if (parameterIndex == 0)
                this.a = parameterValue;
        }

        public int getParametersNumber() => 1;

        public string getParameterName(int parameterIndex) => new string[] { "pid" }[parameterIndex];

        public double calculate()
        {
            // Builds a mode 01 command key from the PID number in two-digit hex (12 becomes
            // "010C"). Returns NaN unless the located PID is an IPIDFloatValue whose FloatValue
            // matches double.
            return PIDsLocator.GetPIDByCommandKey("01" + ((int)a).ToString("X2"), false) is IPIDFloatValue { FloatValue: double v } ? v : double.NaN;
        }

        public mXparser.FunctionExtension clone() => new GetPidFunc();

        public GetPidFunc() { }
    }

    /// <summary>
    /// Stores value under key in the static dictionary that SetVarOnceFunc and GetVarFunc also use,
    /// so variables persist across evaluations. The key is truncated to int, so 1.9 and 1 name the
    /// same slot.
    /// </summary>
    internal class SetVarFunc : mXparser.FunctionExtension
    {
        internal static readonly Dictionary<int, double> dict = [];
        internal static readonly object sync = new();
        int key;
        double value;

        public void setParameterValue(int parameterIndex, double parameterValue)
        {
            if (parameterIndex == 0)
                key = (int)parameterValue;
            else
                value = parameterValue;
        }

        public int getParametersNumber() => 2;

        public string getParameterName(int parameterIndex) => new string[] { "key","value" }[parameterIndex];

        public double calculate()
        {
            // Every access to dict happens under sync, because expressions may be evaluated from
            // several threads.
            lock (sync)
                dict[key] = value;
            // Returns the stored value so the call can sit inside a larger expression.
            return value;
        }

        public mXparser.FunctionExtension clone() => new SetVarFunc();

        public SetVarFunc()
        {
        }
    }
    /// <summary>
    /// Writes only if the key is absent and always returns what is stored. Calling setvaronce with
    /// key 1 and value 5, then with key 1 and value 7, returns 5 both times.
    /// </summary>
    internal class SetVarOnceFunc : mXparser.FunctionExtension
    {
        int key;
        double value;

        public void setParameterValue(int parameterIndex, double parameterValue)
        {
            if (parameterIndex == 0)
                key = (int)parameterValue;
            else
                value = parameterValue;
        }

        public int getParametersNumber() => 2;

        public string getParameterName(int parameterIndex) => new string[] { "key","value" }[parameterIndex];

        public double calculate()
        {
            lock (SetVarFunc.sync)
            {
                if (!SetVarFunc.dict.TryGetValue(key, out var stored))
                    SetVarFunc.dict[key] = stored = value;
                return stored;
            }
        }

        public mXparser.FunctionExtension clone() => new SetVarOnceFunc();

        public SetVarOnceFunc()
        {
        }
    }
    internal class GetVarFunc : mXparser.FunctionExtension
    {
        int key;
        double value;

        /// <summary>
        /// Only a key is taken. The value field keeps the last value read (NaN for a key never set).
        /// </summary>
        public void setParameterValue(int parameterIndex, double parameterValue)
        {
            if (parameterIndex == 0)
                key = (int)parameterValue;
        }

        public int getParametersNumber() => 1;

        public string getParameterName(int parameterIndex) => new string[] { "key" }[parameterIndex];

        public double calculate()
        {
            // Reading under the same lock keeps the lookup from overlapping a write from
            // SetVarFunc or SetVarOnceFunc.
            lock (SetVarFunc.sync)
                value = SetVarFunc.dict.TryGetValue(key, out var stored) ? stored : double.NaN;
            return value;
        }

        public mXparser.FunctionExtension clone() => new GetVarFunc();

        public GetVarFunc()
        {
        }
    }
    /// <summary>
    /// Milliseconds since the Unix epoch; the conversion removes the local offset, so the number
    /// does not depend on the time zone.
    /// </summary>
    internal class GetTimestampMsFunc : mXparser.FunctionExtension
    {
        public void setParameterValue(int parameterIndex, double parameterValue)
        {
        }

        public int getParametersNumber() => 0;

        public string getParameterName(int parameterIndex) => new string[] {  }[parameterIndex];

        public double calculate()
        {
            return DateTimeOffset.Now.ToUnixTimeMilliseconds();
        }

        public mXparser.FunctionExtension clone() => new GetTimestampMsFunc();

        public GetTimestampMsFunc() { }
    }

    /// <summary>Arguments as bytes, most significant first, in the host's order for BitConverter.</summary>
    internal static class CompositeBytes
    {
        /// <summary>
        /// Each argument is truncated and only its low 8 bits are kept, so 300 becomes 44. On a
        /// little-endian host the array is reversed, so BitConverter reads the first argument as
        /// the most significant byte.
        /// </summary>
        public static byte[] BigEndian(params double[] values)
        {
            var bytes = values.Select(v => (byte)((long)v & 0xFF)).ToArray();
            if (BitConverter.IsLittleEndian)
                Array.Reverse(bytes);
            return bytes;
        }
    }

    /// <summary>
    /// Reports the device's local time of day as PID text, refreshed on a timer instead of from
    /// vehicle responses.
    /// </summary>
    internal class DeviceTimePID : PIDWithStringValue, IDisposable
    {

        private System.Timers.Timer? _timer;
        private volatile bool _isRunning;
        private static DeviceTimePID _Instance;
        public static DeviceTimePID Instance
        {
            // Created on first read; Start works on _Instance, so this getter must have run before
            // Start is called.
            get { return (_Instance == null) ? (_Instance = new()) : _Instance; }
        }

        /// <summary>
        /// The interval comes from HRT, and AutoReset makes the timer fire repeatedly. Resetting
        /// _isRunning lets the first tick proceed.
        /// </summary>
        public void Start()
        {
            _Instance._timer = new System.Timers.Timer();
            _Instance._timer.Interval = HRT;
            _Instance._timer.AutoReset = true;
            _Instance._timer.Elapsed += OnTimerElapsed;
            _Instance._timer.Enabled = true;
            _Instance.IsAvailable = true;
            _Instance._isRunning = false;
        }

        public void Stop()
        {
            // Relies on Start having created _timer.
            _timer.Enabled = false;
            _timer.Stop();
            IsAvailable = false;
        }

        private void OnTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on pool threads, so this flag skips a tick while
            // the previous one is still decoding.
            if (_isRunning)
                return;


            _isRunning = true;
            // The local time of day becomes 4 bytes in the days, hours, minutes, seconds layout
            // that Decode reads.
            var now = DateTime.Now;
            // Byte 0 is the days field and is set to zero, so only the time of day counts.
            var bytes = new byte[] { 0, (byte)now.Hour, (byte)now.Minute, (byte)now.Second };
            Decode(bytes, TimeSpan.Zero, null);
            _isRunning = false;
        }


        public override void Decode(byte[] data, TimeSpan timeStamp, string response_header)
        {
            try
            {
                // Days, hours, minutes and seconds are converted to total seconds; {0, 14, 5, 30}
                // gives 50730 seconds, which is shown as "14:5" because minutes are not
                // zero-padded.
                var bytes = data[0] * 24 * 60 * 60 + +data[1] * 60 * 60 + data[2] * 60 + data[3];
                var time_span = TimeSpan.FromSeconds(bytes);
                TextValue = $"{time_span.Hours}:{time_span.Minutes}";
                PeriodicTask.Run(UpdatePidChangedHandlers, CancellationToken.None);
            }
            catch (Exception ex)
            {
                // Failures, such as data shorter than 4 bytes, are reported on the main thread,
                // which shows a toast, writes a trace and stops the timer.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    ShowToast(ex.Message);
                    GlobalData.Trace(ex.Message);
                    Stop();
                });
            }
        }

        public override bool IsAvailable
        {
            set
            {
                // The comparison and the change callbacks run inside PeriodicTask.Run, so
                // OnIsAvailableChanged or OnIsUnavailableChanged fires only when the stored flag
                // actually changes.
                PeriodicTask.Run(() =>
                {
                    if (_isAvailable != value)
                        if ((_isAvailable = value))
                            OnIsAvailableChanged();
                        else
                            OnIsUnavailableChanged();
                }, CancellationToken.None);
            }
        }

        /// <summary>
        /// Disposes the timer only if Start created one.
        /// </summary>
        public void Dispose()
        {
            _timer?.Dispose();
        }
    }
}
