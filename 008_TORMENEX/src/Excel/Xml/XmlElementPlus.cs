/*
 * Typed get and set helpers for an XmlElement subclass: values are stored as attribute strings and
 * turned back into int, enum, double or bool through Convert or Enum.Parse. Getters that take a
 * default catch any conversion failure and return that default, while getters without one let the
 * exception reach the caller. The navigation members cast the base results to XmlElementPlus, so
 * they only work on documents whose element nodes are of this type.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Xml;

using MultiLang;

namespace Excel.Xml {
  /// <summary>
  /// Zusätzlich Methoden zu XmlElement hinzugefügt.
  /// Dient dem typsicheren Zugriff auf die Eigenschaften.
  /// </summary>
  public class XmlElementPlus : XmlElement {
    internal XmlElementPlus( string prefix, string localname, string nsURI, XmlDocument doc ) : base( prefix, localname, nsURI, doc ) {
    }
    public void VerifyVersion( int ver ) {
      if( ver < this.Version ) {
      }
    }
    public void SetAttributeInt( string name, int value ) { this.SetAttribute( name, value.ToString() ); }
    /// <summary>
    /// GetAttribute returns an empty string for a missing attribute, and Convert.ToInt32 throws on
    /// it, so "12" gives 12 while a missing or non-numeric value such as "abc" gives defaultVal.
    /// </summary>
    public int GetAttributeInt( string name, int defaultVal ) {
      int val = 0;
      try {
        val = Convert.ToInt32( this.GetAttribute( name ) );
      }
      catch {
        val = defaultVal;
      }
      return val;
    }
    /// <summary>
    /// A missing attribute throws FormatException here.
    /// </summary>
    public int GetAttributeInt( string name ) { return Convert.ToInt32( this.GetAttribute( name ) ); }
    public void SetAttributeEnum( string name, Enum value ) { this.SetAttribute( name, value.ToString() ); }
    /// <summary>
    /// The stored value is parsed case-sensitively, but the fallback parses defaultVal ignoring
    /// case, and it still throws if defaultVal names no member of the enum.
    /// </summary>
    public Enum GetAttributeEnum( string name, Type type, string defaultVal ) {
      string val = this.GetAttribute( name );
      try {
        return (Enum)Enum.Parse( type, val );
      }
      catch {
        Array values = Enum.GetValues( type );
        return (Enum)Enum.Parse( type, defaultVal, true );
      }
    }
    /// <summary>
    /// Written and read with the invariant culture's number format.
    /// </summary>
    public void SetAttributeDouble( string name, double value ) { this.SetAttribute( name, value.ToString( CultureInfo.InvariantCulture ) ); }
    public double GetAttributeDouble( string name, double defaultVal ) {
      double val = 0D;
      try {
        // The invariant culture keeps "1.5" reading as 1.5 even on machines whose culture uses a
        // decimal comma.
        val = Convert.ToDouble( this.GetAttribute( name ), CultureInfo.InvariantCulture );
      }
      catch {
        val = defaultVal;
      }
      return val;
    }
    public double GetAttributeDouble( string name ) { return Convert.ToDouble( this.GetAttribute( name ), CultureInfo.InvariantCulture ); }
    /// <summary>
    /// bool.ToString writes "True" or "False", which Convert.ToBoolean reads back without regard to
    /// case.
    /// </summary>
    public void SetAttributeBool( string name, bool value ) { this.SetAttribute( name, value.ToString() ); }
    public bool GetAttributeBool( string name ) { return Convert.ToBoolean( this.GetAttribute( name ) ); }
    public bool GetAttributeBool( string name, bool defaultVal ) {
      bool val = false;
      try {
        val = Convert.ToBoolean( this.GetAttribute( name ) );
      }
      catch {
        val = defaultVal;
      }
      return val;
    }
    public void SetAttributeString( string name, string value ) {
      // Debug.Assert only runs in debug builds, so release builds pass null straight on to
      // SetAttribute.
      Debug.Assert( value != null, ml.ml_string( 170, "Do not use null value for the attribute!" ) ); //Do not use null value for the attribute!
      this.SetAttribute( name, value );
    }
    public string GetAttributeString( string name ) { return base.GetAttribute( name ); }

    public int Version {
      // No default here, so reading Version on an element without a "ver" attribute throws.
      get { return this.GetAttributeInt( "ver" ); }
      set { this.SetAttributeInt( "ver", value ); }
    }
    /// <summary>
    /// This gives null when there are no children, and the cast throws InvalidCastException if the
    /// first child is a text or comment node.
    /// </summary>
    public XmlElementPlus FirstChild { get { XmlNode node = base.FirstChild; return (XmlElementPlus)node; } }
    public XmlElementPlus LastChild { get { XmlNode node = base.LastChild; return (XmlElementPlus)node; } }
    public XmlElementPlus SelectSingleNode( string filter ) { return (XmlElementPlus)base.SelectSingleNode( filter ); }
  }
}
