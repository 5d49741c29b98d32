/*
 * Declares an empty sealed attribute class with no members or behaviour.
 */
using System;

namespace Microsoft.CodeAnalysis
{
    sealed class EmbeddedAttribute : Attribute { }
}
