using System.Net.Http.Headers;
using mXparser = org.mariuszgromada.math.mxparser;

namespace CarScannerMaui.OBD2.PIDS
{
    /// <summary>
    /// mXparser hands each argument over by position before evaluating. Index 0 fills x, and every
    /// other index overwrites y, so only the last extra argument is kept.
    /// </summary>
    internal class GetBitFunc : mXparser.FunctionExtension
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

        public GetBitFunc()
        {
        }
    }


    /// <summary>
    /// Index 0 goes to x and any other index to y, the same as GetBitFunc.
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

        public BITFunc()
        {
        }
    }

    /// <summary>
    /// Takes one argument. Any index other than 0 is ignored.
    /// </summary>
    internal class SignedFunc : mXparser.FunctionExtension
    {
        double x;
        public void setParameterValue(int parameterIndex, double parameterValue)
        {
            if (parameterIndex == 0)
                this.x = parameterValue;
        }

        public SignedFunc()
        {
        }
    }

    /// <summary>
    /// Index 0 fills A and every other index fills B.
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

        public ShortSignedFunc()
        {
        }
    }
    /// <summary>
    /// Index 0 is the value b and every other index is bitNumber. BitShrFunc and BitShlFunc below
    /// follow the same split.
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

        public BitAndFunc()
        {
        }
    }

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

        public BitShrFunc()
        {
        }
    }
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

        public BitShlFunc()
        {
        }
    }

    /// <summary>
    /// Index 0 fills a and every other index fills b. MinFunc follows the same pattern.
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

        public MaxFunc() { }
    }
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

        public AbsFunc() { }
    }

    /// <summary>
    /// Indexes 0 to 2 map to A to C. Index 3 and anything higher land in D.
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

        public Float32Func() { }
    }
    /// <summary>
    /// Indexes 0 to 6 map to A to G. Index 7 and anything higher land in H.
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

        public Float64Func() { }
    }
	
    /// <summary>
    /// Unlike the other two-argument classes, indexes above 1 are dropped, not written to B.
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

        public Int16Func() { }
    }
    /// <summary>
    /// Indexes 0 and 1 map to A and B. Index 2 and above land in C.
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

        public Int24Func() { }
    }
    /// <summary>
    /// Indexes 0 to 2 map to A to C. Index 3 and above land in D.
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

        public Int32Func() { }
    }
    /// <summary>
    /// Indexes 0 and 1 map to A and B. Index 2 and above land in C.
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

        public IFCapitalFunc() { }
    }
    /// <summary>
    /// Takes one argument. Any index other than 0 is ignored.
    /// </summary>
    internal class GetPidFunc : mXparser.FunctionExtension
    {
        double a;
        public void setParameterValue(int parameterIndex, double parameterValue)
        {
            if (parameterIndex == 0)
                this.a = parameterValue;
        }

        public GetPidFunc() { }
    }

    internal class SetVarFunc : mXparser.FunctionExtension
    {
        /// <summary>
        /// dict is static, so every instance and every expression shares it. Dictionary is not
        /// thread-safe, so any code touching it from more than one thread has to lock on sync.
        /// </summary>
        internal static readonly Dictionary<int, double> dict = [];
        internal static readonly object sync = new();
        int key;
        double value;

        public void setParameterValue(int parameterIndex, double parameterValue)
        {
            // The cast truncates toward zero, so keys 2.9 and 2 share a slot, and so do -1.5 and
            // -1.
            if (parameterIndex == 0)
                key = (int)parameterValue;
            else
                value = parameterValue;
        }

        public SetVarFunc()
        {
        }
    }
    internal class SetVarOnceFunc : mXparser.FunctionExtension
    {
        int key;
        double value;

        /// <summary>
        /// The key is truncated the same way as in SetVarFunc.
        /// </summary>
        public void setParameterValue(int parameterIndex, double parameterValue)
        {
            if (parameterIndex == 0)
                key = (int)parameterValue;
            else
                value = parameterValue;
        }

        public SetVarOnceFunc()
        {
        }
    }
    internal class GetVarFunc : mXparser.FunctionExtension
    {
        int key;
        double value;

        /// <summary>
        /// Only a key is taken. Nothing here assigns the value field.
        /// </summary>
        public void setParameterValue(int parameterIndex, double parameterValue)
        {
            if (parameterIndex == 0)
                key = (int)parameterValue;
        }

        public GetVarFunc()
        {
        }
    }
    internal class GetTimestampMsFunc : mXparser.FunctionExtension
    {
        /// <summary>
        /// Takes no arguments, so every parameter is ignored.
        /// </summary>
        public void setParameterValue(int parameterIndex, double parameterValue)
        {
        }

        public GetTimestampMsFunc() { }
    }

    /// <summary>
    /// A string PID whose text is the current clock time, rebuilt on every timer tick.
    /// </summary>
    internal class DeviceTimePID : PIDWithStringValue, IDisposable
    {

        private System.Timers.Timer? _timer;
        private volatile bool _isRunning;
        /// <summary>
        /// Created on the first read of Instance.
        /// </summary>
        private static DeviceTimePID _Instance;
        public static DeviceTimePID Instance
        {
            get { return (_Instance == null) ? (_Instance = new()) : _Instance; }
        }

        /// <summary>
        /// Interval comes from HRT in milliseconds. AutoReset keeps ticks coming until Stop is
        /// called.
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
            _timer.Enabled = false;
            _timer.Stop();
            IsAvailable = false;
        }

        private void OnTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Timers.Timer raises Elapsed on pool threads, so a slow tick can overlap the next
            // one. The flag makes the later tick return early.
            if (_isRunning)
                return;


            _isRunning = true;
            // Unix seconds become 8 bytes. They are reversed on little-endian hosts so the most
            // significant byte comes first.
            long s = DateTimeOffset.Now.ToUnixTimeSeconds();
            var bytes = BitConverter.GetBytes(s);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(bytes);
            Decode(bytes, TimeSpan.Zero, null);
            _isRunning = false;
        }


        public override void Decode(byte[] data, TimeSpan timeStamp, string response_header)
        {
            try
            {
                // Reads data[0..3] as days, hours, minutes, seconds. For example, {0,13,5,30}
                // gives 13*3600+5*60+30 = 47130 s.
                var bytes = data[0] * 24 * 60 * 60 + +data[1] * 60 * 60 + data[2] * 60 + data[3];
                var time_span = TimeSpan.FromSeconds(bytes);
                // Hours and minutes are not zero-padded, so 47130 s shows as "13:5".
                TextValue = $"{time_span.Hours}:{time_span.Minutes}";
                PeriodicTask.Run(UpdatePidChangedHandlers, CancellationToken.None);
            }
            catch (Exception ex)
            {
                // Any failure, such as data shorter than 4 bytes, is shown on the main thread,
                // where a toast can be raised. It also stops the timer, so the same failure does
                // not repeat on every tick.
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
                // Only a real change of value raises the available or unavailable event, so
                // repeated sets of the same value stay silent.
                PeriodicTask.Run(() =>
                {
                    if (_isAvailable != value)
                        if ((_isAvailable = value))
                            OnIsAvaliableChanged();
                        else
                            OnIsUnavaliableChanged();
                }, CancellationToken.None);
            }
        }

        public void Dispose()
        {
            // Null-conditional because Start may never have created a timer.
            _timer?.Dispose();
        }
    }
}
