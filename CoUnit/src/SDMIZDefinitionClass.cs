/*
 * Declares a COM coclass created from the CLSID below; its five extern methods forward to the
 * native ISDMIZDefinition implementation. Each lookup returns its result through an out parameter.
 * GetReaderNumber and GetGRNRfromReaderNumber translate in opposite directions between the same
 * two kinds of number.
 */
namespace CoUnit {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    [ComImport]
    [Guid("AE0711C7-38B6-11D1-A9C7-0020AFED1553")] // CLSID ID
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class SDMIZDefinitionClass : ISDMIZDefinition, SDMIZDefinition {
        /// <summary>
        /// Takes no arguments and returns nothing, so its effect shows only in later calls on the
        /// same object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitializeFromLocalGGR();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetMIZgrnr(out uint pGRNR);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetReaderNumber([In] uint nGRNR, out uint pReaderNr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetGRNRfromReaderNumber([In] uint nReaderNr, out uint pGRNR);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetGGGMembership([In] uint nGGNR, out uint pMembership);
    }
}
