namespace Google.ProtocolBuffers
{
    /// <summary>
    /// ProtocolBufferException is a error class,it connects 
    /// erro processing class
    /// </summary>
    public static class ProtocolBufferException
    {
        /// <summary>
        /// Combined delegate of all registered handlers; it is null while no handler is registered.
        /// </summary>
        private static ProtocolMethod<ErrorCode, string, string> mErrorCallBackEvent;
        /// <summary>
        /// 发生错误的委托,继承类要实现线程同步，线程冲突时，请注册该委托
        /// 线程同步.
        /// <paramref name="ErrorCode">故障类型</paramref>,
        /// <paramref name="msg">消息</paramref>,
        /// <paramref name="ModuleName">调用的文件名和代码行数</paramref>
        /// </summary>
        public static event ProtocolMethod<ErrorCode, string, string> CallbackException
        {
            // Synchronized on a static accessor locks on the Type object, so concurrent add and
            // remove calls do not lose each other's handlers.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Registering the same handler twice makes it run twice per report.
                mErrorCallBackEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Removing a handler that was never added leaves the list unchanged; a duplicate
                // is removed one instance per call.
                mErrorCallBackEvent -= value;
            }
        }
        /// <summary>
        /// 错误代码枚举类型
        /// </summary>
        public enum ErrorCode
        {
            /// <summary>
            ///   成功
            /// </summary>
            kSuccess = 0,
            /// <summary>
            ///   Debug版的报错信息
            /// </summary>
            kErrorDebuger = -1,
            /// <summary>
            ///  空引用
            /// </summary>
            kNullReference = -2,
            /// <summary>
            /// 非法操作
            /// </summary>
            kInvalidOperation = -3,
        }
        /// <summary>
        /// 抛出异常错误
        /// </summary>
        /// <param name="errcode">错误类型代码</param>
        /// <param name="msg">错误信息</param>
        /// <param name="moduleName">调用的堆栈信息文件和代码行数</param>
        public static void RaiseException(ErrorCode errcode, string msg, string moduleName)
        {
            #region 错误检测 : 若有错误发生则处理
            // With no handler registered, the report is dropped silently.
            ProtocolMethod<ErrorCode, string, string> handlers = mErrorCallBackEvent;
            if (handlers != null)
            {
                #region 执行发生错误的事件
                // Handlers run in registration order on the caller's thread; an exception from one
                // skips the rest and reaches the caller.
                handlers(errcode, msg, moduleName);
                #endregion
            }
            #endregion
        }
    }
}
