/*
 * Installs a recording logger into the static LogHelper, writes repeated errors and exceptions,
 * and counts which lines get through to pin down the duplicate filter. Dispose puts null back as
 * the logger. The class shares the account collection, so other tests touching the same static
 * helper do not run alongside it.
 */
using System;
using System.Collections.Generic;
using CommonRegister.Helpers;
using TS.Base;
using Xunit;

namespace Tests.CommonRegister
{
    /// <summary>
    /// A repeat within a minute is logged once: errors by format, exceptions by message.
    /// </summary>
    [Collection(AccountCollection.Name)]
    public class LogHelperTests : IDisposable
    {
        /// <summary>
        /// Records every line in memory. Count finds lines containing a fragment and skips the
        /// nulls that Log stores for a null message.
        /// </summary>
        private class TestLog : ILogBase
        {
            public readonly List<string> Lines = new List<string>();
            public void Log(object message) { lock (Lines) Lines.Add(message?.ToString()); }
            public void Info(string message) => Log(message);
            public void Info(string message, params object[] args) => Log(string.Format(message, args));
            public void Error(string message, Exception ex) => Log(message + "|" + ex.Message);
            public int Count(string part) { lock (Lines) return Lines.FindAll(l => l != null && l.Contains(part)).Count; }
        }

        private readonly TestLog log = new TestLog();
        /// <summary>
        /// A fresh tag per test instance makes every message unique, so entries the filter
        /// remembers from other tests within the minute cannot suppress these.
        /// </summary>
        private readonly string tag = Guid.NewGuid().ToString("N");

        public LogHelperTests()
        {
            LogHelper.InitLogger(log);
        }

        public void Dispose()
        {
            LogHelper.InitLogger(null);
        }

        [Fact]
        public void ErrorRepeats_AreDroppedByFormat_EvenWithOtherValues()
        {
            LogHelper.WriteErrorLog(tag + " first {0}", 1);
            LogHelper.WriteErrorLog(tag + " first {0}", 2);
            LogHelper.WriteErrorLog(tag + " second {0}", 3);
            // This one is logged because the "second" format came in between: only a repeat of the
            // format just logged is dropped.
            LogHelper.WriteErrorLog(tag + " first {0}", 4);

            Assert.Equal(1, log.Count(tag + " first 1"));
            Assert.Equal(0, log.Count(tag + " first 2"));
            Assert.Equal(1, log.Count(tag + " second 3"));
            Assert.Equal(1, log.Count(tag + " first 4"));
        }

        [Fact]
        public void ExceptionRepeats_AreDroppedByMessage_UnlessLogTest()
        {
            LogHelper.WriteExceptionLog("a", new Exception(tag));
            // A different exception type with the same message is still a repeat, since the key is
            // the message alone.
            LogHelper.WriteExceptionLog("b", new InvalidOperationException(tag));
            Assert.Equal(1, log.Count(tag));

            // IsLogTest is static, so it is reset in finally to keep the filter on for later
            // tests.
            LogHelper.IsLogTest = true;
            try
            {
                LogHelper.WriteExceptionLog("c", new Exception(tag));
                Assert.Equal(2, log.Count(tag));
            }
            finally
            {
                LogHelper.IsLogTest = false;
            }
        }
    }
}
