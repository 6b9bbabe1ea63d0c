/*
 * Declares a generic three-argument void delegate; ProtocolBufferException's error callback event
 * uses it.
 */
namespace Google.ProtocolBuffers
{
    public delegate void ProtocolMethod<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3);
}
