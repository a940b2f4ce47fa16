/*
 * Rewrites RTF text through a parse-then-generate round trip. RtfParser raises events while it
 * reads the input, and the handlers build one CharacterSetting per character or variable in
 * sourceCharacterSettingList. They also collect tab indent positions in a separate sorted list.
 * Each public method parses the input, changes the collected settings in one way, and then hands
 * them to RtfGenerator: it scales sizes, replaces the text, sets one font face, or sets one text
 * height. The lists, the insertion index and the default setting are instance fields that the
 * methods add to and never reset, so each instance builds on every parse run on it.
 */
using System;
using System.Collections.Generic;
using Ixtador.Framework.Hatch;
using Ixtador.Framework.Util;
using Ixtador.Framework.Shapes;
using System.Drawing;
using Ixtador.Framework.UndoRedo;

namespace Ixtador.Framework.Text
{
    /// <summary>
    /// Scale RtfShape by the specified ScaleFactor.
    /// </summary>
    public class RtfTextScale
    {
        /// <summary>
        /// Position in sourceCharacterSettingList where the next parsed item is inserted. Each
        /// handler increments it after inserting, so it equals the number of items appended by the
        /// parser so far.
        /// </summary>
        private int currentCharSettingIndex;
        // Holds default value for CharacterSetting.
        private CharacterSetting defaultCharacterSetting;
        /// <summary>
        /// One entry per parsed character or variable, in text order; this list is what gets
        /// modified and passed to RtfGenerator.
        /// </summary>
        private List<CharacterSetting> sourceCharacterSettingList = new List<CharacterSetting>();
        /// <summary>
        /// Indent positions gathered from the parser, kept in ascending order. They apply to the
        /// whole text rather than to single characters.
        /// </summary>
        private List<float> indentPositionList = new List<float>();

        /// <summary>
        /// The default setting is what state changes modify before any character has been appended,
        /// and what the first character is cloned from.
        /// </summary>
        public RtfTextScale()
        {
            defaultCharacterSetting = new CharacterSetting();
        }

        // This event is raised when RtfParser parses variables for RTF text.
        private void rtfParser_VariableAppended(object sender, VariableAppendEventArgs e)
        {
            string variableName = e.VariableName;
            // The pending setting is cloned so that the variable gets its own copy and the flags
            // set below do not leak into later characters.
            CharacterSetting characterSetting = this.GetCharacterSetting().Clone();

            characterSetting.IsVariable = true;
            characterSetting.VariableName = variableName;

            // Inserting at the running index keeps variables and characters in the order the
            // parser reports them.
            sourceCharacterSettingList.Insert(currentCharSettingIndex, characterSetting);
            currentCharSettingIndex++;
        }

        // This event is raised when RtfParser detects change of state for a specific character or range of characters.
        private void rtfParser_TextStateChanged(object sender, TextStateChangeEventArgs e)
        {
            TextStateProperty textProperty = e.TextProperty;
            object propertyValueObject = e.PropertyValueObject;
            // This is the live pending setting, not a copy, so each change stays in force for
            // every character appended afterwards until another change replaces it. Before any
            // character exists, it alters defaultCharacterSetting itself.
            CharacterSetting characterSetting = this.GetCharacterSetting();

            switch (textProperty)
            {
                case TextStateProperty.FontFace:
                    {
                        characterSetting.FontFaceName = (string)propertyValueObject;
                        break;
                    }
                case TextStateProperty.FontStyle:
                    {
                        characterSetting.FontStyle = (FontStyle)propertyValueObject;
                        break;
                    }
                case TextStateProperty.AutoKerning:
                    {
                        characterSetting.AutoKerning = (bool)propertyValueObject;
                        break;
                    }
                case TextStateProperty.IncludeBorder:
                    {
                        characterSetting.IncludeBorder = (bool)propertyValueObject;
                        break;
                    }
                case TextStateProperty.BackwardCharacter:
                    {
                        characterSetting.BackwardCharacter = (bool)propertyValueObject;
                        break;
                    }
                case TextStateProperty.CharacterObliqueAngle:
                    {
                        characterSetting.CharacterObliqueAngle = (float)propertyValueObject;
                        break;
                    }
                case TextStateProperty.CharacterRotation:
                    {
                        characterSetting.CharacterRotation = (float)propertyValueObject;
                        break;
                    }
                case TextStateProperty.CharacterScaleX:
                    {
                        characterSetting.CharacterScaleX = (float)propertyValueObject;
                        break;
                    }
                case TextStateProperty.CharacterScaleY:
                    {
                        characterSetting.CharacterScaleY = (float)propertyValueObject;
                        break;
                    }
                case TextStateProperty.ScriptMode:
                    {
                        characterSetting.ScriptMode = (TextScript)propertyValueObject;
                        break;
                    }
                case TextStateProperty.SubscriptOffsetScale:
                    {
                        characterSetting.SubscriptOffsetScale = (float)propertyValueObject;
                        break;
                    }
                case TextStateProperty.SubscriptScale:
                    {
                        characterSetting.SubscriptScale = (float)propertyValueObject;
                        break;
                    }
                case TextStateProperty.SuperscriptOffsetScale:
                    {
                        characterSetting.SuperscriptOffsetScale = (float)propertyValueObject;
                        break;
                    }
                case TextStateProperty.SuperscriptScale:
                    {
                        characterSetting.SuperscriptScale = (float)propertyValueObject;
                        break;
                    }
                case TextStateProperty.TextHeight:
                    {
                        characterSetting.TextHeight = (float)propertyValueObject;
                        break;
                    }
                case TextStateProperty.UpsideDownCharacter:
                    {
                        characterSetting.UpsideDownCharacter = (bool)propertyValueObject;
                        break;
                    }
                case TextStateProperty.IndentPosition:
                    {
                        // Indent positions do not touch the pending setting; they go to the shared
                        // list for the generator.
                        float indentPosition = (float)propertyValueObject;
                        indentPositionList.Add(indentPosition);
                        // Sorting after each add keeps the list ascending whatever order the RTF
                        // gives. For example, adding 30 and then 10 yields [10, 30]. Duplicates
                        // are kept.
                        indentPositionList.Sort();
                        break;
                    }
                case TextStateProperty.IndentPositionsClear:
                    {
                        indentPositionList.Clear();
                        break;
                    }
                case TextStateProperty.HorizontalCharGap:
                    {
                        characterSetting.HorizontalCharGap = (float)propertyValueObject;
                        break;
                    }
                case TextStateProperty.HatchPatternClear:
                    {
                        // Hatch patterns accumulate on the pending setting until a clear event
                        // arrives; this case starts an empty set.
                        characterSetting.HatchPatternList.Clear();
                        break;
                    }
                case TextStateProperty.HatchPatterns:
                    {
                        // Adds to any patterns already present rather than replacing them, so one
                        // run can combine several pattern events.
                        characterSetting.HatchPatternList.AddRange((List<HatchPattern>)propertyValueObject);
                        break;
                    }
                case TextStateProperty.Extender:
                    {
                        characterSetting.Extender = (IPropertyExtender)propertyValueObject;
                        break;
                    }
                // Properties without a case here leave the pending setting unchanged.
                default:
                    {
                        break;
                    }
            }
        }

        // This event is raised when RtfParser parses text that may contain '\' escape sequence.
        private void rtfParser_TextAppended(object sender, TextAppendEventArgs e)
        {
            // An empty string appends nothing and leaves the index unchanged.
            string text = e.Text;
            CharacterSetting characterSetting;

            // Append each character as a CharacterSetting.
            for (int i = 0; i < text.Length; i++)
            {
                // Store plain char to the CharacterSetting item.
                characterSetting = this.GetCharacterSetting().Clone();
                // Every character becomes its own entry carrying a full copy of the formatting, so
                // later edits to one entry never affect its neighbours.
                characterSetting.Character = text[i];

                // Case of plain text.
                sourceCharacterSettingList.Insert(currentCharSettingIndex, characterSetting);
                currentCharSettingIndex++;
            }
        }

        /// <summary>
        /// Return the CharacterSetting that stists right before appending position.
        /// </summary>
        private CharacterSetting GetCharacterSetting()
        {
            // When nothing has been appended yet, formatting lives on the default setting.
            if (this.currentCharSettingIndex == 0)
            {
                return this.defaultCharacterSetting;
            }

            // Formatting that follows a character is stored on that character's
            // NextCharacterSetting rather than on the character itself. A state change that
            // arrives after "A" therefore affects only the characters appended after it, and "A"
            // keeps its own look.
            CharacterSetting sourceCharSetting = this.sourceCharacterSettingList[currentCharSettingIndex - 1];
            if (sourceCharSetting.NextCharacterSetting == null)
            {
                // The pending setting is created lazily as a clone of the previous entry, so it
                // starts from that entry's formatting.
                sourceCharSetting.NextCharacterSetting = sourceCharSetting.Clone();
            }

            // Later calls for the same position return this same object, so successive state
            // changes build on one another.
            return sourceCharSetting.NextCharacterSetting;
        }

        // Scale Text's text height, horizontal character gap, indent position accroding to the specified scaleFactor.
        private void Scale(float scaleFactor)
        {
            // The sign is dropped, so a factor of -0.5 scales the same way as 0.5. With that
            // factor, a TextHeight of 10 becomes 5, a gap of 2 becomes 1, and an indent of 40
            // becomes 20. A factor of zero sets all of these to zero.
            float factor = Math.Abs(scaleFactor);

            // Only the entries in the list are scaled. The pending NextCharacterSetting objects
            // and the default setting keep their values.
            for (int i = 0; i < sourceCharacterSettingList.Count; i++)
            {
                sourceCharacterSettingList[i].TextHeight *= factor;
                sourceCharacterSettingList[i].HorizontalCharGap *= factor;
                for (int j = 0; j < sourceCharacterSettingList[i].HatchPatternList.Count; j++)
                {
                    // Each hatch pattern scales itself by the same positive factor as the text
                    // height.
                    sourceCharacterSettingList[i].HatchPatternList[j].Scale(factor);
                }
            }

            for (int i = 0; i < indentPositionList.Count; i++)
            {
                indentPositionList[i] *= factor;
            }
        }

        /// <summary>
        /// Returns scaled RTF string according to the specified scaleFactor.
        /// </summary>
        /// <param name="rtfText">Target sourceCharacterSettingList text to scale</param>
        /// <param name="scaleFactor">Factor to scale by</param>
        public string FindScaledText(string rtfText, float scaleFactor)
        {
            // Every call uses a new parser whose events feed the handlers above. The lists are
            // filled only during ParseRtf, so scaling and generation must come after it.
            RtfParser rtfParser = new RtfParser();

            // Parse passed RTF string.
            rtfParser.TextAppended += new EventHandler<TextAppendEventArgs>(this.rtfParser_TextAppended);
            rtfParser.TextStateChanged += new EventHandler<TextStateChangeEventArgs>(this.rtfParser_TextStateChanged);
            rtfParser.VariableAppended += new EventHandler<VariableAppendEventArgs>(this.rtfParser_VariableAppended);
            rtfParser.ParseRtf(rtfText);

            // Scaling runs on the fully parsed list; doing it earlier would leave later-parsed
            // characters unscaled.
            this.Scale(scaleFactor);

            // Generate plain text and spanned CharacterSetting info.
            RtfGenerator rtfGenerator = new RtfGenerator();
            // The generator receives the list object itself, already scaled in place by Scale.
            rtfGenerator.IndentPositions = indentPositionList;
            string newRtfText = rtfGenerator.GenerateRtf(sourceCharacterSettingList);

            return newRtfText;
        }

        /// <summary>
        /// Generates text with RTF string and a string to set to text.
        /// </summary>
        /// <param name="rtfText">Target sourceCharacterSettingList text to scale</param>
        /// <param name="textToSet">Text to create with RTF string</param>
        public string GenerateRtfTextWithText(string rtfText, string textToSet)
        {
            // Parses the input only to recover its formatting; the parsed characters themselves
            // are discarded below.
            RtfParser rtfParser = new RtfParser();

            // Parse passed RTF string.
            rtfParser.TextAppended += new EventHandler<TextAppendEventArgs>(this.rtfParser_TextAppended);
            rtfParser.TextStateChanged += new EventHandler<TextStateChangeEventArgs>(this.rtfParser_TextStateChanged);
            rtfParser.VariableAppended += new EventHandler<VariableAppendEventArgs>(this.rtfParser_VariableAppended);
            rtfParser.ParseRtf(rtfText);

            // For first index setup defaultCharacterSetting.
            if (sourceCharacterSettingList.Count > 0)
            {
                // Uses the pending setting after the first character, so the new text takes the
                // formatting in force after that character, including any state change that
                // follows it. Without a pending setting, the first character's own formatting is used.
                defaultCharacterSetting = (sourceCharacterSettingList[0].NextCharacterSetting ?? sourceCharacterSettingList[0]).Clone();
                // After the formatting has been captured in defaultCharacterSetting, the parsed
                // characters are dropped. If the input held no characters, the existing default
                // (possibly changed by state events at index 0) is used instead.
                sourceCharacterSettingList.Clear();
            }

            // Each character of the new text gets an identical copy of the captured formatting. An
            // empty textToSet produces a list with no entries.
            foreach (char c in textToSet.ToCharArray())
            {
                CharacterSetting newSeting = defaultCharacterSetting.Clone();
                newSeting.Character = c;
                sourceCharacterSettingList.Add(newSeting);
            }

            // Generate plain text and spanned CharacterSetting info.
            RtfGenerator rtfGenerator = new RtfGenerator();
            // Indent positions from the parsed RTF carry over unchanged into the new text.
            rtfGenerator.IndentPositions = indentPositionList;
            string newRtfText = rtfGenerator.GenerateRtf(sourceCharacterSettingList);

            return newRtfText;
        }

        /// <summary>
        /// Returns new RTF string with changed fontFaceName.
        /// </summary>
        /// <param name="rtfText">Target sourceCharacterSettingList text to scale</param>
        /// <param name="fontFaceName">Text fontFaceName</param>
        public string GenerateRtfTextWithFontFaceName(string rtfText, string fontFaceName)
        {
            // Same parse step as the other methods, followed by a uniform override of one
            // property.
            RtfParser rtfParser = new RtfParser();

            // Parse passed RTF string.
            rtfParser.TextAppended += new EventHandler<TextAppendEventArgs>(this.rtfParser_TextAppended);
            rtfParser.TextStateChanged += new EventHandler<TextStateChangeEventArgs>(this.rtfParser_TextStateChanged);
            rtfParser.VariableAppended += new EventHandler<VariableAppendEventArgs>(this.rtfParser_VariableAppended);
            rtfParser.ParseRtf(rtfText);

            // Every entry gets the new face, including variable entries. Any per-character face
            // differences in the input are lost, while the other formatting is kept.
            foreach (CharacterSetting setting in sourceCharacterSettingList)
            {
                setting.FontFaceName = fontFaceName;
            }

            // Generate plain text and spanned CharacterSetting info.
            RtfGenerator rtfGenerator = new RtfGenerator();
            rtfGenerator.IndentPositions = indentPositionList;
            string newRtfText = rtfGenerator.GenerateRtf(sourceCharacterSettingList);

            return newRtfText;
        }

        /// <summary>
        /// Returns new RTF string with changed textHeight.
        /// </summary>
        /// <param name="rtfText">Target sourceCharacterSettingList text to scale</param>
        /// <param name="textHeight">Text textHeight</param>
        public string GenerateRtfTextWithTextHeight(string rtfText, float textHeight)
        {
            RtfParser rtfParser = new RtfParser();

            // Parse passed RTF string.
            rtfParser.TextAppended += new EventHandler<TextAppendEventArgs>(this.rtfParser_TextAppended);
            rtfParser.TextStateChanged += new EventHandler<TextStateChangeEventArgs>(this.rtfParser_TextStateChanged);
            rtfParser.VariableAppended += new EventHandler<VariableAppendEventArgs>(this.rtfParser_VariableAppended);
            rtfParser.ParseRtf(rtfText);

            // Every entry gets the same absolute height. Unlike Scale, this does not touch hatch
            // patterns, the character gap or the indent positions.
            foreach (CharacterSetting setting in sourceCharacterSettingList)
            {
                setting.TextHeight = textHeight;
            }

            // Generate plain text and spanned CharacterSetting info.
            RtfGenerator rtfGenerator = new RtfGenerator();
            rtfGenerator.IndentPositions = indentPositionList;
            string newRtfText = rtfGenerator.GenerateRtf(sourceCharacterSettingList);

            return newRtfText;
        }
    }

    /// <summary> Arguments of event when RtfParser comes up with text.</summary>
    public class TextAppendEventArgs : EventArgs
    {
        /// <summary>
        /// Run of text reported by the parser; the TextAppended handler splits it into single
        /// characters.
        /// </summary>
        private string text;

        public TextAppendEventArgs(string text)
        {
            this.text = text;
        }

        public string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }
    }

    /// <summary>
    /// Carries one formatting change from the parser: which property changed and its new value. The
    /// value is boxed as object, so its runtime type must match the cast the handler uses for that
    /// property.
    /// </summary>
    public class TextStateChangeEventArgs : EventArgs
    {
        private TextStateProperty textProperty;
        private object propertyValueObject;

        public TextStateChangeEventArgs(TextStateProperty textStateProperty, object propertyValue)
        {
            // Assigns through the property setter; the value field is set directly, and both end
            // up stored the same way.
            this.TextProperty = textStateProperty;
            this.propertyValueObject = propertyValue;
        }

        public TextStateProperty TextProperty
        {
            get { return textProperty; }
            set { textProperty = value; }
        }

        public object PropertyValueObject
        {
            get { return propertyValueObject; }
            set { propertyValueObject = value; }
        }
    }

    /// <summary>
    /// Carries the name of a variable found in the RTF. The VariableAppended handler stores it as a
    /// single entry flagged as a variable.
    /// </summary>
    public class VariableAppendEventArgs : EventArgs
    {
        private string variableName;

        public VariableAppendEventArgs(string variableName)
        {
            this.variableName = variableName;
        }
        public string VariableName
        {
            get { return this.variableName; }
            set { this.variableName = value; }
        }
    }
}
