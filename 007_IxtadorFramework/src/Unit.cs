/*
 * Represents a length unit as a kind, a display name and a scale factor counted in units per inch,
 * and converts values between units by going through inches. The factor follows from the kind in
 * the first constructor and the UnitType setter, or is given explicitly for custom units, and
 * equality compares all three fields. Serialize and Deserialize write and read the same three
 * fields in one of two layouts chosen by a format version, so both sides must use the same
 * version.
 */
namespace Ixtador.Framework
{
    using Ixtador.Framework.Serialize;
    using Ixtador.Framework.Utilities;
    using System;
    using System.IO;
    using System.Runtime.InteropServices;

    [Serializable, StructLayout(LayoutKind.Sequential)]
    public struct Unit : IBinarySerializable
    {
        private UnitType unitType;
        private string unitName;
        private float customUnitsPerInch;
        /// <summary>
        /// Inches, and any kind other than Millimeters, Centimeters and Custom, falls through to a
        /// factor of 1 with the inches name. Custom starts at 1 with an empty name, so a real
        /// custom unit needs the other constructor.
        /// </summary>
        public Unit(UnitType unitType)
        {
            this.unitType = unitType;
            switch (unitType)
            {
                case UnitType.Millimeters:
                    this.customUnitsPerInch = 25.4f;
                    this.unitName = StringConstants.Millimeters;
                    return;

                case UnitType.Centimeters:
                    this.customUnitsPerInch = 2.54f;
                    this.unitName = StringConstants.Centimeters;
                    return;

                case UnitType.Custom:
                    this.customUnitsPerInch = 1f;
                    this.unitName = string.Empty;
                    return;
            }
            this.customUnitsPerInch = 1f;
            this.unitName = StringConstants.Inches;
        }

        /// <summary>
        /// The kind, factor and name are stored without being checked against each other, so the
        /// factor may disagree with the kind. Zero, a negative factor or NaN fails the greater-than
        /// test and throws ArgumentOutOfRangeException.
        /// </summary>
        public Unit(UnitType unitType, float customUnitsPerInch, string unitName)
        {
            this.unitType = unitType;
            if (customUnitsPerInch > 0f)
            {
                this.customUnitsPerInch = customUnitsPerInch;
            }
            else
            {
                this.customUnitsPerInch = 1f;
                throw new ArgumentOutOfRangeException("customUnitsPerInch", "Custom Units Per Inch");
            }
            this.unitName = unitName;
        }

        public UnitType UnitType
        {
            get
            {
                return this.unitType;
            }
            set
            {
                // Only a real change of kind resets the factor and name. Assigning the current
                // kind keeps a custom factor and name, while switching to Custom drops them to 1
                // and empty.
                if (this.unitType != value)
                {
                    this.unitType = value;
                    switch (this.unitType)
                    {
                        case UnitType.Millimeters:
                            this.customUnitsPerInch = 25.4f;
                            this.unitName = StringConstants.Millimeters;
                            return;

                        case UnitType.Centimeters:
                            this.customUnitsPerInch = 2.54f;
                            this.unitName = StringConstants.Centimeters;
                            return;

                        case UnitType.Custom:
                            this.customUnitsPerInch = 1f;
                            this.unitName = string.Empty;
                            return;
                    }
                    this.customUnitsPerInch = 1f;
                    this.unitName = StringConstants.Inches;
                }
            }
        }

        public string UnitName
        {
            get
            {
                return this.unitName;
            }
            set
            {
                this.unitName = value;
            }
        }

        /// <summary>
        /// There is no setter, so the factor changes only through a constructor, the UnitType
        /// setter or Deserialize.
        /// </summary>
        public float CustomUnitsPerInch
        {
            get
            {
                return this.customUnitsPerInch;
            }
        }

        public static Unit Inches
        {
            get
            {
                return new Unit(UnitType.Inches);
            }
        }

        public static Unit Millimeters
        {
            get
            {
                return new Unit(UnitType.Millimeters);
            }
        }

        /// <summary>
        /// Dividing by the source factor reaches inches, and multiplying by the destination factor
        /// leaves them. For example, 2 inches to millimetres is 2 × (1/1) × 25.4 = 50.8, and 25.4
        /// mm to centimetres is 25.4 × (1/25.4) × 2.54 = 2.54.
        /// </summary>
        private static float InternalConvertToUnits(Unit sourceUnit, Unit destinationUnit, float valueToConvert)
        {
            float num = 1f;
            num = 1f / sourceUnit.CustomUnitsPerInch;
            num *= destinationUnit.CustomUnitsPerInch;
            return (valueToConvert * num);
        }

        /// <summary>
        /// Only a boxed Unit with the same kind, an exactly equal factor and an ordinally equal
        /// name matches; any other object, including null, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is Unit)
            {
                Unit unit = (Unit) obj;
                if (((unit.UnitType == this.UnitType) && (unit.CustomUnitsPerInch == this.CustomUnitsPerInch)) && string.Equals(unit.UnitName, this.UnitName))
                {
                    return true;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(Unit u1, Unit u2)
        {
            // The name comparison accepts a null name, which a default-constructed Unit has.
            if ((((u1.UnitType == u2.UnitType) && (u1.CustomUnitsPerInch == u2.CustomUnitsPerInch)) && string.Equals(u1.UnitName, u2.UnitName)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each test negates the matching test in ==, so for any pair exactly one of the two
        /// operators is true.
        /// </summary>
        public static bool operator !=(Unit u1, Unit u2)
        {
            if ((((u1.UnitType != u2.UnitType) || (u1.CustomUnitsPerInch != u2.CustomUnitsPerInch)) || !string.Equals(u1.UnitName, u2.UnitName)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The old layout is the kind as a 32-bit integer, the factor as a single and the name as a
        /// length-prefixed string.
        /// </summary>
        private void InternalDeserialize(BinaryReader reader, float deserializeVersion)
        {
            if (deserializeVersion <= 10.02f)
            {
                this.unitType = (UnitType) reader.ReadInt32();
                this.customUnitsPerInch = reader.ReadSingle();
                this.unitName = reader.ReadString();
            }
        }

        /// <summary>
        /// The name must not be null here, because BinaryWriter.Write(string) throws on null.
        /// </summary>
        private void InternalSerialize(BinaryWriter writer, float serializeVersion)
        {
            if (serializeVersion <= 10.02f)
            {
                writer.Write((int) this.unitType);
                writer.Write(this.customUnitsPerInch);
                writer.Write(this.unitName);
            }
        }

        public static float ConvertToUnits(Unit sourceUnit, Unit destinationUnit, float valueToConvert)
        {
            return InternalConvertToUnits(sourceUnit, destinationUnit, valueToConvert);
        }

        /// <summary>
        /// The value is taken as inches and scaled by the factor alone, so 3 inches with
        /// centimetres gives 3 × 2.54 = 7.62.
        /// </summary>
        public static float ConvertInchesToGivenUnits(float value, Unit unitGiven)
        {
            return (value * unitGiven.CustomUnitsPerInch);
        }

        [Obsolete("Use 'CustomUnitsPerInch' property instead")]
        public static float FindUnitScaleFactor(Unit unitToFindScaleFactor)
        {
            return unitToFindScaleFactor.CustomUnitsPerInch;
        }

        /// <summary>
        /// Only the kind's enum name is returned, so a custom unit's own name does not appear.
        /// </summary>
        public override string ToString()
        {
            return this.unitType.ToString();
        }

        /// <summary>
        /// Versions up to 10.02 use the old layout, and 10.03 and above keep the field order but
        /// write the name through SerializeHelper. A version between the two, such as 10.025,
        /// writes nothing.
        /// </summary>
        public void Serialize(BinaryWriter writer, float serializeVersion)
        {
            if (serializeVersion <= 10.02f)
            {
                this.InternalSerialize(writer, serializeVersion);
            }
            else if (serializeVersion >= 10.03f)
            {
                writer.Write((int) this.unitType);
                writer.Write(this.customUnitsPerInch);
                SerializeHelper.SerializeStringAsBytes(writer, this.unitName);
            }
        }

        /// <summary>
        /// This mirrors Serialize field for field. A version between 10.02 and 10.03 reads nothing
        /// and leaves the instance unchanged.
        /// </summary>
        public void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            if (deserializeVersion <= 10.02f)
            {
                this.InternalDeserialize(reader, deserializeVersion);
            }
            else if (deserializeVersion >= 10.03f)
            {
                this.unitType = (UnitType) reader.ReadInt32();
                this.customUnitsPerInch = reader.ReadSingle();
                this.unitName = SerializeHelper.DeserializeStringAsBytes(reader);
            }
        }
    }
}
