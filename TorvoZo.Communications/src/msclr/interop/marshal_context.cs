/*
 * Collects objects created for native calls so they can be disposed together, and defines cleanup
 * nodes for native character buffers and unmanaged string copies. _CleanUpEncString copies a
 * managed string into unmanaged memory and writes the pointer to the caller; disposing it frees
 * that memory. Disposing marshal_context walks its list and disposes each entry that implements
 * IDisposable.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal class context_node_base
    {
        public context_node_base()
        {
        }

        public static bool _Needs_Context = true;
    }

    internal class marshal_context : IDisposable
    {
        /// <summary>
        /// CleanUp disposes entries in list order and ignores entries that do not implement
        /// IDisposable.
        /// </summary>
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        public marshal_context()
        {
        }

        private void CleanUp()
        {
            foreach (object obj in _clean_up_list)
            {
                IDisposable dis_object = obj as IDisposable;
                if (dis_object != null)
                {
                    dis_object.Dispose();
                }
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing false nothing in the list is released.
            if (disposing)
            {
                CleanUp();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public class Marshaler
        {
            public Marshaler()
            {
            }
        }
    }

    internal class _CleanUpBufferNode : context_node_base, IDisposable
    {
        private unsafe sbyte* _ptr;

        /// <summary>
        /// Releases _ptr with the native array delete.
        /// </summary>
        private unsafe void DisposeBuffer()
        {
            NativeMethods.DeleteArray((void*)_ptr);
        }

        private unsafe void FreeBuffer()
        {
            NativeMethods.DeleteArray((void*)_ptr);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches release _ptr with the native array delete, so the buffer is freed
            // whether or not disposal is explicit.
            if (disposing)
            {
                NativeMethods.DeleteArray((void*)_ptr);
            }
            else
            {
                FreeBuffer();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal class _CleanUpEncString : context_node_base, IDisposable
    {
        private IntPtr _ip;

        public unsafe _CleanUpEncString(char** _to_object, string _from_object)
        {
            // StringToHGlobalUni allocates a null-terminated UTF-16 copy in unmanaged memory; a
            // null string yields IntPtr.Zero, which FreeString then skips. The pointer is then
            // written through _to_object for the caller.
            _ip = Marshal.StringToHGlobalUni(_from_object);

            *_to_object = (char*)_ip.ToPointer();
        }

        private void DisposeString()
        {
            FreeString();
        }

        private void FreeString()
        {
            if (_ip != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_ip);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches free the same unmanaged memory, since it must be released either way.
            if (disposing)
            {
                FreeString();
            }
            else
            {
                FreeString();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
