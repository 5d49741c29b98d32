/*
 * Base class for deferred reference fixups. It remembers which object needs a link and the id of
 * the object to link to, and each subclass decides in DoFix how the resolved object is written in.
 */
namespace TorvoZo.Oss.InventoryServices
{
    public abstract class ConversionFixupDefinition
    {
        private object _objectToBeFixed;
        private string _referencedId;

        protected ConversionFixupDefinition(object toBeFixed,string referencedId)
        {
            _objectToBeFixed = toBeFixed;
            _referencedId = referencedId;
        }

        protected object ToBeFixed
        {
            get
            {
                return _objectToBeFixed;
            }
        }

        public string ReferencedId
        {
            get
            {
                return _referencedId;
            }
        }

        /// <summary>
        /// Receives the object found for ReferencedId.
        /// </summary>
        public abstract void DoFix(object referenced);
    }
}
