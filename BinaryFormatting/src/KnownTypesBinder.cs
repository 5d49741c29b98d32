/*
 * Limits deserialization to an allow-list. BindToType resolves the named type, and IsKnown checks
 * it recursively, accepting primitives, types from assemblies whose name starts with TorvoZo, and
 * the framework types in FrameworkTypes. A refused or unresolvable type throws
 * SerializationException, which aborts the whole read.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BinaryFormatting
{
    /// <summary>
    /// Binds only the types that the programs write into their binary files (the cash desk's production state,
    /// the ticketing interfaces' product definitions, the catalog): the TorvoZo assemblies' own types and the
    /// framework types these hold. Any other type named by the data is refused.
    /// </summary>
    public class KnownTypesBinder : SerializationBinder
    {
        /// <summary>
        /// Each key is the full type name, a comma and a space, then the short assembly name,
        /// matching the string IsKnown builds. Generic entries such as List`1 are open definitions.
        /// </summary>
        private static readonly HashSet<string> FrameworkTypes = new HashSet<string>
        {
            "System.String, mscorlib", "System.Decimal, mscorlib", "System.DateTime, mscorlib", "System.TimeSpan, mscorlib",
            "System.Guid, mscorlib", "System.DayOfWeek, mscorlib", "System.Nullable`1, mscorlib",
            "System.Collections.Generic.List`1, mscorlib", "System.Collections.Generic.Dictionary`2, mscorlib",
            "System.Collections.Generic.KeyValuePair`2, mscorlib", "System.Collections.Generic.GenericEqualityComparer`1, mscorlib",
            "System.Collections.Generic.ObjectEqualityComparer`1, mscorlib",
            "System.Text.RegularExpressions.Regex, System", "System.Text.RegularExpressions.RegexOptions, System",
            "System.Drawing.Color, System.Drawing", "System.Drawing.Font, System.Drawing", "System.Drawing.FontStyle, System.Drawing",
            "System.Drawing.GraphicsUnit, System.Drawing", "System.Drawing.PointF, System.Drawing", "System.Drawing.SizeF, System.Drawing",
            "System.Drawing.StringAlignment, System.Drawing", "System.Drawing.StringFormatFlags, System.Drawing",
        };

        public override Type BindToType(string assemblyName, string typeName)
        {
            // Type.GetType returns null when the named type is not found, and the next check
            // refuses that case.
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsKnown(type))
                throw new SerializationException("The binary data names a type that is not read: " + typeName + ", " + assemblyName);
            return type;
        }

        private static bool IsKnown(Type type)
        {
            if (type.IsArray)
                return IsKnown(type.GetElementType());
            // A constructed generic passes only if every argument passes and its open definition
            // is known. For example, List<string> passes, while List<Process> fails on its
            // argument.
            if (type.IsGenericType && !type.IsGenericTypeDefinition)
            {
                foreach (Type argument in type.GetGenericArguments())
                {
                    if (!IsKnown(argument))
                        return false;
                }
                // The open definition is what FrameworkTypes lists, for example Dictionary`2 for
                // Dictionary<string, decimal>.
                type = type.GetGenericTypeDefinition();
            }
            string assembly = type.Assembly.GetName().Name;
            // The prefix test ignores case, so every type in a matching assembly is accepted.
            return type.IsPrimitive || assembly.StartsWith("TorvoZo", StringComparison.OrdinalIgnoreCase)
                || FrameworkTypes.Contains(type.FullName + ", " + assembly);
        }
    }
}
