/*
 * Declares an 8-byte native exception_ptr layout with no managed fields, whose copy and destroy
 * operations pass raw pointers to native helpers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct exception_ptr
    {
        [SpecialName]
        public static unsafe void Copy(exception_ptr* target, exception_ptr* source)
        {
            NativeMethods.__ExceptionPtrCopy((void*)target, (void*)source);
        }

        [SpecialName]
        public static unsafe void Destroy(exception_ptr* target)
        {
            NativeMethods.__ExceptionPtrDestroy((void*)target);
        }
    }
}
