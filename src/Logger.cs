/*
 * Sends log lines to every registered TextWriter. One of these writers is an in-memory writer
 * added at type initialization, and DefaultLog returns its accumulated text. Messages get a time
 * prefix unless they are logged raw. Exceptions are expanded recursively through their inner
 * exceptions.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace TubeBox
{
    public static class Logger
    {
        private static List<TextWriter> _observers = new List<TextWriter>();
        private static StringWriter _defaultLog = new StringWriter();

        public static string DefaultLog
        {
            get
            {
                lock (_observers)
                {
                    _defaultLog.Flush();
                    return _defaultLog.ToString();
                }
            }
        }

        static Logger()
        {
            AddObserver(_defaultLog);
        }

        public static void CloseObservers()
        {
            // Each Close is guarded on its own, so one failing writer does not stop the others
            // from being closed. The writers stay in the list.
            foreach (TextWriter observer in _observers)
            {
                try
                {
                    observer.Close();
                }
                catch (Exception ex)
                {
                    String str = ex.ToString();
                }
            }
        }

        public static bool AddObserver(TextWriter observer)
        {
            // Contains compares with the writer's Equals, so adding the same instance twice
            // returns false and keeps one entry.
            if (!_observers.Contains(observer))
            {
                _observers.Add(observer); return true;
            }

            return false;
        }

        public static bool RemoveObserver(TextWriter observer)
        {
            return _observers.Remove(observer);
        }

        /// <summary>
        /// Writes and flushes each observer in turn; an exception from one stops delivery to the
        /// rest and reaches the caller. One lock, shared with DefaultLog, keeps each line whole.
        /// </summary>
        private static void NotifyAll(string message)
        {
            lock (_observers)
            {
                foreach (TextWriter observer in _observers)
                {
                    observer.WriteLine(message);
                    observer.Flush();
                }
            }
        }

        public static void LogMessage(string message)
        {
            message = String.Format("[{0}] {1}", DateTime.Now.ToLongTimeString(), message);

            NotifyAll(message);
        }

        public static void LogRawMessage(string message)
        {
            NotifyAll(message);
        }

        public static void LogException(Exception ex)
        {
            // Builds one block with MESSAGE and STACKTRACE sections on separate lines. LogMessage
            // then puts the time prefix on the first line only.
            string exceptionData = String.Format("-//- EXCEPTION -//-{0}:: MESSAGE{0}{1}{0}:: STACKTRACE{0}{2}", Environment.NewLine, ex.Message, ex.StackTrace);
            LogMessage(exceptionData);

            if (ex.InnerException != null)
            {
                LogMessage("-> Inner Exception:");
                // Recurses once per nesting level. A chain of three exceptions therefore writes
                // three blocks, separated by the inner-exception marker.
                LogException(ex.InnerException);
            }
        }
    }
}
