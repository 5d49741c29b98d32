// Stand-in for the native helper entry points of the maker's communication core (NativeMethods.*,
// Module1.*), which can't be had: memory blocks, the generic communication calls and native tracing.
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using TorvoZo.Communications.Native;

/// <summary>
/// Each entry point maps a native call onto the managed objects of NativeObjects.cs: memory blocks
/// come from Handles, and the communication calls are forwarded to SDSP helpers. Read and Write
/// copy bytes between the native buffer and a managed array. Module1 wires native tracing to
/// NativeTrace, and its bah ignores its flags.
/// </summary>
public static unsafe class NativeMethods
{
    public static void* New(uint size) { return Handles.Alloc(size); }
    public static void DeleteArray(void* p) { if (p != null) Marshal.FreeHGlobal((IntPtr)p); }
    public static void __CxxCallUnwindDelDtor(delegate*<void*, void> deletingDestructor, void* p) { deletingDestructor(p); }
    public static void __ExceptionPtrCopy(void* target, void* source) { *(long*)target = *(long*)source; }
    public static void __ExceptionPtrDestroy(void* target) { *(long*)target = 0; }

    public static SDSP.Communication* Communication_CreateInstance2(SDSP.PropertyBag* props, SDSP.Communication* inner) { return SDSP.PropertyBag_getProtocol(props, (long)inner); }
    public static SDSP.PropertyBag* Communication_GetProperties(SDSP.Communication* comm) { return SDSP.Protocol_GetProperties(comm); }
    public static void Communication_ApplyProperties(SDSP.Communication* comm, SDSP.PropertyBag* props) { SDSP.Protocol_ApplyProperties(comm, props); }
    public static void Communication_Connect(SDSP.Communication* comm) { SDSP.C(comm).Connect(); }
    public static void Communication_Disconnect(SDSP.Communication* comm) { SDSP.C(comm).Disconnect(); }
    public static bool Communication_IsConnected(SDSP.Communication* comm) { return SDSP.C(comm).IsConnected(); }
    public static void Communication_Purge(SDSP.Communication* comm) { SDSP.C(comm).Purge(); }

    public static int Communication_Read(SDSP.Communication* comm, byte* data, int maxBytesToRead, int timeout)
    {
        byte[] buffer = new byte[maxBytesToRead];
        int read = SDSP.C(comm).Read(buffer, 0, maxBytesToRead, timeout);
        Marshal.Copy(buffer, 0, (IntPtr)data, read);
        return read;
    }

    public static int Communication_Write(SDSP.Communication* comm, byte* data, int bytesToWrite, int timeout)
    {
        byte[] buffer = new byte[bytesToWrite];
        Marshal.Copy((IntPtr)data, buffer, 0, bytesToWrite);
        return SDSP.C(comm).Write(buffer, 0, bytesToWrite, timeout);
    }

    public static void Communication_Delete(SDSP.Communication* comm) { Handles.Delete(comm); }
    public static void PropertyBag_Delete(SDSP.PropertyBag* props) { Handles.Delete(props); }
}

public static unsafe class Module1
{
    /// <summary>Native listener that hands trace lines to System.Diagnostics.Trace.</summary>
    private sealed class DotNetTraceWriter : StringWriter
    {
        public override void WriteLine(string value) { Trace.WriteLine(value); }
    }

    public static void* @new(uint size) { return Handles.Alloc(size); }
    public static void aln(void* p) { Marshal.FreeHGlobal((IntPtr)p); }
    public static SDSP.DotNetTraceListener* axi(SDSP.DotNetTraceListener* block) { return (SDSP.DotNetTraceListener*)Handles.Attach(block, new DotNetTraceWriter()); }
    public static void bfw(SDSP.TraceListener* listener) { NativeTrace.Listener = listener == null ? null : Handles.Get<TextWriter>(listener); }
    public static void bfv(bool enable) { NativeTrace.Enabled = enable; }
    public static SDSP.Communication* bah(SDSP.PropertyBag* props, int flags) { return SDSP.new_UsbCommunication(props); }
    public static SDSP.PropertyBag* baj(SDSP.Communication* comm) { return SDSP.Protocol_GetProperties(comm); }
    public static void bai(SDSP.Communication* comm, SDSP.PropertyBag* props) { SDSP.Protocol_ApplyProperties(comm, props); }
}
