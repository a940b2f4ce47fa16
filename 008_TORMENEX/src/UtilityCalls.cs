/*
 * Static helpers shared across the program: kernel32 INI access, resolving relative names under
 * the application's Defaults folder, angle wrapping and snapping, font lookups, file opening that
 * reports failures in a message box, string scanners, millimetre/inch conversion, editing
 * Options.txt, and saving the Defaults settings as XML. The only shared state is the font-name
 * array cached by GetFontNames. ModifyOptionsText reads the options file for its text, and
 * modifyBuffer then reopens the same file to find the line to replace.
 */
using System;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Text.RegularExpressions;

namespace TORMENEX
{
	/// <summary>
	/// Summary description for UtilityCalls.
	/// </summary>
	public class UtilityCalls
	{
		/// <summary>
		/// Millimetres per inch, used by MMToInch and InchToMM.
		/// </summary>
		public const double m_dConvFactor = 25.4;
		
		[DllImport("kernel32")]
		private static extern int GetPrivateProfileString(  string section, string key, string def,
			StringBuilder retVal, int size, string filePath );

        [DllImport("kernel32")]
        private static extern int WritePrivateProfileString(string section,string key, string value ,string filePath);

		[DllImport("TTF.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int IsSupported( string zFontFace);

		public static string ReadIni(string section, string key, string configFile )
		{
			// Values longer than 254 characters are cut off by the 255-character buffer, and a
			// missing key or file yields the empty default.
			StringBuilder buffer = new StringBuilder( 255 );
			GetPrivateProfileString( section, key, "", buffer, 255, configFile );
			return buffer.ToString();
		}

		public static bool WriteIni(string section, string key, string value, 
			string configFile )
		{
			return (WritePrivateProfileString(section,key,value,configFile)!=0);
		}
		/// <summary>
		/// gets absolute path of file name.  Takes no action if name 
		/// is already an absolute path
		/// </summary>
		/// <param name="zFileName"></param>
		/// <returns></returns>
		public static string GetAbsolutePath(string zFileName)
		{
			// A relative name such as a.xml becomes ApplicationPath followed by \Defaults\a.xml,
			// while rooted paths pass through unchanged.
			if (!IsAbsolutePath(zFileName))
				zFileName =Defaults.ApplicationPath+"\\Defaults\\"+zFileName;
			return zFileName;
		}
		public static void ShowMessage(string zMessage)
		{
			MessageBox.Show(zMessage);
		}
		/// <summary>
		/// Returns true if config path is absolute
		/// </summary>
		/// 
		/// <param name="zFileName"></param>
		/// <returns></returns>
		public static bool IsAbsolutePath(string zFileName)
		{
			return Path.IsPathRooted(zFileName);
		}
		/// <summary>
		/// function requires angle to be normalized between -180 and 180
		/// </summary>
		/// <param name="angle"></param>
		/// <returns></returns>
		public static double angleInRange (double angle)
		{
			// includeMin is false, so the result lies in (-180, 180]: -180 itself comes back as
			// 180, and 190 wraps to -170.
			return intoRange (angle, -180, 180, false);
		}

		public static double AngleABC(PointF A, PointF B, PointF C) 
		{ 
			PointF[] p; 
			System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();

			// m is minus the direction of BA in degrees, and rotating BC by m lays BA on the
			// positive X axis, so the final Atan2 yields the signed angle from BA to BC, negated.
			// Example: B=(0,0), A=(1,0), C=(0,1) gives m=0 and a result of -90.
			double m = -Math.Atan2(A.Y - B.Y, A.X - B.X) * 180 / Math.PI; 
			p = new PointF[] { new PointF(C.X - B.X, C.Y -B.Y) }; 
			matrix.Rotate((float)m); 
			matrix.TransformPoints(p); 
			return -Math.Atan2(p[0].Y, p[0].X) * 180 / Math.PI;
		} 

		/// <summary>
		/// function forces a number into a range.  T
		/// </summary>
		/// <param name="number"></param>
		/// <param name="min"></param>
		/// <param name="max"></param>
		/// <param name="includeMin"></param>
		/// <returns></returns>
		public static double intoRange (double number, double min, double max, bool includeMin)
		{
			double number_copy = number;

			// Values outside the range wrap by the remainder of their overshoot: intoRange(190,
			// -180, 180, x) gives -180 + 10 = -170, and -190 gives 180 - 10 = 170.
			double range_size = max - min;
			if (number_copy > max)
				number_copy = min + (number_copy - max) % range_size;
			else if (number_copy < min)
				number_copy = max - (min - number_copy) % range_size;

			// Both bounds name one point, so only one of them is kept: includeMin true turns max
			// into min, and false turns min into max.
			if ((number_copy == max) && includeMin)
				number_copy = min;
			else if ((number_copy == min) && !includeMin)
				number_copy = max;

			return number_copy;
		}

		public static double SnapToAngle(double angle, double snapAngle)
		{
			// Rounds to the nearest multiple of snapAngle and then wraps: SnapToAngle(47, 15)
			// gives 3 × 15 = 45. Math.Round takes halves to even.
			return angleInRange (snapAngle * Math.Round (angle/snapAngle));
		}
		public static bool isTtfPresent(string chFontFace)
		{
			FontFamily family;
			try
			{
				// The FontFamily constructor throws ArgumentException for a name that is not
				// installed, and that case is reported as false.
				family = new FontFamily(chFontFace);
			}
			catch (ArgumentException)
			{
				return false;
			}

			FontFamily[] fam1 = FontFamily.Families;
			bool bResult=false;
			foreach (FontFamily fam in fam1)
			{
				if (fam.Equals(family))
					bResult = true;
			}
			return bResult;
		}

		public static StreamReader getStreamReader(string fileName)
		{
			// On any failure the error is shown in a message box and null is returned, so callers
			// must test for null; getStreamWriter follows the same rule.
			StreamReader streamReader = null;
			try
			{
				streamReader = new StreamReader(fileName);
			}
			catch (Exception e)
			{
				reportError(MultiLang.ml.ml_string(167, "File Open Error"), e.Message);
			}
			return streamReader;
		}
		public static StreamWriter getStreamWriter(string fileName)
		{
			StreamWriter streamWriter = null;
			try
			{
				streamWriter = new StreamWriter(fileName);
			}
			catch (Exception e)
			{
				reportError(MultiLang.ml.ml_string(167, "File Open Error"), e.Message);
			}
			return streamWriter;
		}
		public static void reportError(string title, string message)
		{
			MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		public static string fileNameWithoutExtension(string fileName)
		{
			int indexOfDot = fileName.LastIndexOf(".");
			string fileName_out = fileName; 
			// Only a dot after the first character counts, so ".ini" is returned whole and
			// "a.b.txt" becomes "a.b".
			if (indexOfDot > 0)
				fileName_out = fileName.Substring(0, indexOfDot);
			return fileName_out;
		} 
		public static int indexOfAnyChar(string target, string chars)
		{
			int firstFound = -1;
			foreach (char c in chars)
			{
				int i = target.IndexOf(c);
				if (i > -1)
				{
					if ((firstFound == -1) || (i < firstFound))
					{
						firstFound = i;
					}
				}
			}
			return (firstFound);
		}
		public static int indexOfAnyCharN(string target, string chars)
		{
			int firstFound = -1;
			foreach (char c in target)
			{
				int j = chars.IndexOf(c);
				if (j == -1)
				{
					// Returns the position of the first character of target that is not in chars,
					// or -1 if every character is in chars. target.IndexOf(c) finds that same
					// position, because an earlier copy of c would have ended the loop sooner.
					firstFound = target.IndexOf(c);
					break;
				}
			}
			return (firstFound);
		}
		public static string removeChars(string target, string charsToRemove)
		{
			string result = target;
			foreach (char c in charsToRemove)
			{
				int j = result.IndexOf(c);
				while (j != -1)
				{
					result = result.Remove(j, 1);
					j = result.IndexOf(c);
				}
			}
			return (result);
		}
		public static double MMToInch(double dMillimeters)
		{
			return(dMillimeters / m_dConvFactor);
		}
		public static double InchToMM(double nInches)
		{
			return(nInches * m_dConvFactor);
		}

		/// <summary>
		/// Filled on the first call to GetFontNames and returned unchanged afterwards, so fonts
		/// installed later are not listed.
		/// </summary>
		private static string[] m_ValidFonts = null;
		public static string[] GetFontNames()
		{
			// Check if we previosly had font names
			if (m_ValidFonts == null)
			{
				// Get existing systen fonts
				FontFamily[] MyFonts = FontFamily.Families;

				// create output string array from system fonts
				m_ValidFonts = new string[MyFonts.Length];

				for (int i =0 ; i < MyFonts.Length ; i++)
				{
					m_ValidFonts[i] = MyFonts[i].Name;
				}
			}
			// return the cached array
			return m_ValidFonts;
		}
		public static string ReplaceNonAlphaChars(string strSource, string strReplace)
		{
			string strResult;
			// Each character outside letters, digits and underscore becomes strReplace, and a
			// leading digit becomes an underscore: "3d-x" with "_" gives "3d_x", then "_d_x".
			strResult=Regex.Replace(strSource,@"[^a-zA-Z0-9_]",strReplace);
			if(Char.IsDigit(strResult[0]))
				strResult="_"+strResult.Substring(1);
			return strResult;
		}

		public static void ModifyOptionsText( string zName, string zValue)
		{
			string OptionsFile=Defaults.RearSettings.RearPath + @"\Options.txt";

			StreamReader sr =null;

			sr	= File.OpenText(OptionsFile);
			CultureInfo prevCulture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-us", true);

			string buffer = sr.ReadToEnd();
			sr.Close();

			modifyBuffer(OptionsFile, ref buffer, zName,zValue);
			
			StreamWriter sw = new StreamWriter(OptionsFile,false, System.Text.Encoding.Default);
			sw.Write( buffer );
			sw.Close();
			
			Thread.CurrentThread.CurrentCulture = prevCulture;
		}

		private static void modifyBuffer(string optionfile, ref string buffer, 
			string token,string val)
		{
			//
			// Open it again to find the line we need to modify
			//
			StreamReader sr = File.OpenText( optionfile );
			
			// Read line by line
			string regString = "";
			bool rc = false;
			// Each line is upper-cased before the search, so only an upper-case token can match;
			// matching lines that start with "!" are passed over.
			while ( ( regString = sr.ReadLine() )!= null )
			{
				// Find a matching token
				if ( regString.ToUpper().IndexOf( token ) != -1 )
				{
					if (regString.Substring(0,1) !="!")
					{
						rc = true;
						break;
					}
				}
			}
			sr.Close();

			if (rc) // If token found in file
			{
				// The found line is replaced everywhere it appears in buffer by token=val. If no
				// line matched, token=val is appended on a new CRLF line.
				buffer = buffer.Replace(regString, token+"="+val);
			}
			else
			{
				buffer += "\r\n"+token+"="+val;
			}
		}

		public static bool IsNumber(string zValue)
		{
			// Accepts digits, '.' and '-' at any position and in any count, so "1-2..3" and the
			// empty string both return true. IsPositiveNumber does the same without '-'.
			bool bRes=true;
			for (int i=0;i<zValue.Length;i++)
			{
				if (!Char.IsNumber(zValue,i))
				{
					if ((zValue[i]!='.')&&(zValue[i]!='-'))
						bRes=false;
				}
			}
			return bRes;
		}

		public static bool IsPositiveNumber(string zValue)
		{
			bool bRes=true;
			for (int i=0;i<zValue.Length;i++)
			{
				if (!Char.IsNumber(zValue,i))
				{
					if (zValue[i]!='.')
						bRes=false;
				}
			}
			return bRes;
		}

		public static void SaveSettings(bool bUpdateFactorySettingsFile)
		{
			// Overwrites LMS.EXE.Settings with the Defaults as indented XML under one root
			// element; with the flag set, it also copies the file over Backup_LMS.EXE.Settings.
			string zSettingsFile=Defaults.ApplicationPath+@"\LMS.EXE.Settings";
			XmlTextWriter writer = new XmlTextWriter(zSettingsFile, System.Text.Encoding.Default);
			writer.Formatting=Formatting.Indented;
			writer.WriteStartElement("LMS2.0_Default_Settings");
			Defaults.WriteXml(ref writer);
			writer.WriteEndElement();
			writer.Flush();
			writer.Close();
			if (bUpdateFactorySettingsFile)
			{
				File.Copy(Defaults.ApplicationPath+@"\LMS.EXE.Settings",Defaults.ApplicationPath+@"\Backup_LMS.EXE.Settings",true);
			}
		}
	}
}
