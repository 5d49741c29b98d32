/*
 * A fixup that uses reflection to store the resolved reference into one field of the object being
 * fixed.
 */
using System.Reflection;

namespace TorvoZo.Oss.InventoryServices
{
    public class ConversionFieldInfoFixupDefinition:ConversionFixupDefinition
    {
        private FieldInfo _fieldToBeFixed;

        public ConversionFieldInfoFixupDefinition(object toBeFixed,string referencedId,FieldInfo fieldToBeFixed) :
            base(toBeFixed,referencedId)
        {
            _fieldToBeFixed = fieldToBeFixed;
        }

        /// <summary>
        /// FieldInfo.SetValue throws if the field does not belong to the object's type or cannot
        /// hold the resolved object.
        /// </summary>
        public override void DoFix(object referenced)
        {
            _fieldToBeFixed.SetValue(ToBeFixed,referenced);
        }
    }
}
