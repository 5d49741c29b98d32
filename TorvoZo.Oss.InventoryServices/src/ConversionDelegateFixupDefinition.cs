/*
 * A fixup that applies a resolved reference by calling a delegate the caller supplies, so the
 * caller decides how the resolved object is stored on the object being fixed.
 */
namespace TorvoZo.Oss.InventoryServices
{
    public class ConversionDelegateFixupDefinition: ConversionFixupDefinition
    {
        public delegate void DoFixup(object toBeFixed,object referenced);

        private DoFixup _fixup;

        public ConversionDelegateFixupDefinition(object toBeFixed,string referencedId,DoFixup fixup) :
            base(toBeFixed,referencedId)
        {
            _fixup = fixup;
        }

        /// <summary>
        /// Passes the stored object and the resolved one to the delegate, which does all of the
        /// writing.
        /// </summary>
        public override void DoFix(object referenced)
        {
            _fixup(ToBeFixed,referenced);
        }
    }
}
