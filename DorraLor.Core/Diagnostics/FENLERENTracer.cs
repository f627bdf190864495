using System;
using System.Diagnostics;

namespace DorraLor.Core.Diagnostics
{
    /// <summary>
    /// The program's trace source. Load creates it with its name and level, Clear and Add manage
    /// its listeners, and the TraceEvent overloads write through it. Before Load nothing is written.
    /// </summary>
    public static class FENLERENTracer
    {
        private static TraceSource _source;

        public static void Load(string source, SourceLevels level)
        {
            TraceSource old = _source;
            _source = new TraceSource(source, level);
            if (old != null)
                old.Close();
        }

        public static void Clear()
        {
            if (_source != null)
                _source.Listeners.Clear();
        }

        public static void Add(TraceListener listener)
        {
            if (_source != null)
                _source.Listeners.Add(listener);
        }

        /// <summary>
        /// Marks entry into the calling method: writes "Enter Type.Method".
        /// </summary>
        public static void TraceEvent(TraceEventType eventType)
        {
            TraceSource source = _source;
            if (source == null || !source.Switch.ShouldTrace(eventType))
                return;
            var method = new StackFrame(1, false).GetMethod();
            string name = method == null ? "?" : (method.DeclaringType == null ? "" : method.DeclaringType.FullName + ".") + method.Name;
            source.TraceEvent(eventType, 0, "Enter " + name);
        }

        /// <summary>
        /// Writes the exception with its type, message, stack and inner exceptions.
        /// </summary>
        public static void TraceEvent(TraceEventType eventType, Exception ex)
        {
            TraceSource source = _source;
            if (source != null)
                source.TraceEvent(eventType, 0, ex == null ? "(null exception)" : ex.ToString());
        }

        /// <summary>
        /// Writes String.Format(format, args); with no args the format is written as it is.
        /// </summary>
        public static void TraceEvent(TraceEventType eventType, string format, params object[] args)
        {
            TraceSource source = _source;
            if (source == null)
                return;
            if (args == null || args.Length == 0)
                source.TraceEvent(eventType, 0, format);
            else
                source.TraceEvent(eventType, 0, format, args);
        }
    }
}
