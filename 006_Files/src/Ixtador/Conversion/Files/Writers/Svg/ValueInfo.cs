/*
 * A mutable value type that pairs an attribute's text with its unit, such as a number and its unit
 * suffix, and compares by content. Two values are equal when both strings match exactly. The hash
 * code, the typed and object Equals overloads and the == and != operators all agree with that
 * rule.
 */
using System;

namespace Ixtador.Conversion.Files.Writers.Svg
{
    public struct ValueInfo
    {
        private string _attributeValue;
        private string _unit;

        public ValueInfo(string attributeValue, string unit)
        {
            _attributeValue = attributeValue;
            // Null becomes empty, so ValueInfo("5", null) equals ValueInfo("5"); the Unit setter
            // still stores whatever it is given.
            _unit = string.IsNullOrEmpty(unit) ? string.Empty : unit;
        }

        public ValueInfo(string attributeValue)
        {
            _attributeValue = attributeValue;
            _unit = string.Empty;
        }

        public string AttributeValue
        {
            get
            {
                return _attributeValue;
            }
            set
            {
                _attributeValue = value;
            }
        }

        public string Unit
        {
            get
            {
                return _unit;
            }
            set
            {
                _unit = value;
            }
        }

        public bool Equals(ValueInfo other)
        {
            return _attributeValue == other._attributeValue && _unit == other._unit;
        }

        public override int GetHashCode()
        {
            // XORs the two string lengths, with null counting as 0. Equal values have equal
            // lengths, so their hashes match. For example, ("10","px") hashes to 2^2 = 0 and
            // ("5","") to 1^0 = 1.
            return (_attributeValue == null ? 0 : _attributeValue.Length) ^ (_unit == null ? 0 : _unit.Length);
        }

        public override bool Equals(Object obj)
        {
            // Returns false for null and for any boxed value that is not a ValueInfo, before any
            // cast is tried.
            return obj is ValueInfo && Equals((ValueInfo) obj);
        }

        public static bool operator ==(ValueInfo value1, ValueInfo value2)
        {
            return value1.Equals(value2);
        }

        public static bool operator !=(ValueInfo value1, ValueInfo value2)
        {
            return !value1.Equals(value2);
        }
    }
}
