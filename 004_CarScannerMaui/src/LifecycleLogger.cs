using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text;
using CarScannerMaui.Settings;

namespace CarScannerMaui
{
    /// <summary>
    /// All calls share one StringBuilder, so formatting and writing both stay inside the lock.
    /// Concurrent entries are written one at a time and never interleave.
    /// </summary>
    public static class LifecycleLogger
    {
        private static readonly object _sbLock = new();
        private static readonly StringBuilder sb = new StringBuilder();


        /// <summary>
        /// The caller details are filled in at the call site unless they are passed explicitly.
        /// writeToLog sends the output to Console instead of Debug.
        /// </summary>
        public static void Log(string action, [CallerMemberName] string member = "", [CallerFilePath] string file = "", [CallerLineNumber] int line = 0, bool writeToLog = false)
        {
            DateTime now = DateTime.Now;
            
            lock (_sbLock)
            {
                // Both settings are read on every call, so a change applies from the next entry.
                if (AppSettings.CurrentSettings.EnableFriendlyLog)
                {
                    sb.Clear();
                    sb.AppendLine();
                    sb.AppendLine(new string('-', 47));
                    sb.AppendLine();
                    sb.AppendLine($"Lifecycle report: Action: {action}");
                    sb.AppendLine($"Timestamp: {now:yyyy-MM-dd HH:mm:ss.fff}");
                    sb.AppendLine($"Caller: {member}");
                    sb.AppendLine($"File: {file}:{line}");
                    // Skipping one frame leaves Log itself out, so the trace starts at its caller.
                    StackTrace st = new StackTrace(1, true);
                    int frames = st.GetFrames().Length;
                    sb.Append($"Callstack: depth {frames} -> ");
                    // The frames are reversed so the outermost call comes first and the chain
                    // reads down to the caller.
                    foreach(StackFrame sf in st.GetFrames().Reverse().ToList())
                    {
                        
                        var mbase = sf.GetMethod();
                        var method = mbase.Name+"()";
                        if (mbase.DeclaringType is Type type)
                        {
                            method = $"{type.Name} " +  "." + method;
                        } 
                        // An arrow follows every frame. The last frame gets one too, except when
                        // the action is "End".
                        sb.Append(method + (sf != st.GetFrames().Last() || action != "End" ? " -> " : ""));
                    
                    }
                    sb.AppendLine();
                    if (writeToLog)
                        Console.WriteLine(sb.ToString());
                    else
                        Debug.WriteLine(sb.ToString());
                }
                else
                {
                    sb.Clear();
                    var caller = $"{Path.GetFileName(file)}:{line} {member}()";
                    sb.AppendLine($"[{now:HH:mm:ss.fff}] [{action}] {caller}");

                    if (AppSettings.CurrentSettings.LogLifecycleDetailedLog)
                    {
                        StackTrace st = new StackTrace(1, true);
                        int frames = st.GetFrames().Length;
                        sb.AppendLine($"Callstack[{frames}] follows");
                        foreach (StackFrame sf in st.GetFrames().Reverse().ToList())
                        {
                            var mbase = sf.GetMethod();
                            var method = mbase.Name + "()";
                            if (mbase.DeclaringType is Type type)
                            {
                                method = $"{type.Name} " + "." + method;
                            }

                            sb.AppendLine(method);
                        }
                    }

                    if (writeToLog)
                        Console.WriteLine(sb.ToString());
                    else
                        Debug.WriteLine(sb.ToString());
                }
            }
        }

        public static void LogFire([CallerMemberName] string member = "", [CallerFilePath] string file = "", [CallerLineNumber] int line = 0, bool writeToLog = false)
        {
            // This is not awaited, so entries can appear out of order. The stack trace shows
            // thread-pool frames, while member, file and line still name the caller of LogFire.
            Task.Run((async () =>  Log("Fire",member,file,line,writeToLog)));
        }

        public static void DebugMonitorThreads()
        {
            // Takes one snapshot on the thread pool. Errors are written to Debug instead of
            // reaching the caller.
            Task.Run(async () =>
            {
                try
                {
                    LogMaxThreads(); 
                }
                catch (Exception ex)
                {
                    Debug.WriteLine($"MultiThreadTester error: {ex}");
                }
                finally
                {
                    await Task.Delay(3000).ConfigureAwait(false);
                }
            });
        }

        public static void LogMaxThreads()
        {
            ThreadPool.GetMinThreads(out int minWorker, out int minIOC);
            ThreadPool.GetMaxThreads(out int maxWorker, out int maxIOC);
            ThreadPool.GetAvailableThreads(out int availWorker, out int availIOC);
            
            // Busy equals max minus available. For example, max 32767 and available 32760 gives 7
            // busy.
            int busyWorkers = maxWorker - availWorker;
            int busyIO = maxIOC - availIOC;
            
            Debug.WriteLine($"Threadcount - {busyWorkers} Workers / {minWorker} Workers / {maxWorker} max Workers");
            Debug.WriteLine($"Threadcount - {busyIO} IO / {minIOC} IO / {maxIOC} max IO");

        }
    }
}
