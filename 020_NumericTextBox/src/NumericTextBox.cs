/*
 * Turns a TextBox into a numeric entry box. OnKeyPress screens each keystroke through charType and
 * jumpFormatMethod, which parse the text as it would read after the key. TextChange, the Enter/Tab
 * path, OnLeave and the public validity properties run the fuller InputOver or jumpErrorNumber
 * checks, and these also test zero and the allowed range. Outcomes are kept in m_errorType and
 * turned into ErrorProvider messages by errorMessageInfo, either at once or when timer1 ticks. The
 * m_bEntering flag marks an editing session: edits raise ValueEnteringStarted, and Enter,
 * saveInput or Esc close it with ValueEnteringFinished or ValueEnteringCanceled. A watermark mode
 * clears the text and paints it with UserPaint.
 */
#pragma warning restore 1591

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Globalization;

namespace NumericTextBox
{
	public partial class NumericTextBox : System.Windows.Forms.TextBox
	{

		/// <summary>
		/// Sends a window message synchronously to the native edit control; in the code here it is
		/// called only from the sendMessage1 to sendMessage4 helpers behind Selectall.
		/// </summary>
		[DllImport("user32.dll")] 
		public static extern IntPtr SendMessage
			(IntPtr hWnd,uint Msg,IntPtr wParam,IntPtr lParam);



		/// <summary>
		/// Range bounds that allowLimitValue checks, with inclusiveness set by
		/// allowEqualToMinimumLimit and allowEqualToMaximumLimit; by default they span the whole
		/// float range, so any parsable value passes.
		/// </summary>
		float maximumAllowed = float.MaxValue;
		float minimumAllowed = float.MinValue;

		/// <summary>
		/// True while an editing session is open: set by accepted key presses, Delete, Cut, Paste
		/// and the Delete menu item; cleared by a completed finish, by Esc, saveInput and OnLeave.
		/// It gates ValueEnteringFinished on Enter and the Undo menu item.
		/// </summary>
		bool m_bEntering;
        
		/// <summary>
		/// Both the keystroke filter and the final validation read these flags, but zeroNotAllowed
		/// is checked only by judgeErrorType, so a zero can still be typed and is flagged
		/// afterwards.
		/// </summary>
		bool allowIntegersOnly = false,negativeNotAllowed = false,zeroNotAllowed = false;
		/// <summary>
		/// Container that owns the timer, and the first error provider, created in
		/// InitializeComponent1.
		/// </summary>
		System.ComponentModel.IContainer m_IContainer1;
		/// <summary>
		/// Assigned twice: InitializeComponent1 creates one inside m_IContainer1, and the
		/// constructor then replaces it with a stand-alone instance, which is the one every later
		/// call uses.
		/// </summary>
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
			
		/// <summary>
		/// Numeric format string used when the text is reformatted, when TextBoxValue is displayed
		/// and when the range limits are rounded; the exponent expansion in getFullValueString
		/// applies only when it starts with lowercase 'g'.
		/// </summary>
		string textFormat = "g5";
		private System.Windows.Forms.Control controlToFocusOnLeave;
		/// <summary>
		/// Cleared by TextChange, ClearError and just before ValueEnteringFinished is raised.
		/// </summary>
		bool m_bErrorShown;
		/// <summary>
		/// Delays the error display after a text change; timer1_Tick stops it, so each start gives
		/// one tick.
		/// </summary>
		private System.Windows.Forms.Timer timer1;

		/// <summary>
		/// When true, TextChange validates and shows an error after errorMessageShowingDelay
		/// milliseconds; a delay of 0 shows it at once.
		/// </summary>
		bool showErrorMessageAtTextChange= true;
		int errorMessageShowingDelay = 500;
		/// <summary>
		/// Result of the latest InputOver or TextChange run, read by errorMessageInfo through
		/// timer1_Tick, the Enter/Tab path, OnLeave and ValueIsValidAndSetError.
		/// </summary>
		enumType m_errorType = enumType.noError;

		/// <summary>
		/// When false, empty text makes InputOver fail with emptyText.
		/// </summary>
		bool allowEmptyText;

		/// <summary>
		/// Backing delegates for the three events; the add and remove accessors just forward, and
		/// each raise site checks for null first.
		/// </summary>
		private EventHandler valueEnteringStarted;
		private System.ComponentModel.CancelEventHandler valueEnteringFinished;
		private EventHandler valueEnteringCanceled;

		public event EventHandler ValueEnteringStarted
		{
			add
			{
				valueEnteringStarted += value;
			}
			remove
			{
				valueEnteringStarted -= value;
			}
		}

		public event System.ComponentModel.CancelEventHandler ValueEnteringFinished
		{
			add
			{
				valueEnteringFinished += value;
			}
			remove
			{
				valueEnteringFinished -= value;
			}
		}

		public event EventHandler ValueEnteringCanceled
		{
			add
			{
				valueEnteringCanceled += value;
			}
			remove
			{
				valueEnteringCanceled -= value;
			}
		}


		/// <summary>
		/// Timer and error provider are built before the defaults are set; several assignments
		/// repeat the field initializers. MaxLength 8 passes through the override, which caps at
		/// 15, and m_normalFont keeps the font that ShowNormalText restores after the watermark.
		/// </summary>
		public NumericTextBox()
		{
			InitializeComponent1();
			
			this.FontChanged+=new EventHandler(fontChange);
			
			watermarkText = string.Empty;
			showWatermarkText = true;

			ErrorProvider1 = new System.Windows.Forms.ErrorProvider ();
			ErrorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.AlwaysBlink;


			minimumAllowed = float.MinValue;
			maximumAllowed = float.MaxValue;
			textFormat = "g5";
			showErrorMessageAtTextChange = true;
			MaxLength = 8;
			this.SelectionLength = 0;
			errorMessageShowingDelay = 500;
			m_errorType = enumType.noError;
			allowEqualToMinimumLimit = true;
			AllowEqualToMaximumLimit = true;
			m_toolTip1 = new System.Windows.Forms.ToolTip();
			m_normalFont = (Font)this.Font.Clone ();
		}

		/// <summary>
		/// Same checks as InputOver, but it does not touch m_errorType or the watermark. Empty text
		/// is always invalid here, even when AllowEmptyText is set.
		/// </summary>
		private bool jumpErrorNumber(string string1)
		{
			bool result = false;
			if(string.IsNullOrEmpty(string1))
			{
				result  = false;
			}
			else
			{
				// Type, sign and zero checks must pass before the range is tested; text failing
				// them returns false without a range check.
				if(judgeErrorType(string1) == enumType.noError)
				{
					result = allowLimitValue(string1);
				}
			}
			return result;

		}

		/// <summary>
		/// Full validation used when entry is over: emptiness, type, sign, zero, then range. It
		/// leaves the outcome in m_errorType for errorMessageInfo, and accepted empty text also
		/// switches on the watermark.
		/// </summary>
		private bool InputOver(string string1)
		{
			// Reset first so that an error left from an earlier call cannot reach errorMessageInfo
			// when this call succeeds.
			m_errorType = enumType.noError;
			bool result  = false;
			if(string.IsNullOrEmpty(string1))//judge wether the string1 is empty
			{
				// Accepted empty text turns on the watermark, which clears the Text and so raises
				// TextChanged again.
				if(allowEmptyText)
				{
					result   = true;
					if(showWatermarkText)
					{
						showWaterMarkText(true);
					}
				}
				else
				{
					result  = false;
					m_errorType = enumType.emptyText;
				}
			}
			else//when the string1 is not empty
			{
				// Example: range 0 to 10 with both ends inclusive, text "12": judgeErrorType gives
				// noError, allowLimitValue is false, so the result is false with limitalValue.
				m_errorType  = judgeErrorType(string1);
				if(m_errorType == enumType.noError)
				{
					if(allowLimitValue(string1))
					{
						result  = true;
						m_errorType = enumType.noError;
					}
					else
					{
						result = false;
						m_errorType = enumType.limitalValue;
					}
				}

			}
			return result;
		}

		/// <summary>
		/// First character of the current culture's decimal separator, for example '.' or ','; the
		/// culture is read on each call, so a culture change is picked up on the next keystroke.
		/// </summary>
		static char getDotChar()
		{
			NumberFormatInfo numberFormatInfo1 = CultureInfo.CurrentCulture.NumberFormat;
			string string1 = numberFormatInfo1.NumberDecimalSeparator;
			return string1.ToCharArray()[0];
		}

		/// <summary>
		/// Runs on every TextChanged, programmatic sets included. It first drops any shown error
		/// and the ShowError lock. The silent branch leaves m_errorType at noError and shows
		/// nothing.
		/// </summary>
		private void TextChange(object sender, EventArgs e)
		{
			m_bErrorShown = false;
			errorProviderClear();
			m_errorType = enumType.noError;
			if(!showErrorMessageAtTextChange)
			{
				jumpErrorNumber(this.Text);
			}
			else// ShowErrorMessageAtTextChange
			{
				InputOver(this.Text);
				// With a delay, the message comes from timer1_Tick, which reads m_errorType as it
				// stands when the timer ticks, so a later edit decides what is shown.
				if(ErrorMessageShowingDelay == 0)
				{
					errorMessageInfo(m_errorType);
				}
				else
				{
					timer1.Interval = ErrorMessageShowingDelay;
					timer1.Start();
				}

			}
		}

		/// <summary>
		/// Maps an error kind to a resource message on ErrorProvider1. The kinds are tested by
		/// separate ifs, and since they are distinct values at most one message is set.
		/// </summary>
		private void errorMessageInfo(enumType t_enumType)
		{
			// m_bErrorShown is set by ShowError, so a caller-supplied message is not overwritten by
			// automatic validation until text changes or ClearError runs.
			if(!m_bErrorShown)
			{
				if(t_enumType == enumType.noError)
				{
					errorProviderClear();
					return;
				}
				if(t_enumType == enumType.notFloat)
					ErrorProvider1.SetError(this, NumberTextBoxResource.msgTextIsTooLong);
				if(t_enumType == enumType.emptyText)
					ErrorProvider1.SetError(this,NumberTextBoxResource.msgTextIsEmpty);
				if(t_enumType == enumType.notInteger)
					ErrorProvider1.SetError(this, NumberTextBoxResource.msgMustEnterInteger);
				if(t_enumType == enumType.negativeInteger)
					ErrorProvider1.SetError(this,NumberTextBoxResource.msgCanNotEnterNegativeNumber);
				// The range message has two halves joined by msgAndText. Example: range 0 to 100,
				// both inclusive, zero allowed: msgGreaterThanOrEqualTo + "0" + "，" + msgAndText +
				// msgLessThanOrEqualTo + "100" + "，", with the numbers formatted by the current
				// culture.
				if(t_enumType == enumType.limitalValue)
				{
					string minimumAllowedString = minimumAllowed.ToString();
					string maximumAllowedString = maximumAllowed.ToString();
					if(minimumAllowed == 0f)
					{
						minimumAllowedString = minimumAllowed.ToString();
					}
					else if((minimumAllowed>0f&&minimumAllowed<1f)||(minimumAllowed<0f&&minimumAllowed>-1f))
					{
						minimumAllowedString = minimumAllowed.ToString();
					}
					if(maximumAllowed == 0f)
					{
						maximumAllowedString = maximumAllowed.ToString();
					}
					else if((maximumAllowed>0f&&maximumAllowed<1f)||(maximumAllowed<0f&&maximumAllowed>-1f))
					{
						maximumAllowedString = maximumAllowed.ToString();
					}
					string errorInfoMinimum = string.Empty;
					string errorInfoMaximum = string.Empty;
					if(allowEqualToMinimumLimit)
					{
						if(minimumAllowed == 0f && zeroNotAllowed)
						{
							errorInfoMinimum ="错误524行: "+minimumAllowedString+";";
						}
						else
							errorInfoMinimum = NumberTextBoxResource.msgGreaterThanOrEqualTo+minimumAllowedString+"，";
					}
					else
					{
						errorInfoMinimum = NumberTextBoxResource.msgGreaterThan+minimumAllowedString+";";
					}
					if(allowEqualToMaximumLimit)
					{
						if(maximumAllowed == 0 && zeroNotAllowed)
						{
							errorInfoMaximum = "错误542行 "+maximumAllowedString;
						}
						else
							errorInfoMaximum = NumberTextBoxResource.msgLessThanOrEqualTo+maximumAllowed+"，";
					}
					else
					{
						errorInfoMaximum = "错误553行 "+maximumAllowedString+";";
					}
					ErrorProvider1.SetError(this, errorInfoMinimum+NumberTextBoxResource.msgAndText+errorInfoMaximum);
				}
				if(t_enumType == enumType.zero)
					ErrorProvider1.SetError(this,NumberTextBoxResource.msgCanNotEnterZero);
			}
		}
		 
		/// <summary>
		/// Treats Tab without Ctrl, and PageUp, PageDown, End and Home, as input keys, so they
		/// reach the control instead of moving focus; this is how Tab gets to keyPress and triggers
		/// validation. Alt combinations and Esc in multiline mode go to the base rules or are
		/// refused.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			if((keyData & Keys.Alt) == Keys.Alt)
				return base.IsInputKey(keyData);
	
			switch(keyData & Keys.KeyCode)
			{
				case Keys.Tab:
					return ((keyData & Keys.Control) == 0);
				case Keys.Escape:
					if(Multiline)
						return false;
					return base.IsInputKey(keyData);
				case Keys.Prior:
				case  Keys.Next:
				case Keys.End:
				case Keys.Home:
					return true;
				default:
					return base.IsInputKey(keyData);
			}
		}
		/// <summary>
		/// First-stage filter for keyPress: digits (char.IsNumber also accepts other Unicode
		/// numerals), '-', the decimal separator, Backspace, Tab, Enter, Escape and four control
		/// codes that keyPress handles. Anything else returns false and the key is swallowed.
		/// </summary>
		static private bool charType(char t_char)
		{
			bool result = false;
			if(char.IsNumber(t_char))
			{
				result = true;
			}
			if(t_char == '-'||t_char == getDotChar())
			{
				result = true;
			}
			if(t_char == (char)Keys.Back || t_char == (char)Keys.Tab || t_char == (char)Keys.Enter)
			{
				result = true;
			}
			if(t_char == (char)22 || t_char == (char)3 || t_char == (char)Keys.Enter || t_char == (char)24 || t_char == (char)26 || t_char == (char)Keys.Escape)
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Decides per character whether the key reaches the base TextBox. For paste, '-' and the
		/// decimal separator it builds the candidate text by replacing the current selection.
		/// Example: Text "12", caret at 1, '.' gives "1.2", which parses, so the key is let
		/// through.
		/// </summary>
		private void keyPress(KeyPressEventArgs e)
		{
			string candidateText = string.Empty;
			// Marked handled up front, so every key is dropped unless a branch below approves it.
			e.Handled = true;


			if(charType(e.KeyChar))
			{

				// These three control codes go to the base control with no numeric check.
				if(e.KeyChar == 26)
				{
					e.Handled = false;
				}
				else
					if(e.KeyChar == 3)
					{
						e.Handled = false;
					}
					else
						if(e.KeyChar == 24)
						{
							e.Handled = false;
						}
						else	
							if(e.KeyChar == 22)
							{
								// Code 22 is treated as paste: the clipboard text must pass the
								// character screen, and the text that would result must pass
								// jumpFormatMethod.
								string textToPaste  = Clipboard.GetText();
								if(allowCharsCountBeforePaste(textToPaste))
								{
									candidateText = this.Text.Substring(0,this.SelectionStart)+ textToPaste+this.Text.Substring(this.SelectionStart+this.SelectionLength,this.Text.Length-(this.SelectionStart+this.SelectionLength));
            							
									if(jumpFormatMethod(candidateText))
									{
										e.Handled = false;
									}
								}
							}
							else
							{
								// A minus is rejected outright when negatives are banned;
								// otherwise the resulting text must be acceptable, so "1" becoming
								// "1-" is refused.
								if(e.KeyChar =='-')
								{
									if(!negativeNotAllowed)
									{
										candidateText = string.Concat(this.Text.Substring(0, this.SelectionStart), e.KeyChar, this.Text.Substring(this.SelectionStart + this.SelectionLength, this.Text.Length - (this.SelectionStart + this.SelectionLength)));
            							
										if(jumpFormatMethod(candidateText))
										{
											e.Handled = false;
										}
              
									}
								}
								else
									if(e.KeyChar == getDotChar())
									{
										candidateText = string.Concat(this.Text.Substring(0, this.SelectionStart), e.KeyChar, this.Text.Substring(this.SelectionStart + this.SelectionLength, this.Text.Length - (this.SelectionStart + this.SelectionLength)));
            							
										if(jumpFormatMethod(candidateText))
										{
											e.Handled = false;
										}
									}
									else
										if(e.KeyChar==(char)Keys.Back)
										{
											// With no selection, Backspace is kept only if the
											// caret is past the first character; with a selection
											// it is let through.
											if(this.SelectionLength == 0)
											{
                
												if(this.SelectionStart > 0)
												{
													candidateText = this.Text.Substring(0,this.SelectionStart -1);
													if(!this.Text.Equals(candidateText))
													{
														e.Handled = false;
													}
												}
											}
											else
											{
												e.Handled = false;
											}
										}
										else
											if(e.KeyChar == System.Convert.ToChar(System.Windows.Forms.Keys.Tab )|| e.KeyChar == System.Convert.ToChar(System.Windows.Forms.Keys.Enter))
											{
												// On a failed check the error shows at once whatever
												// the delay, and the key stays handled, so Tab does
												// not move focus away from invalid input.
												if(InputOver(this.Text) == false)
												{
													errorMessageInfo(m_errorType);
												}
												else 
												{
													e.Handled = true;
													// ValueEnteringFinished fires only if editing
													// actually started (m_bEntering). Setting Cancel in the
													// handler keeps focus here and leaves m_bEntering set,
													// so the next Enter raises the event again.
													if(m_bEntering &&this.valueEnteringFinished!=null)
													{
														System.ComponentModel.CancelEventArgs e1=new System.ComponentModel.CancelEventArgs();
														m_bErrorShown = false;
														this.valueEnteringFinished(this, e1);
														if(e1.Cancel) 
														{
															this.Focus();
														} 
														else
														{
															m_bEntering =  false;
															if(this.controlToFocusOnLeave!=null)
															{
																this.controlToFocusOnLeave.Focus();
															}
														}
													}
													else
													{
														if(this.controlToFocusOnLeave!=null)
														{
															this.controlToFocusOnLeave.Focus();;												
														}
													}
												}
											}
											else
												if(e.KeyChar == (char)Keys.Escape)//Esc
												{
													e.Handled = false;
												}
												else
												{
													// Digits land here and go through without parsing
													// the candidate; MaxLength and the later validation
													// bound them.
													e.Handled = false;
												}
											

							}
		
			}
			// ValueEnteringStarted is raised once per editing session, on the first accepted
			// character that is not Tab, Enter or Esc. m_bEntering stays set until the entry is
			// finished, cancelled or the control is left.
			if((!m_bEntering)&&(e.KeyChar != System.Convert.ToChar(System.Windows.Forms.Keys.Tab) && e.KeyChar != System.Convert.ToChar(System.Windows.Forms.Keys.Enter) && e.KeyChar != (char)Keys.Escape)&&(!e.Handled))
			{
				m_bEntering  = true;
				if(valueEnteringStarted!=null)
				{
					valueEnteringStarted (this, new EventArgs ());
				}
			}
		}
		private static string getPatternString(int Val)
		{
			return "";
		}
		/// <summary>
		/// Accepts text that may still be mid-entry: a lone decimal separator unless integers only,
		/// a lone '-' unless negatives are banned. Otherwise judgeCharError must parse it; it
		/// ignores zero and range, so "0" can be typed. Example: negatives banned, "-5" gives
		/// negativeInteger and is refused.
		/// </summary>
		private bool jumpFormatMethod(string t_string)
		{
			string string1 = getDotChar().ToString();
			string minusString = "-";
			bool result = false;
			if(string.IsNullOrEmpty(t_string)) 
			{
				result = false;
			}
			else if(t_string == string1)
			{
				result = !allowIntegersOnly;
			}
			else if(t_string == minusString)
			{
				result = ! negativeNotAllowed;
			}
			else if(t_string == getPatternString(11))
			{
				result = true;
			}
			else
				if(t_string == getPatternString(3)+string1)
			{
				if(negativeNotAllowed || allowIntegersOnly)
				{
					if(negativeNotAllowed)
					{
						result =  false;;
					}
					else
						if(allowIntegersOnly)
					{
						result =  false;
					}
				}
				else
				{
					result = true;
				}
			}
			else
				if(t_string == getPatternString(11)+string1)
			{
				result =  !allowIntegersOnly;
			}
			else
			{
				if(judgeCharError(t_string) == enumType.noError)
				{
					result = true;
				}
			}

			return result;
		}
		/// <summary>
		/// //////////////////Textbox性质
		/// </summary>
		/// 
		[System.ComponentModel.Category("Numeric Formating")]


		public string TextFormat
		{
			// Reformats the current text with the new format when it parses; empty or non-numeric
			// text is left as is. Example: "3.14159" with "g3" becomes "3.14", and that raises
			// TextChanged and validation.
			get
			{
				return textFormat;
			}
			set
			{
				textFormat = value;
				float t_float;
				if(float.TryParse(this.Text,out t_float))
				{
					this.Text = t_float.ToString(textFormat,CultureInfo.CurrentCulture);
				}
			}
		}

		[System.ComponentModel.Category("Numeric Formating")]


		public Color TextBoxBackgroundColor
		{
			get
			{
				return  BackColor;
			}
			set
			{
				this.BackColor = value;
			}
		}


		[System.ComponentModel.Category("Numeric Formating")]


		public float MaximumAllowed
		{
			get
			{
				return maximumAllowed;
			}
			set
			{
				// The limit is rounded through textFormat and parsed back. Example with "g5":
				// 123456.7 becomes "1.2346E+05" and is stored as 123460.
				maximumAllowed = float.Parse(value.ToString(textFormat));
			}
		}
		[System.ComponentModel.Category("Numeric Formating")]
		public float MinimumAllowed
		{
			get
			{
				return minimumAllowed;
			}
			set
			{
				// Rounded the same way as MaximumAllowed, so with "g5" a minimum of 0.000123456 is
				// stored as 0.00012346.
				minimumAllowed = float.Parse(value.ToString(textFormat));
			}
		}
		[System.ComponentModel.Category("Numeric Formating")]
		public bool AllowIntegersOnly
		{
			get
			{
				return allowIntegersOnly;
			}
			set
			{
				allowIntegersOnly = value;
			}
		}
		[System.ComponentModel.Category("Numeric Formating")]
		public bool NegativeNotAllowed
		{
			get
			{
				return negativeNotAllowed;
			}
			set
			{
				negativeNotAllowed = value;
			}
		}
		[System.ComponentModel.Category("Numeric Formating")]
		public bool ZeroNotAllowed
		{
			get
			{
				return zeroNotAllowed;
			}
			set
			{
				zeroNotAllowed = value;
			}
		}


		bool showScientificNotations;
		[System.ComponentModel.Category("Numeric Formating")]
		public bool ShowScientificNotations
		{
			get
			{
				return showScientificNotations;
			}
			set
			{
				showScientificNotations = value;
			}
		}



		[System.ComponentModel.Category("Numeric Formating")]
		public float TextBoxValue
		{
			get
			{
				// Unparsable or empty text reads as 0, so "0" and an empty box give the same
				// value.
				float lo;
				if(float.TryParse(this.Text,out lo))
				{
					return lo; 
				}
				else
				{
					return 0;
				}
			}
			set
			{
				showWaterMarkText(false);
				string valueString = string.Empty;
				// In integer mode the value is truncated toward zero: 3.9 gives "3", -3.9 gives
				// "-3". Text is written only when it differs, so an equal value raises no
				// TextChanged; a timer1 run started by that TextChanged can still show an error
				// after the clear below.
				if(allowIntegersOnly)
				{
					valueString = ((int)value).ToString(CultureInfo.CurrentCulture);
				}
				else
				{
					valueString = getFullValueString(value);
				}
				if(this.Text != valueString)
				{
					this.Text = valueString;
					this.Refresh();
					if(this.Focused)
					{
						Selectall();
					}
					errorProviderClear();
				}
			}
		}
	

		public bool ShowErrorMessageAtTextChange
		{ 
			get
			{
				return showErrorMessageAtTextChange;
			}
			set
			{
				showErrorMessageAtTextChange=value;
			}
		}
        
		public int ErrorMessageShowingDelay
		{ 
			get
			{
				return errorMessageShowingDelay;
			}
			set
			{
				errorMessageShowingDelay=value;
			}
		}

		[System.ComponentModel.Category("Numeric Formating")]
		public bool ValueIsValidAndSetError
		{
			get
			{
				
				// Has side effects: it overwrites m_errorType, shows the error unless ShowError
				// holds the lock, and for accepted empty text turns on the watermark.
				bool	isValid = InputOver(this.Text);
				errorMessageInfo(m_errorType);
				return isValid;
			}
		}
		[System.ComponentModel.Category("Numeric Formating")]
		public bool ValueIsValid
		{
			get
			{
				// Clears the shown error but checks with jumpErrorNumber, so empty text counts as
				// invalid here even when AllowEmptyText is set.
				errorProviderClear();
				return  jumpErrorNumber(this.Text);
			}
		}

		public bool AllowEmptyText
		{
			get
			{
				return allowEmptyText;
			}
			set
			{
				allowEmptyText = value;
			}
		}
		private System.Windows.Forms.ToolTip m_toolTip1;

		/// <summary>
		/// Write-only; this control receives focus after a successful finish via Enter/Tab or
		/// saveInput, unless a ValueEnteringFinished handler cancels.
		/// </summary>
		public System.Windows.Forms.Control ControlToFocusOnLeave
		{
			set
			{
				controlToFocusOnLeave = value;
			}
		}
		bool allowEqualToMinimumLimit;

		public bool AllowEqualToMinimumLimit
		{ 
			get
			{
				return allowEqualToMinimumLimit;
			}
			set
			{
				allowEqualToMinimumLimit=value;
			}
		}

		bool allowEqualToMaximumLimit;
        
		public bool AllowEqualToMaximumLimit
		{ 
			get
			{
				return allowEqualToMaximumLimit;
			}
			set
			{
				allowEqualToMaximumLimit=value;
			}
		}
		public string Tooltip
		{ 
			get
			{
				return m_toolTip1.GetToolTip(this);
			}
			set
			{
				m_toolTip1.SetToolTip(this,value);
			}
		}
		
		bool showWatermarkText;

		public bool ShowWatermarkText
		{ 
			get
			{
				return showWatermarkText;
			}
			set
			{
				showWatermarkText=value;
			}
		}
		string watermarkText;

		public string WatermarkText
		{ 
			get
			{
				return watermarkText;
			}
			set
			{
				// Assigning while the watermark is empty stores the value; assigning while one is
				// set clears it instead. Example: "A" then "B" leaves "", and a third assignment
				// "B" stores "B".
				if(string.IsNullOrEmpty(watermarkText))
				{
					watermarkText=value;
				}
				else
					watermarkText=string.Empty;
			}
		}

		public override int MaxLength
		{ 
			get
			{
				return base.MaxLength;
			}
			set
			{
				// Example: 20 is stored as 15, while 8 is kept.
				if(value>15)
				{
					base.MaxLength=15;
				}
				else
					base.MaxLength = value;
			}
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( this.components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



		private System.ComponentModel.Container components = null;
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// Left empty so the base event is not raised; OnMouseDown assigns a fresh menu on every
		/// right-click, and ContextMenuChanged subscribers are not told.
		/// </summary>
		protected override void OnContextMenuChanged(EventArgs e)
		{
					
		}

		protected override void OnContextMenuStripChanged(EventArgs e)
		{
		
		}
		/// <summary>
		/// Replaces the selection with nothing via Paste, so the key filter is bypassed while
		/// TextChanged validation still runs.
		/// </summary>
		private void delete(object sender, EventArgs e)
		{
			if(this.SelectionLength>0)
			{
				this.Paste(string.Empty);
				
				if(m_bEntering == false)
				{
					m_bEntering = true;
					if(this.valueEnteringStarted!=null)
					{
						this.valueEnteringStarted(this, new EventArgs());
					}
				}
			}
		}

		/// <summary>
		/// The caret is put back where the selection began after the base cut.
		/// </summary>
		private void Cut(object sender, EventArgs e)
		{
			if(this.SelectionLength>0)
			{
				int iSelStar = this.SelectionStart;
				base.Cut();
				this.SelectionStart = iSelStar;
				if(m_bEntering==false)
				{
					m_bEntering=true;
					if(this.valueEnteringStarted!=null)
					{
						this.valueEnteringStarted(this, new EventArgs());
					}
				}
			}
		}

		/// <summary>
		/// Clipboard text must pass the character screen and parse as a float. The candidate is
		/// built from the parsed value's default string, while base.Paste inserts the raw clipboard
		/// text.
		/// </summary>
		private void paste(object sender, EventArgs e)
		{
			string text  = Clipboard.GetText();
			if(allowCharsCountBeforePaste(text))
			{
				float d;
				if(float.TryParse(text,out d))
				{
					string candidateText = this.Text.Substring(0,this.SelectionStart)+d+this.Text.Substring(this.SelectionStart+this.SelectionLength,this.Text.Length-(this.SelectionStart+this.SelectionLength));
            							
					if(jumpFormatMethod(candidateText))
					{
						base.Paste();
						if(m_bEntering==false)
						{
							m_bEntering=true;
							if(this.valueEnteringStarted!=null)
							{
								this.valueEnteringStarted(this, new EventArgs());
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Empty text fails, as does any '+'. A '-' fails when negatives are banned or the caret is
		/// not at the start. Example: "12-3" with the caret at 0 passes here, and parsing then
		/// decides.
		/// </summary>
		private bool allowCharsCountBeforePaste(string t_string)
		{
			bool result = false;
			if(t_string.Length >0)
			{
				result = true;
			}
			for(int i = 0;i<t_string.Length;i++)
			{
				if(t_string[i] == '+')
				{
					result = false;
					break;
				}
				else if(t_string[i] =='-')
				{
					if(negativeNotAllowed)
					{
						result = false;
						break;
					}
					if(this.SelectionStart != 0)
					{
						result = false;
						break;
					}
				}
			}
			return result;
		}
		private void copy(object sender, EventArgs e)
		{
			if(this.SelectionLength>0)
			{
				// The caret is put back at the selection start after copying.
				int iSelStar = this.SelectionStart;
				this.Copy();
				this.SelectionStart = iSelStar;
			}
		}

		private void selectAllText(object sender, EventArgs e)
		{
			Selectall();
		}

		private void undo(object sender, EventArgs e)
		{
			this.Undo();
		}
		/// <summary>
		/// Any mouse press leaves watermark mode. A right-click builds a new menu each time, in the
		/// order Undo, Cut, Copy, Paste, Delete, Select All, and does not call base.OnMouseDown, so
		/// MouseDown subscribers do not see right-clicks.
		/// </summary>
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			showWaterMarkText(false);
			if(e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				this.Focus();
				System.Windows.Forms.ContextMenu contextMenu1 = new System.Windows.Forms.ContextMenu();
				System.Windows.Forms.MenuItem menu1=new System.Windows.Forms.MenuItem(NumberTextBoxResource.Cut,new EventHandler(Cut));
				System.Windows.Forms.MenuItem menu2=new System.Windows.Forms.MenuItem(NumberTextBoxResource.Copy,new EventHandler(copy));
				System.Windows.Forms.MenuItem menu3=new System.Windows.Forms.MenuItem(NumberTextBoxResource.Paste,new EventHandler(paste));
				System.Windows.Forms.MenuItem menu4=new System.Windows.Forms.MenuItem(NumberTextBoxResource.Delete,new EventHandler(delete));
				System.Windows.Forms.MenuItem menu5=new System.Windows.Forms.MenuItem(NumberTextBoxResource.SelectAllText,new EventHandler(selectAllText));
				System.Windows.Forms.MenuItem menu6=new System.Windows.Forms.MenuItem(NumberTextBoxResource.Undo,new EventHandler(undo));
				contextMenu1.MenuItems.Add(menu6);
				contextMenu1.MenuItems.Add(menu1);
				contextMenu1.MenuItems.Add(menu2);
				contextMenu1.MenuItems.Add(menu3);
				contextMenu1.MenuItems.Add(menu4);
				contextMenu1.MenuItems.Add(menu5);
				menu3.Enabled = true;
				// Undo is offered only during an editing session.
				if(m_bEntering)
				{ 
					menu6.Enabled = true;
				}
				else
				{
					menu6.Enabled = false;
				}
				if(this.SelectionLength>0)
				{
					menu1.Enabled = true;
					menu2.Enabled = true;
					menu4.Enabled = true;
				}
				else
				{
					menu1.Enabled = false;
					menu2.Enabled = false;
					menu4.Enabled = false;
				}
				// Select All is enabled only while part of the text is unselected.
				if(this.SelectionLength<this.Text.Length)
				{
					menu5.Enabled = true;
				}
				else
				{
					menu5.Enabled = false;
				}
				// Assigning ContextMenu during the press lets the new menu be the one shown for
				// this click.
				this.ContextMenu = contextMenu1;
			}
			else
			{
				// A double-click selects everything before the base handling.
				if(e.Clicks==2)
				{
					this.Selectall();
				}
				base.OnMouseDown(e);
			}
		}


		/// <summary>
		/// keyPress decides first; the KeyPress event is raised only for keys it let through.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			keyPress(e);
			if (!e.Handled )
			{
				base.OnKeyPress(e);
			}
		}
		/// <summary>
		/// Wires TextChanged to TextChange; the 60 ms interval is replaced by
		/// ErrorMessageShowingDelay before each start.
		/// </summary>
		private void InitializeComponent1()
		{
			this.m_IContainer1 = new System.ComponentModel.Container();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(m_IContainer1);
			this.timer1 = new System.Windows.Forms.Timer(m_IContainer1);   
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
			this.SuspendLayout();
        
			this.timer1.Interval = 60;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			this.TextChanged += new System.EventHandler(this.TextChange);
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Only the Escape branch taken outside a session calls base.OnKeyDown, so KeyDown
		/// subscribers see no other keys.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			showWaterMarkText(false);
			// Delete raises ValueEnteringStarted on each accepted press, without checking
			// m_bEntering first; at the end of the text with no selection it does nothing.
			if(e.KeyData ==  Keys.Delete )
			{
				if(this.SelectionLength == 0)
				{
					if(this.SelectionStart < this.Text.Length)
					{
						e.Handled = false;
						m_bEntering = true;
						if(this.valueEnteringStarted!=null)
						{
							this.valueEnteringStarted(this, new EventArgs());
						}
					}
				}
				else
				{
					e.Handled = false;
					m_bEntering = true;
					if(this.valueEnteringStarted!=null)
					{
						this.valueEnteringStarted(this, new EventArgs());
					}
				}
			}
			else if(e.KeyData == Keys.Escape )
			{
				// Esc during a session ends it with ValueEnteringCanceled but leaves the text as
				// it is.
				if(!m_bEntering)
				{
					System.Windows.Forms.KeyEventArgs ke = new KeyEventArgs(e.KeyData);
					base.OnKeyDown(ke);
					return;
				}
				m_bEntering = false;
				if(this.valueEnteringCanceled!=null)
				{
					this.valueEnteringCanceled(this, new EventArgs());
				}
			}
			else
			{

				if((e.KeyCode ==System.Windows.Forms.Keys.Left)||(e.KeyCode ==System.Windows.Forms.Keys.Right)||(e.KeyCode ==System.Windows.Forms.Keys.Up)||(e.KeyCode ==System.Windows.Forms.Keys.Down)||(e.KeyCode ==System.Windows.Forms.Keys.Home)||(e.KeyCode ==System.Windows.Forms.Keys.End))
				{
					e.Handled = false;
				}
			}
		}
		/// <summary>
		/// Left empty, so KeyUp is not raised to subscribers.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			
		}
		/// <summary>
		/// Final type check. In integer mode "1.5" and values outside int range give notInteger. A
		/// negative float is also reported as negativeInteger. Sign is tested before zero, so "-0"
		/// as a float is not flagged as negative and, with zeroNotAllowed, gives zero.
		/// </summary>
		private enumType judgeErrorType(string t_string)
		{
			enumType enumType1 = enumType.noError;
			if(allowIntegersOnly)
			{
				int intValue;
				if(!int.TryParse(t_string,out intValue))
				{
					enumType1 = enumType.notInteger;
				}
				else
				{
					if(negativeNotAllowed&&intValue<0)
					{
						enumType1 = enumType.negativeInteger;
					}
					else if(zeroNotAllowed&&intValue==0)
					{
						enumType1 = enumType.zero;
					}
				}
			}
			else
			{
				float floatValue;
				if(!float.TryParse(t_string,out floatValue))
				{
					enumType1 = enumType.notFloat;
				}
				else
				{
					if(negativeNotAllowed&&(floatValue<0f))
					{
						enumType1 = enumType.negativeInteger;
					}
					else if(zeroNotAllowed&&(floatValue==0f))
					{
						enumType1 = enumType.zero;
					}
				}
			}
			return enumType1;
		}
		/// <summary>
		/// Same as judgeErrorType without the zero test, so it suits partial entry.
		/// </summary>
		private enumType judgeCharError(string t_string)
		{
			enumType enumType1 = enumType.noError;
			if(allowIntegersOnly)
			{
				int intValue;
				if(!int.TryParse(t_string,out intValue))
				{
					enumType1 = enumType.notInteger;
				}
				else
				{
					if(negativeNotAllowed&&intValue<0)
					{
						enumType1 = enumType.negativeInteger;
					}

				}
			}
			else
			{
				float floatValue;
				if(!float.TryParse(t_string,out floatValue))
				{
					enumType1 = enumType.notFloat;
				}
				else
				{
					if(negativeNotAllowed&&(floatValue<0f))
					{
						enumType1 = enumType.negativeInteger;
					}

				}
			}
			return enumType1;
		}
		/// <summary>
		/// In integer mode the int is compared with the float limits after conversion to float.
		/// Example: minimum 1 with allowEqualToMinimumLimit false rejects "1" and accepts "2".
		/// </summary>
		private bool allowLimitValue(string t_string)
		{
			bool result = false;
			if(allowIntegersOnly)
			{
				int intValue;
				if(int.TryParse(t_string,out intValue)
					&&((allowEqualToMinimumLimit&&intValue>=minimumAllowed)
					|| (!allowEqualToMinimumLimit&&intValue>minimumAllowed))&&((allowEqualToMaximumLimit&&intValue<=maximumAllowed)
					|| (!allowEqualToMaximumLimit&&intValue<maximumAllowed)))
				{
					result = true;
				}
			}
			else
			{
				float floatValue;
				if(float.TryParse(t_string,out floatValue)&&((allowEqualToMinimumLimit&&floatValue>=minimumAllowed)||(!allowEqualToMinimumLimit&&floatValue>minimumAllowed))&&((allowEqualToMaximumLimit&&floatValue<=maximumAllowed)|| (!allowEqualToMaximumLimit&&floatValue<maximumAllowed)))
				{
					result = true;
				}
			}
			return result;
		}
		private void errorProviderClear()
		{
			ErrorProvider1.Clear();
		}
		/// <summary>
		/// Acts only during a session and clears m_bEntering before checking. A failed check raises
		/// ValueEnteringCanceled without showing an error. Unlike the Enter path, a handler's
		/// Cancel leaves the session closed.
		/// </summary>
		private void saveInput()
		{
			if(m_bEntering)
			{
				m_bEntering=false;
				if(InputOver(this.Text))
				{
					if(this.valueEnteringFinished!=null)
					{
						System.ComponentModel.CancelEventArgs e1=new System.ComponentModel.CancelEventArgs();
						m_bErrorShown = false;
						this.valueEnteringFinished(this, e1);
						if(e1.Cancel) 
						{
							this.Focus();
						} 
						else
						{
							if(this.controlToFocusOnLeave!=null)
							{
								this.controlToFocusOnLeave.Focus();
							}
						}
					}
					else
					{
						if(this.controlToFocusOnLeave!=null)
						{
							this.controlToFocusOnLeave.Focus();;												
						}
					}
				}
				else
				{
					if(valueEnteringCanceled!=null)
					{
						valueEnteringCanceled(this,new EventArgs());
					}
				}
			}
		}
		/// <summary>
		/// The plain format result is used when scientific output is wanted or the format does not
		/// start with lowercase 'g'; for example "G5" is never expanded.
		/// </summary>
		string getFullValueString(float t_float)
		{
			string str = t_float.ToString(textFormat,CultureInfo.CurrentCulture);
			if(showScientificNotations||string.IsNullOrEmpty(textFormat)||textFormat.Length<=0||textFormat[0]!='g')
			{
				return str;
			}
			return getFullValueStringWithoutScientificNotations(t_float);
		}
		/// <summary>
		/// Index of the first 'e', else the first 'E', else -1.
		/// </summary>
		static int getSubscriptOfEorE(string t_string)
		{
			int index = -1;
			if(t_string.Contains("e"))
			{
				index = t_string.IndexOf('e');
			}
			else if(t_string.Contains("E"))
			{
				index = t_string.IndexOf('E');
			}
			return index;
		}
		/// <summary>
		/// Expands a negative-exponent string. With a '.' culture and zero banned, "1.2345e-05"
		/// gives "0.0000" from the exponent plus the mantissa digits "123450", so "0.0000123450".
		/// Otherwise the value is rounded to digits-1 decimals, so 0.000012345 under "g5" becomes
		/// "0".
		/// </summary>
		string fullValueStringAfterScientificString(string t_string,int t_int, float t_float)
		{
			string str = string.Empty;
			if(zeroNotAllowed)
			{
				str = fullValueStringAfterScientificString1(t_string, t_int);
				string mantissaText = t_string.Remove(t_int);
				float floatValue;
				if(float.TryParse(mantissaText,out floatValue))
				{
					string result = floatValue.ToString("0.00000",CultureInfo.CurrentCulture);
					if(result =="0.00000")
					{
						str = str.Remove(str.Length-1,1);
					}
					else
					{
						str+=result.Replace(getDotChar().ToString(),string.Empty);
					}
				}
			}
			else
			{
				// The digit count comes from the format: "g5" gives 5, and the rounding keeps 4
				// decimals.
				string TextFormatAfterE = textFormat.Substring(1);
				int TextFormatFloat  = 0;
				if(int.TryParse(TextFormatAfterE,out TextFormatFloat) && TextFormatFloat>0)
				{
					float floatValue = (float) System.Math.Round(t_float, TextFormatFloat-1);
					if(floatValue==0)
					{
						str = "0";
					}
					else
					{
						str = floatValue.ToString("F"+(TextFormatFloat-1),CultureInfo.CurrentCulture);
					}
				}
			}
			return str;
		}
		/// <summary>
		/// Needs at least one character after the exponent sign; exponent 5 gives "0" + separator +
		/// four zeros.
		/// </summary>
		static string fullValueStringAfterScientificString1(string t_string,int t_int)
		{
			string str = string.Empty;
			if(t_int+2<t_string.Length)
			{
				string TextFormatAfterE = t_string.Substring(t_int+2);
				int TextFormatFloat = 0;
				if(int.TryParse(TextFormatAfterE,out TextFormatFloat))
				{
					str = "0"+getDotChar();
					for(int indexNumberK = 0;indexNumberK<TextFormatFloat-1;indexNumberK++)
					{
						str+="0";
					}
				}
			}
			return str;
		}
		/// <summary>
		/// A negative exponent is expanded; a positive one switches to six fixed decimals, so
		/// 123456 under "g5" becomes "123456.000000". Text without an exponent is returned
		/// unchanged.
		/// </summary>
		string getFullValueStringWithoutScientificNotations(float t_float)
		{
			string formattedText = t_float.ToString(textFormat,CultureInfo.CurrentCulture);
			int index= getSubscriptOfEorE(formattedText);
			string fullText = formattedText;
			if(index>=0&&(index+1<formattedText.Length))
			{
				if(formattedText[index+1]=='-')
				{
					fullText= fullValueStringAfterScientificString(formattedText,index,t_float);
				}
				else
				{
					// Programmatic Text is not cut by MaxLength, so results like this can run past
					// 15 characters.
					fullText = t_float.ToString("0.000000",CultureInfo.CurrentCulture);
				}
			}
			return fullText;
		}


		Font m_normalFont;
        
		/// <summary>
		/// Acts only when the requested state differs from m_bWatermarkShown.
		/// </summary>
		private void showWaterMarkText(bool t_bool)
		{
			if(t_bool!=m_bWatermarkShown)
			{
				if(t_bool)
				{
					showWaterMarkText();
				}
				else
				{
					ShowNormalText();
				}
			}
		}
		/// <summary>
		/// Runs only while UserPaint is set, that is in watermark mode. It draws half-transparent
		/// gray text at the top-left: the watermark when shown, else the current Text.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			if(!this.Focused && ShowWatermarkText)
			{
				Font font = new Font(this.Font.FontFamily, this.Font.Size, this.Font.Style, this.Font.Unit);
				int alpha = 127;
				SolidBrush brush = new SolidBrush(Color.FromArgb(alpha, Color.Gray));//设置半透明
				e.Graphics.DrawString(m_bWatermarkShown?WatermarkText:this.Text, font, brush, new PointF(0, 0));
                
				base.OnPaint(e);
			}
		}
		bool m_bWatermarkShown;
        
		/// <summary>
		/// Clearing Text raises TextChanged, and so a validation of the empty text; UserPaint hands
		/// drawing to OnPaint.
		/// </summary>
		private void showWaterMarkText()
		{
			if(showWatermarkText)
			{
				this.Text = string.Empty;

				this.SetStyle(ControlStyles.UserPaint, true);
				m_bWatermarkShown = true;
				this.Refresh();
			}
		}
		/// <summary>
		/// The font is rebuilt from the saved m_normalFont with character set 0, which in turn
		/// raises FontChanged and re-saves it.
		/// </summary>
		private void ShowNormalText()
		{
			m_bWatermarkShown = false;
			this.SetStyle(ControlStyles.UserPaint, false);
			if(m_normalFont != null)
			{
				this.Font = new Font(m_normalFont.FontFamily,m_normalFont.Size,m_normalFont.Style,m_normalFont.Unit,0);
			}
		}
		

		// The text the box held when it was entered, given back on leaving when the entry is refused
		// (TextBox.Undo gives "" under Mono where the entry was typed over a selection).
		string m_sEnterText;
		/// <summary>
		/// Saved on every entry, so the restore in OnLeave goes back to the value from this visit.
		/// </summary>
		protected override void OnEnter(EventArgs e)
		{
			m_sEnterText = this.Text;
			base.OnEnter(e);
		}

		protected override void OnLeave(EventArgs e)
		{
			// The session is closed without raising ValueEnteringFinished or
			// ValueEnteringCanceled, and the error shows at once whatever the delay setting.
			m_bEntering = false;
			if(!this.InputOver(this.Text))
			{
				errorMessageInfo(m_errorType);
				// ValueIsValidAndSetError validates the same text again, so the old text comes
				// back whenever the first check failed.
				if(!ValueIsValidAndSetError)
				{
					this.Text = m_sEnterText;
				}
			}
			base.OnLeave(e);
		}
		/// <summary>
		/// Runs the full check and updates m_errorType without showing a message.
		/// </summary>
		public bool InputOver()
		{
			return InputOver(this.Text);
		}



		private void sendMessage1()
		{
			SendMessage(this.Handle,514,IntPtr.Zero,(IntPtr)(-this.Size.Width));
		}
		private void sendMessage2()
		{
			SendMessage(this.Handle,514,IntPtr.Zero,(IntPtr)this.Size.Width);
		}
		private void sendMessage3()
		{
			SendMessage(this.Handle,513,IntPtr.Zero,(IntPtr)this.Size.Width);
		}
		private void sendMessage4()
		{
			SendMessage(this.Handle,512,(IntPtr)this.Size.Width,(IntPtr)(-this.Size.Width));
		}
        
		/// <summary>
		/// Selects the text by sending the native control a fixed sequence of messages built from
		/// its width, instead of calling TextBox.SelectAll.
		/// </summary>
		private void Selectall()
		{
			sendMessage3();
			sendMessage2();
			sendMessage3();
			sendMessage4();
			sendMessage1();
		}

		/// <summary>
		/// Shows the error state current at tick time, then stops, so there is one display per
		/// start.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			errorMessageInfo(m_errorType);
			timer1.Stop();
		}
		/// <summary>
		/// Keeps m_normalFont matching each new font, so leaving the watermark restores the latest
		/// one.
		/// </summary>
		private void fontChange(object sender,EventArgs e)
		{
			m_normalFont = (Font)this.Font.Clone ();
		}

		/************************************************************************/
		/* 静态方法 ValidateTextBoxes                                           */
		/************************************************************************/

		public static bool ValidateTextBoxes(params NumericTextBox[] textBoxes)
		{
			// Checks every box without stopping at the first failure and shows no messages; an
			// empty array gives true.
			bool result = true;
			for(int index = 0; index < textBoxes.Length; index++)
			{
				textBoxes[index].errorProviderClear();
				if(!(textBoxes[index].ValueIsValid))
				{
					result = false;
				}
			}
			return result;
		}


		/************************************************************************/
		/* 静态方法 ValidateTextBoxesAndShowError                               */
		/************************************************************************/

		public static bool ValidateTextBoxesAndShowError(params NumericTextBox[]textBoxes)
		{
			// Every box is checked, so each invalid one shows its own error; empty text here
			// follows AllowEmptyText.
			bool result = true;
			for(int index = 0; index < textBoxes.Length; index++)
			{
				if(!(textBoxes[index].ValueIsValidAndSetError))
				{
					result = false;
				}
			}
			return result;
		}
		/// <summary>
		/// Also lifts the lock set by ShowError, so automatic messages resume.
		/// </summary>
		public void ClearError()
		{
			m_bErrorShown = false;
			errorProviderClear();
		}
		/// <summary>
		/// The message stays until text changes, ClearError runs or a finish event is about to be
		/// raised.
		/// </summary>
		public void ShowError(string errorMessage)
		{
			m_bErrorShown = true;
			this.ErrorProvider1.SetError(this, errorMessage);
		}

		/************************************************************************/
		/* 静态方法 PerformValueEnteringFinishOnTextBoxes                       */
		/************************************************************************/

		public static void  PerformValueEnteringFinishOnTextBoxes(params NumericTextBox[]textBoxes)
		{
			// Boxes not in a session are skipped; each finish may move focus, so the last box that
			// moves it decides where focus ends up.
			for(int index = 0; index < textBoxes.Length; index++)
			{
				textBoxes[index].saveInput();
			}
		}

	}

}
