/*
 * Holds the numeric types treated as supported: int, decimal, byte, long and ulong, each mapped to
 * itself. The static constructor builds the set once.
 */
using System;
using System.Collections.Generic;

namespace TorvoZo.OposCashDesk.AttributeSelectionGui
{
    internal class SupportedAttributeTypes
    {
        private static Dictionary<Type, Type> _supportedNumbers;

        static SupportedAttributeTypes()
        {
            _supportedNumbers = new Dictionary<Type, Type>();
            // A repeated type makes Add throw, which fails the class's static initialization.
            _supportedNumbers.Add(typeof(int), typeof(int));
            _supportedNumbers.Add(typeof(decimal), typeof(decimal));
            _supportedNumbers.Add(typeof(byte), typeof(byte));
            _supportedNumbers.Add(typeof(long), typeof(long));
            _supportedNumbers.Add(typeof(ulong), typeof(ulong));
        }

        public static Dictionary<Type, Type> Numbers
        {
            get
            {
                return _supportedNumbers;
            }
        }
    }
}
