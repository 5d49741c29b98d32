/*
 * Parses a text entry into the numeric type underlying an attribute, either only checking it and
 * returning it as a decimal (Try) or building a modified attribute instance (DoIt). Both methods
 * first require the type to be a key of SupportedAttributeTypes.Numbers, then pick a parser by
 * testing IsAssignableFrom against decimal, long, ulong, int and byte in turn. Parse failures,
 * including overflow for the chosen type, are caught, traced as errors and reported as false.
 */
using System;
using System.Diagnostics;
using TorvoZo.Oss.Common.Attributes;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.OposCashDesk.AttributeSelectionGui
{
    class AttributeAssignManager
    {
        /// <summary>
        /// On success the parsed number, widened to decimal, goes into checkedValue; on failure
        /// checkedValue keeps its prior value. Example: "300" for a byte attribute makes Byte.Parse
        /// throw an OverflowException, so the method returns false.
        /// </summary>
        public static bool Try(string value, AttributeInstance attribute, ref decimal checkedValue)
        {
            if (!SupportedAttributeTypes.Numbers.ContainsKey(attribute.UnderlyingType))
            {
                Trace.Write("Unsupported Attribute " + attribute.UnderlyingType.ToString(), TraceLevel.Error);
                return false;
            }

            try
            {
                // Branch order matters: a type to which several of the tested types are assignable
                // takes the first matching branch.
                if (attribute.UnderlyingType.IsAssignableFrom(typeof(decimal)))
                {
                    decimal d = decimal.Parse(value);
                    checkedValue = d;
                }
                else if (attribute.UnderlyingType.IsAssignableFrom(typeof(long)))
                {
                    // Int64.Parse enforces the long range before widening, and decimal holds every
                    // long or ulong exactly.
                    decimal l = Convert.ToDecimal(Int64.Parse(value));
                    checkedValue = l;
                }
                else if (attribute.UnderlyingType.IsAssignableFrom(typeof(ulong)))
                {
                    decimal ul = Convert.ToDecimal(UInt64.Parse(value));
                    checkedValue = ul;
                }
                else if (attribute.UnderlyingType.IsAssignableFrom(typeof(int)))
                {
                    int i = Int32.Parse(value);
                    checkedValue = i;
                }
                else if (attribute.UnderlyingType.IsAssignableFrom(typeof(byte)))
                {
                    Byte b = Byte.Parse(value);
                    checkedValue = b;
                }
                else
                {
                    Trace.Write("Unsupported Attribute Type " + attribute.UnderlyingType.ToString(), TraceLevel.Error);
                    return false;
                }
            }
            catch (Exception e)
            {
                Trace.Write("TryAssignAttribute " + e.Message, TraceLevel.Error);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Unlike Try, int is tested before long, and long and ulong use Convert.ToInt64 and
        /// ToUInt64, which return 0 for a null string instead of throwing. attributeAssinged is
        /// replaced only on success.
        /// </summary>
        public static bool DoIt(string value, AttributeInstance attribute, ref AttributeInstance attributeAssinged)
        {
            if (!SupportedAttributeTypes.Numbers.ContainsKey(attribute.UnderlyingType))
            {
                Trace.Write("Unsupported Attribute " + attribute.UnderlyingType.ToString(), TraceLevel.Error);
                return false;
            }

            try
            {
                if (attribute.UnderlyingType.IsAssignableFrom(typeof(decimal)))
                {
                    attributeAssinged = attribute.ModifyValue(Decimal.Parse(value));
                    return true;
                }
                else if (attribute.UnderlyingType.IsAssignableFrom(typeof(int)))
                {
                    attributeAssinged = attribute.ModifyValue(Int32.Parse(value));
                    return true;
                }
                else if (attribute.UnderlyingType.IsAssignableFrom(typeof(long)))
                {
                    System.Int64 l = Convert.ToInt64(value);
                    attributeAssinged = attribute.ModifyValue(l);
                    return true;
                }
                else if (attribute.UnderlyingType.IsAssignableFrom(typeof(ulong)))
                {
                    System.UInt64 ul = Convert.ToUInt64(value);
                    attributeAssinged = attribute.ModifyValue(ul);
                    return true;
                }
                else if (attribute.UnderlyingType.IsAssignableFrom(typeof(byte)))
                {
                    attributeAssinged = attribute.ModifyValue(Byte.Parse(value));
                    return true;
                }                
            }
            catch (Exception e){Trace.Write("AssignAttribute " + e.Message, TraceLevel.Error);}
            // Reached after a caught exception, or when the type is in Numbers but matches none of
            // the five branches.
            return false;
        }
    }
}
