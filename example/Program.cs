/*
 * Registers Print as the report handler, raises two reports that it writes to the console, then
 * removes it before a third report so that one no longer reaches Print.
 */
namespace Google.ProtocolBuffers.Example
{
    /// <summary>
    /// Prints each report as one line while a handler is registered.
    /// </summary>
    public static class Program
    {
        private static void Print(ProtocolBufferException.ErrorCode errcode, string msg, string moduleName)
        {
            // Enum values print as their names, so the first report becomes: kNullReference
            // message is null (Program.cs:16).
            System.Console.WriteLine(errcode + " " + msg + " (" + moduleName + ")");
        }

        public static void Main()
        {
            ProtocolBufferException.CallbackException += Print;
            ProtocolBufferException.RaiseException(ProtocolBufferException.ErrorCode.kNullReference, "message is null", "Program.cs:16");
            ProtocolBufferException.RaiseException(ProtocolBufferException.ErrorCode.kInvalidOperation, "read past the end", "Program.cs:17");
            ProtocolBufferException.CallbackException -= Print;
            ProtocolBufferException.RaiseException(ProtocolBufferException.ErrorCode.kErrorDebuger, "not printed", "Program.cs:19");
        }
    }
}
