/*
 * Holds a permission as an application number, a company number, an expiry time and two raw byte
 * buffers, and exposes it to COM through three interfaces. Callers fill the buffers with PutData
 * or PutDataComponent, which copy a native block into a freshly sized array, and read them back
 * with GetData or GetDataComponent, which copy into a caller buffer and report the length. The
 * explicit interface members forward to the same public members and fields, so a value set through
 * one interface is seen through the others. Component 0 is the fix_data buffer, component 1 is
 * var_data.
 */
using System;
using System.Runtime.InteropServices;

namespace CoUnit {
    /// <summary>
    /// A simple class to handle permission "generically".
    ///
    /// I.e. no application or company specific code is required to handle the permission.
    ///
    /// Note that this class manages mostly binary data and no companion-object-specific
    /// parameters are accessible here.
    /// Thus some functions/methods throw a NotSupportedException.
    /// 
    /// To create a new permission just do something like:
    ///     // The CoUnit does assign valid numbers first
    ///     CoUnitGenericPermission perm = new CoUnitGenericPermission();
    ///     perm.ExpirationDate = ...;
    ///     job.PutPermission(0x01, perm);
    /// </summary>
    [ComVisible(true), Guid("18B2B141-0AE2-4AD1-B33C-68C94E508DEA"), ClassInterface(ClassInterfaceType.AutoDual)]
    public class CoUnitGenericPermission: CoUnit.ISDGenericPermission2, ISDGenericPermission, IUnknownPermission {
        /// <summary>
        /// Plain auto-properties with no range check; the explicit ISDGenericPermission setters
        /// write through to them.
        /// </summary>
        public uint ApplNr { get; set; }
        public uint CompanyNr { get; set; }

        public DateTime ExpirationDate {
            get { return expiry; }
            set { expiry = value; }
        }

        /// <summary>
        /// Starts as the local time when the object is built, until a setter changes it.
        /// </summary>
        DateTime expiry = DateTime.Now;
        /// <summary>
        /// Both buffers start empty, so reading before any Put copies nothing and sets pnSize to 0.
        /// </summary>
        byte[] fix_data = new byte[0];
        byte[] var_data = new byte[0];

        /// <summary>
        /// pnSize is in/out: on entry the capacity of the caller's buffer starting at pLayerData,
        /// on exit the number of bytes copied. For example 12 stored bytes with pnSize 16 copy 12
        /// bytes and set pnSize to 12; pnSize 8 throws before anything is written.
        /// </summary>
        private void GetDataHelper(byte[] data, ref uint pnSize, out byte pLayerData) {
            if ((uint)data.Length > pnSize)
                throw new OutOfMemoryException("Buffer size too small.");
            
            pnSize = (uint)data.Length;
            // pLayerData is the first byte of the caller's block; pinning it lets the loop write
            // the following bytes by pointer, so the caller must supply at least pnSize bytes
            // there.
            unsafe {
                fixed (byte* pData = &pLayerData) {
                    for (int i = 0; i < data.Length; i++) pData[i] = data[i];
                }
            }
        }
        /// <summary>
        /// Reads only the fix_data component, the same as GetDataComponent with type 0.
        /// </summary>
        public void GetData(ref uint pnSize, out byte pLayerData) {
            GetDataHelper(fix_data, ref pnSize, out pLayerData);
        }
        public void GetDataComponent(uint nType, ref uint pnSize, out byte pLayerData) {
            // Any type other than 0 or 1 throws ArgumentException without touching pnSize or the
            // caller's buffer.
            switch (nType) {
                case 0:
                    GetDataHelper(fix_data, ref pnSize, out pLayerData);
                    break;
                case 1:
                    GetDataHelper(var_data, ref pnSize, out pLayerData);
                    break;
                default:
                    throw new ArgumentException("Invalid type parameter.");
            }
        }

        /// <summary>
        /// Fills the whole of data from memory starting at pLayer; the length comes from the array,
        /// so callers size it before calling.
        /// </summary>
        private void PutDataHelper(byte[] data, ref byte pLayer) {
            unsafe {
                fixed (byte* pLayerData = &pLayer) {
                    Marshal.Copy(new IntPtr(pLayerData), data, 0, data.Length);
                }
            }
        }
        public void PutData(uint nSize, ref byte pLayer) {
            // Replaces the array rather than reusing it, so the stored length always equals the
            // last nSize; nSize 0 leaves an empty buffer and copies nothing.
            fix_data = new byte[nSize];
            PutDataHelper(fix_data, ref pLayer);
        }
        /// <summary>
        /// Type 0 overwrites the same fix_data buffer that PutData uses; type 1 sets var_data.
        /// Other types throw before either buffer changes.
        /// </summary>
        public void PutDataComponent(uint nType, uint nSize, ref byte pLayer) {
            switch (nType) {
                case 0:
                    fix_data = new byte[nSize];
                    PutDataHelper(fix_data, ref pLayer);
                    break;
                case 1:
                    var_data = new byte[nSize];
                    PutDataHelper(var_data, ref pLayer);
                    break;
                default:
                    throw new ArgumentException("Invalid type parameter.");
            }
        }

        #region Dispids for ComVisible interface
        /// <summary>
        /// Read-only view for IUnknownPermission; its ExpirationDate reads the expiry field
        /// directly.
        /// </summary>
        [DispId(1610678273)]
        uint IUnknownPermission.ApplNr { get { return ApplNr; } }
        [DispId(1610678274)]
        uint IUnknownPermission.CompanyNr { 
            get { return CompanyNr; } 
        }
        [DispId(1610678272)]
        DateTime IUnknownPermission.ExpirationDate { get { return expiry; } }
        void IUnknownPermission.GetData(ref uint pLen, out byte pLayerData) {
            GetData(ref pLen, out pLayerData); 
        }
        /// <summary>
        /// ISDGenericPermission members with fixed dispatch ids; their setters and methods go
        /// through the public members, so behavior matches direct calls.
        /// </summary>
        [DispId(1)]
        uint ISDGenericPermission.ApplNr { 
            get { return ApplNr; }
            set { ApplNr = value; }
        }
        [DispId(2)]
        uint ISDGenericPermission.CompanyNr {
            get { return CompanyNr; }
            set { CompanyNr = value; }
        }
        [DispId(3)]
        DateTime ISDGenericPermission.ExpirationDate { 
            get { return expiry; }
            set { expiry =  value; }
        }
        [DispId(4)]
        void ISDGenericPermission.GetData(ref uint pnSize, out byte pLayerData) {
            GetData(ref pnSize, out pLayerData);
        }
        [DispId(6)]
        void ISDGenericPermission.GetDataComponent(uint nType, ref uint pnSize, out byte pLayerData) {
            GetDataComponent(nType, ref pnSize, out pLayerData);
        }
        [DispId(5)]
        void ISDGenericPermission.PutData(uint nSize, ref byte pLayer) {
            PutData(nSize, ref pLayer); 
        }
        [DispId(7)]
        void ISDGenericPermission.PutDataComponent(uint nType, uint nSize, ref byte pLayer) {
            PutDataComponent(nType, nSize, ref pLayer);
        }

        /// <summary>
        /// The object-valued component calls are not supported and always throw
        /// NotSupportedException.
        /// </summary>
        [DispId(8)]
        void ISDGenericPermission2.GetDataComponent2(uint nType, out object pValue) {
            throw new NotSupportedException();
        }
        [DispId(9)]
        void ISDGenericPermission2.PutDataComponent2(uint nType, object newValue) {
            throw new NotSupportedException();
        }
        #endregion
    }
}
