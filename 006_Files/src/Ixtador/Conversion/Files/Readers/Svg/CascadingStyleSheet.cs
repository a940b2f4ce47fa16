using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Globalization;
using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Conversion.Files.Writers.Svg;

namespace Ixtador.Conversion.Files.Readers.Svg
{
	/// <summary>
	/// Class to handle the Cascading Style Sheet information.
	/// </summary>
	internal sealed class CascadingStyleSheet
	{
		/// <summary>
		/// Svg style list information. 
		/// </summary>
		private IList<CssClass> classes;

		/// <summary>
		/// Initializes a new instance of the StyleSheet class.
		/// </summary>
		public CascadingStyleSheet()
		{
			classes = new List<CssClass>();
		}

		/// <summary>
		/// Gets list of the css classes.
		/// </summary>
		public IList<CssClass> Classes
		{
			get
			{
				return classes;
			}
		}

		/// <summary>
		/// Read the contents of the external CSS.
		/// </summary>
		/// <param name="infoValue">Path of the external style sheet</param>
		/// <param name="errorInformationInstance">object for error handling</param>
		/// <param name="lineNo">line number</param>
		/// <returns>true if read is successful, otherwise false.</returns>
		public bool ReadExternalStyleSheet(string infoValue, ErrorInformationEventArgs errorInformationInstance, int lineNo)
		{
			List<string> parts = new List<string>();
			bool isExternalStyleSheet = false;
			bool isCommentClosed = false;
			string filePath = string.Empty;
			string lineContent = string.Empty;
			CssClass currentCssClass = new CssClass();

			// Quotes and equals signs are separators, so type="text/css" yields the tokens "type"
			// and "text/css"; the loop stops one short so parts[i + 1] always exists.
			parts.AddRange(infoValue.Split(new char[] { ' ', ',', '=', '"' }, System.StringSplitOptions.RemoveEmptyEntries));
			for (int i = 0; i < parts.Count - 1; i++)
			{
				switch (parts[i])
				{
					case "type":
						if (parts[i + 1] == "text/css")
						{
							isExternalStyleSheet = true;
						}
						else
						{
							errorInformationInstance.ErrorInformation.Add(string.Format(CultureInfo.InvariantCulture, LocalizingResources.ErrLog_ExternalStyleSheetIncorrect, lineNo));
						}

						break;
					case "href":
						filePath = parts[i + 1];
						// Only a path starting with '.' is taken relative to the executable's
						// folder, not to the SVG file; any other value is used as given.
						if (filePath[0] == '.')
						{
							filePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), filePath);
						}

						break;
				}
			}

			if (isExternalStyleSheet)
			{
				if (File.Exists(filePath))
				{
					StreamReader fileStreamReader = null;
					try
					{
						fileStreamReader = new StreamReader(filePath);
						// A line reading exactly "EOF" ends the read early, as does the real end
						// of the file.
						while ((lineContent = ReadLineFromCSS(fileStreamReader)) != "EOF" && lineContent != null)
						{
							switch (lineContent)
							{
								case "{":
									break;

								case "}":
									// A class is stored only when its closing brace arrives and it
									// has a name; properties read before any name are dropped.
									if (!string.IsNullOrEmpty(currentCssClass.Name))
									{
										classes.Add(currentCssClass);
										currentCssClass = new CssClass();
									}

									break;

								// Start of comment
								case "/*":
									isCommentClosed = true;
									break;

								// End of comment
								case "*/":
									isCommentClosed = false;
									break;

								default:
									if (lineContent.Length >= 4 && lineContent.StartsWith("/*", System.StringComparison.Ordinal) && lineContent.EndsWith("*/", System.StringComparison.Ordinal))
									{
										break;
									}

									if (!isCommentClosed && !string.IsNullOrEmpty(lineContent))
									{
										// Class Name
										if (lineContent.IndexOf(':') == -1)
										{
											lineContent = lineContent.Trim();
											if (lineContent[0] == '.')
											{
												lineContent = lineContent.Substring(1);
											}

											if (lineContent.IndexOf("{", System.StringComparison.Ordinal) != -1)
											{
												lineContent = lineContent.Substring(0, lineContent.IndexOf("{", System.StringComparison.Ordinal));
											}

											currentCssClass = new CssClass(lineContent.Trim());
										}
										else
										{
											// Classes attribute
											string leftPart = string.Empty;
											int index = lineContent.IndexOf(';');
											if (index != -1)
											{
												leftPart = lineContent.Substring(index + 1, (lineContent.Length - index) - 1);
												lineContent = lineContent.Substring(0, index);
											}

											// loop to separate multiple attributes
											while (!string.IsNullOrEmpty(lineContent))
											{
												parts = new List<string>();
												parts.AddRange(lineContent.Split(new char[] { ':', ' ', ';', ',' }, System.StringSplitOptions.RemoveEmptyEntries));
												SvgAttribute attribute = new SvgAttribute();
												// The first token is the property name and every
												// later token a separate value, so "margin: 1px 2px"
												// gives values "1px" and "2px".
												for (int i = 0; i < parts.Count; i++)
												{
													// Find and add attribute name
													if (i == 0)
													{
														attribute.Name = parts[i].Trim();
													}
													else
													{
														// add attribute values (for multiple values)
														attribute.Values.Add(new ValueInfo(parts[i].Trim()));
													}
												}

												currentCssClass.Properties.Add(attribute);

												index = leftPart.IndexOf(';');
												if (index != -1)
												{
													lineContent = leftPart.Substring(0, index);
													leftPart = leftPart.Substring(index + 1, (leftPart.Length - index) - 1);
												}
												else
												{
													lineContent = string.Empty;
												}
											}
										}
									}

									break;
							}
						}

						// The reader is closed in the finally block even on this early return.
						return isExternalStyleSheet;
					}
					finally
					{
						fileStreamReader.Close();
					}
				}

				// Not Appropriate Style. Could not find the external style sheet.
				isExternalStyleSheet = false;
				// Reached only when the file is missing, so a declared style sheet with no file
				// counts as failure.
				errorInformationInstance.ErrorInformation.Add(string.Format(CultureInfo.InvariantCulture, LocalizingResources.ErrLog_ExternalStyleSheetFilePathNotFound, lineNo, filePath));
			}

			return isExternalStyleSheet;
		}

		/// <summary>
		/// Read the contents of the CSS class in the SVG file.
		/// </summary>
		/// <param name="styleContent">style content</param>
		/// <returns>true if read is successful, otherwise false.</returns>
		public bool ReadStyleSheet(string styleContent)
		{
			string lineContent = string.Empty;
			CssClass currentCssClass = new CssClass();

			// see if we don't have any styling at all.
			if (string.IsNullOrEmpty(styleContent.Trim()))
			{
				return false;
			}

			// Extract name part 
			int index = styleContent.IndexOf('{');
			if (index != -1)
			{
				lineContent = styleContent.Substring(0, index);
				styleContent = styleContent.Substring(index + 1, (styleContent.Length - index) - 1);
			}

			// loop to scan multiple css Tages
			while (!string.IsNullOrEmpty(lineContent))
			{
				lineContent = lineContent.Trim();

				// Add new item to the collection
				if (!string.IsNullOrEmpty(lineContent))
				{
					if (lineContent[0] == '.')
					{
						lineContent = lineContent.Substring(1);
					}

					currentCssClass = new CssClass(lineContent);
					int i = 0;
					// A class with the same name replaces the earlier one in its place, keeping
					// the list free of duplicate names; a new name is appended at the end.
					for (; i < classes.Count; i++)
					{
						if (classes[i].Name == currentCssClass.Name)
						{
							classes.RemoveAt(i);
							break;
						}
					}

					classes.Insert(i, currentCssClass);
				}

				// Move ahead.
				index = styleContent.IndexOf('}');
				if (index != -1)
				{
					lineContent = styleContent.Substring(0, index);
					styleContent = styleContent.Substring(index + 1, (styleContent.Length - index) - 1);
				}

				// Extract attributes part. It is in between previous and next css style class block.
				string rightPart = string.Empty;
				// Every semicolon-separated declaration becomes a property of the class just
				// inserted, through the shared reference.
				index = lineContent.IndexOf(';');
				if (index != -1)
				{
					rightPart = lineContent.Substring(index + 1, (lineContent.Length - index) - 1);
					lineContent = lineContent.Substring(0, index);
				}

				// loop to separate multiple attributes
				while (!string.IsNullOrEmpty(lineContent))
				{
					lineContent = lineContent.Trim();
					List<string> parts = new List<string>();
					parts.AddRange(lineContent.Split(new char[] { ':', ' ', ';', ',' }, System.StringSplitOptions.RemoveEmptyEntries));
					SvgAttribute attribute = new SvgAttribute();
					for (int i = 0; i < parts.Count; i++)
					{
						// Find and add attribute name
						if (i == 0)
						{
							attribute.Name = parts[i].Trim();
						}
						else
						{
							// add attribute values (for multiple values)
							attribute.Values.Add(new ValueInfo(parts[i].Trim()));
						}
					}

					currentCssClass.Properties.Add(attribute);
					index = rightPart.IndexOf(';');
					if (index != -1)
					{
						lineContent = rightPart.Substring(0, index);
						rightPart = rightPart.Substring(index + 1, (rightPart.Length - index) - 1);
					}
					else
					{
						lineContent = string.Empty;
					}
				}

				// Extract name part 
				index = styleContent.IndexOf('{');
				// With no further '{', lineContent keeps leftover text, which is only whitespace
				// after the final block, so the next Trim empties it and ends the loop.
				if (index != -1)
				{
					lineContent = styleContent.Substring(0, index);
					styleContent = styleContent.Substring(index + 1, (styleContent.Length - index) - 1);
				}
			}

			return true;
		}

		/// <summary>
		/// Determines whether the style sheet holds no classes.
		/// </summary>
		/// <returns>true if there are no classes, otherwise false.</returns>
		public bool EmptyStyleSheet()
		{
			return classes.Count == 0;
		}

		/// <summary>
		/// Get a particular style class according to its definition.
		/// </summary>
		/// <param name="className">class name</param>
		/// <returns>css</returns>
		public CssClass GetCascadingStyleClass(string className)
		{
			// An unknown name yields a new empty CssClass rather than null, so callers need no
			// null check.
			CssClass cssToReturn = new CssClass();

			for (int i = 0; i < classes.Count; i++)
			{
				// Matching ignores case and surrounding blanks in the stored name, but the
				// searched name is not trimmed.
				if (classes[i].Name.Trim().ToUpperInvariant() == className.ToUpperInvariant())
				{
					cssToReturn = classes[i];
					break;
				}
			}

			return cssToReturn;
		}

		/// <summary>
		/// Read a line from the external CSS.
		/// </summary>
		/// <param name="fileStreamReader">File stream</param>
		/// <returns>the trimmed line, or null if the end of the file is reached.</returns>
		private static string ReadLineFromCSS(StreamReader fileStreamReader)
		{
			string lineContent = string.Empty;
			try
			{
				lineContent = fileStreamReader.ReadLine();
				if (lineContent != null)
				{
					lineContent = lineContent.Trim();
				}
			}
			catch (IOException)
			{
				lineContent = null;
			}

			return lineContent;
		}
	}
}
