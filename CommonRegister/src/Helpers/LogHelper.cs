/*
 * Forwards text, objects and exceptions to one injected logger and discards any exception raised
 * along the way. The error and exception writers remember the last message and its time, so
 * repeats within one minute are dropped. A test flag turns on timestamp lines and lets repeated
 * exceptions through. Until InitLogger runs, writes are silently lost.
 */
using System;
using System.Runtime.CompilerServices;
using TS.Base;

namespace CommonRegister.Helpers
{
    internal class LogHelper
    {
        /// <summary>
        /// Null until InitLogger is called; the null-conditional calls make writes no-ops until
        /// then.
        /// </summary>
        private static ILogBase _logger = null;

        private static bool _isLogTest;

        private static string _lastError = string.Empty;

        private static DateTime _lastErrorTime = DateTime.Now;

        private static string _lastException = string.Empty;

        private static DateTime lastExceptionTime = DateTime.Now;

        public static bool IsLogTest
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _isLogTest;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _isLogTest = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitLogger(ILogBase logger)
        {
            _logger = logger;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteLog(string format, params object[] paras)
        {
            try
            {
                // A malformed format or too few arguments makes string.Format throw, and the catch
                // discards that, so nothing is logged.
                _logger?.Log(string.Format(format, paras));
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteLog(string logMsg)
        {
            try
            {
                _logger?.Log(logMsg);
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteErrorLog(string format, params object[] paras)
        {
            // Repeats are matched on the raw format, not the formatted text, so the same format
            // with new arguments 30 seconds later is still dropped.
            if (DateTime.Now < _lastErrorTime.AddMinutes(1.0) && _lastError == format)
            {
                return;
            }

            // The time is refreshed only when a message is written, so a format repeated every 30
            // seconds is logged once per minute.
            _lastError = format;
            _lastErrorTime = DateTime.Now;
            WriteLog("当前错误信息：" + format, paras);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteTime(string descprition)
        {
            if (!IsLogTest)
            {
                return;
            }

            WriteLog(descprition + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteExceptionLog(string format, Exception exception)
        {
            try
            {
                var message = exception.Message;
                // A repeat is skipped only if the message matches, it is under a minute old, and
                // test mode is off.
                if (_lastException == message)
                {
                    if (DateTime.Now < lastExceptionTime.AddMinutes(1.0))
                    {
                        if (!IsLogTest)
                        {
                            return;
                        }
                    }
                }

                _lastException = message;
                lastExceptionTime = DateTime.Now;
                _logger?.Error("当前错误信息：" + format, exception);
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteLog(object obj)
        {
            try
            {
                _logger?.Log(obj);
            }
            catch
            {
            }
        }
    }
}
