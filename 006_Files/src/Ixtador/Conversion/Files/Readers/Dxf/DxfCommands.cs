/*
 * Keeps in one place the literal tokens the DXF reader compares against while scanning, so every
 * match uses the same strings.
 */
using System;

namespace Ixtador.Conversion.Files.Readers.Dxf {
	/// <summary>
	/// Strings used to keep track of Dxf commands read.
	/// </summary>
	internal sealed class DxfCommands
	{
		/// <summary>
		/// Entries starting with $ are header variable names; the others are section, block or
		/// entity markers.
		/// </summary>
		internal const String DxfReaderStrACADVER = "$ACADVER";
		internal const String DxfReaderStrBLOCK = "BLOCK";
		internal const String DxfReaderStrENDBLK = "ENDBLK";
		internal const String DxfReaderStrENDSEC = "ENDSEC";
		internal const String DxfReaderStrENDTAB = "ENDTAB";
		internal const String DxfReaderStrINSUNITS = "$INSUNITS";
		internal const String DxfReaderStrSEQEND = "SEQEND";
		internal const String DxfReaderStrVERTEX = "VERTEX";
		internal const String DxfReaderStrZero = "0";
	}
}
