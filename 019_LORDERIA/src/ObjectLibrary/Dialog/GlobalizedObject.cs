/*
 * Supplies type metadata for objects through ICustomTypeDescriptor, passing most queries straight
 * to TypeDescriptor for this instance. Property queries are filtered so that a property marked
 * with GlobalizedPropertyAttribute appears only under its rules, and each surviving property is
 * wrapped in a GlobalizedPropertyDescriptor. VisualPattern and VisualPatternLine build on this
 * base and expose fields of a LORDERIAHatchPatternLine as such properties. Each of their getters
 * and setters reads or writes hatchPat directly, so HatchPatternEntity must be set before any of
 * them is used.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace LORDERIA.ObjectLibrary.Dialog
{
	public class GlobalizedObject : ICustomTypeDescriptor
	{
		public string GetClassName()
		{
			// Passing true for noCustomTypeDesc makes TypeDescriptor read the type's own metadata
			// instead of calling back into this ICustomTypeDescriptor, which would recurse.
			return TypeDescriptor.GetClassName(this, true);
		}

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		/// <summary>
		/// A property with no GlobalizedPropertyAttribute is always kept. A marked property is kept
		/// only if an attribute with Browsable true either names an owner property that does not
		/// exist or matches that owner's value against ShowOn, so HatchPatternEntity, marked
		/// Browsable = false, is dropped.
		/// </summary>
		protected PropertyDescriptorCollection GetFilteredProperties(Attribute[] attributes)
		{
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this, attributes, true);
			PropertyDescriptorCollection pdc2 = new PropertyDescriptorCollection(null);

			foreach (PropertyDescriptor pd in pdc)
			{
				bool hasAttr = false, hasGlobProp = false;
				foreach (Attribute a in pd.Attributes)
					if (a is GlobalizedPropertyAttribute)
					{
						hasGlobProp = true;
						GlobalizedPropertyAttribute att = (GlobalizedPropertyAttribute)a;
						if (att.Browsable)
						{
							// The owner is looked up in the unfiltered collection, so it is found
							// even if it is itself hidden.
							PropertyDescriptor pdOwner = pdc[att.PropertyName];
							if (pdOwner != null)
							{
								// Visible only when the owner's value, as a string, occurs within
								// ShowOn. This is a substring match, so a value that is part of a
								// longer entry also counts; a null value is not shown.
								if (pdOwner.GetValue(this) != null && att.ShowOn.IndexOf(pdOwner.GetValue(this).ToString()) > -1)
									hasAttr = true;
							}
							else
								hasAttr = true;

						}
					}
				// With several GlobalizedPropertyAttributes on one property, one passing attribute
				// is enough to keep it.
				if (!hasGlobProp || hasAttr)
					pdc2.Add(new GlobalizedPropertyDescriptor(pd));
			}

			return pdc2;
		}

		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			return GetFilteredProperties(attributes);
		}

		public PropertyDescriptorCollection GetProperties()
		{
			// An empty attribute array applies no attribute filter, so only the
			// GlobalizedPropertyAttribute rules decide what is returned.
			return GetFilteredProperties(new Attribute[0]);
		}

		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			// Every descriptor reads and writes values on this same instance.
			return this;
		}
	}

  /// <summary>
  /// Summary description for VisualPattern.
  /// </summary>

	public class VisualPattern : GlobalizedObject
	{
        // Hatch pattern 
        protected LORDERIAHatchPatternLine hatchPat;

        /// <summary>
        /// Browsable = false drops this property from GetProperties, while the other properties
        /// still read through it.
        /// </summary>
        [GlobalizedProperty("", Description = "", Category = "", Browsable = false)]
        public LORDERIAHatchPatternLine HatchPatternEntity
        {
            get { return hatchPat; }
            set { hatchPat = value; }
        }

        // Gap direction of hatch pattern 
        [GlobalizedProperty("PATTERN_GAPDIRECTION", Description = "PATTERN_GAPDIRECTION_DEC", Category = "CATEGORY")]
        public EN_BorderGapDirection Direction
        {
            get { return hatchPat.BorderGapDirection; }
            set { hatchPat.BorderGapDirection = value; }
        }

        // Name of hatch pattern 
        [GlobalizedProperty("PATTERN_NAME", Description = "PATTERN_NAME_DEC", Category = "CATEGORY")]
        public string Name
        {
            get { return hatchPat.Name; }
            set { hatchPat.Name = value; }
        }
	}

    public class VisualPatternLine : VisualPattern
    {
        // Getting LineGap.
        [GlobalizedProperty("PATTERNLINE_OFFSET", Description = "PATTERNLINE_OFFSET_DEC", Category = "CATEGORY")]
        public double LineGap
        {
            get
            {
                // The gap is the length of the offset vector, rounded to six decimals; offsets of
                // 3 and 4 give 5.
                LORDERIAHatchPatternLine pat = hatchPat;
                double gap = pat.OffsetX * pat.OffsetX + pat.OffsetY * pat.OffsetY;
                return Math.Round(Math.Sqrt(gap), 6);
            }
            set
            {
                // The setter places the offset perpendicular to Angle, which is used in radians.
                // For Angle 0 and value 2, OffsetX = 2·cos(π/2), a float residue near zero, and
                // OffsetY = 2, so the getter returns 2. Changing Angle later does not rotate an
                // offset set earlier.
                LORDERIAHatchPatternLine pat = hatchPat;
                pat.OffsetX = value * Math.Cos(pat.Angle + Math.PI / 2);
                pat.OffsetY = value * Math.Sin(pat.Angle + Math.PI / 2);
            }
        }

        // Getting angle.
        [GlobalizedProperty("PATTERNLINE_ANGLE", Description = "PATTERNLINE_ANGLE_DEC", Category = "CATEGORY")]
        public double Angle
        {
            get { return hatchPat.Angle; }
            set { hatchPat.Angle = value; }
        }

        // Getting safety margin.
        [GlobalizedProperty("PATTERNLINE_SAFETYMARGIN", Description = "PATTERNLINE_SAFETYMARGIN_DEC", Category = "CATEGORY")]
        public double SafetyMargin
        {
            get { return hatchPat.SafetyMargin; }
            set
            {
                // Zero is accepted; a negative value leaves SafetyMargin unchanged and only shows
                // a message box.
                if (value >= 0)
                {
                    hatchPat.SafetyMargin = value;
                }
                else
                    System.Windows.Forms.MessageBox.Show(" Value must be greater than zero! ", "Invalid Parameter",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        // Getting BaseX.
        [GlobalizedProperty("PATTERNLINE_BASEX", Description = "PATTERNLINE_BASEX_DEC", Category = "CATEGORY_ADVANCED")]
        public double BaseX
        {
            get { return hatchPat.BaseX; }
            set { hatchPat.BaseX = value; }
        }

        // Getting BaseY.
        [GlobalizedProperty("PATTERNLINE_BASEY", Description = "PATTERNLINE_BASEY_DEC", Category = "CATEGORY_ADVANCED")]
        public double BaseY
        {
            get { return hatchPat.BaseY; }
            set { hatchPat.BaseY = value; }
        }
    }
}
