/*
 * Tests how reports raised through ProtocolBufferException reach the handlers in its static
 * CallbackException list. Each test adds instance methods of this class, raises reports, removes
 * what it added and checks the entries those handlers appended to mCalls. Report records code,
 * message and module, while Other and Fail record a fixed word, and Fail then throws.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Google.ProtocolBuffers.Tests
{
    /// <summary>
    /// The handler list is static, so every test stays in this one class and removes what it added.
    /// </summary>
    public class ProtocolBufferExceptionTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test starts with an empty list.
        /// </summary>
        private readonly List<string> mCalls = new List<string>();

        private void Report(ProtocolBufferException.ErrorCode errcode, string msg, string moduleName)
        {
            mCalls.Add(errcode + " " + msg + " " + moduleName);
        }

        private void Other(ProtocolBufferException.ErrorCode errcode, string msg, string moduleName)
        {
            mCalls.Add("other");
        }

        private void Fail(ProtocolBufferException.ErrorCode errcode, string msg, string moduleName)
        {
            mCalls.Add("fail");
            throw new InvalidOperationException(msg);
        }

        [Fact]
        public void HandlerReceivesEachReportUntilRemoved()
        {
            ProtocolBufferException.CallbackException += Report;
            ProtocolBufferException.RaiseException(ProtocolBufferException.ErrorCode.kNullReference, "no message", "a.cs:1");
            ProtocolBufferException.CallbackException -= Report;
            ProtocolBufferException.RaiseException(ProtocolBufferException.ErrorCode.kInvalidOperation, "later", "a.cs:2");
            // Report was removed before the second raise, so only the first report is expected, as
            // code, message and module joined by spaces.
            Assert.Equal(new[] { "kNullReference no message a.cs:1" }, mCalls);
        }

        [Fact]
        public void ReportWithNoHandlerIsDropped()
        {
            // There is no assertion: the test passes as long as raising with no handlers returns
            // without throwing.
            ProtocolBufferException.RaiseException(ProtocolBufferException.ErrorCode.kErrorDebuger, "nobody", "a.cs:3");
        }

        [Fact]
        public void HandlersRunInOrderAndAThrowStopsTheRest()
        {
            ProtocolBufferException.CallbackException += Report;
            ProtocolBufferException.CallbackException += Fail;
            ProtocolBufferException.CallbackException += Other;
            // Assert.Throws catches the exception, so the removals below still run.
            Assert.Throws<InvalidOperationException>(() =>
                ProtocolBufferException.RaiseException(ProtocolBufferException.ErrorCode.kSuccess, "done", "a.cs:4"));
            ProtocolBufferException.CallbackException -= Report;
            ProtocolBufferException.CallbackException -= Fail;
            ProtocolBufferException.CallbackException -= Other;
            // Report runs first and Fail second, and Other, added last, is expected not to run
            // once Fail throws.
            Assert.Equal(new[] { "kSuccess done a.cs:4", "fail" }, mCalls);
        }

        [Fact]
        public void DuplicateRunsTwiceAndIsRemovedOneAtATime()
        {
            ProtocolBufferException.CallbackException += Other;
            ProtocolBufferException.CallbackException += Other;
            ProtocolBufferException.RaiseException(ProtocolBufferException.ErrorCode.kSuccess, "twice", "a.cs:5");
            ProtocolBufferException.CallbackException -= Other;
            ProtocolBufferException.RaiseException(ProtocolBufferException.ErrorCode.kSuccess, "once", "a.cs:6");
            // Report was never added in this test, so this removal is expected to leave the one
            // remaining Other in place.
            ProtocolBufferException.CallbackException -= Report;
            ProtocolBufferException.RaiseException(ProtocolBufferException.ErrorCode.kSuccess, "still once", "a.cs:7");
            ProtocolBufferException.CallbackException -= Other;
            // Four calls: two from "twice", then one each from "once" and "still once".
            Assert.Equal(4, mCalls.Count);
        }
    }
}
