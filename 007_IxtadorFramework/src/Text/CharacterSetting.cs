/*
 * Holds the formatting of one text character: the literal character or the variable name it stands
 * for, font face, style and height, superscript or subscript mode with its percentage scales,
 * rotation, stretch, oblique angle, spacing, mirroring flags, hatch patterns and an extender for
 * extra properties. Settings link through NextCharacterSetting into a singly linked chain. The
 * Character and VariableName setters switch a setting between literal and variable mode. Clone
 * copies a node together with every node after it, and UpdateCharacterProperty sets one property
 * chosen by a TextStateProperty value from a boxed object.
 */
namespace Ixtador.Framework.Text {
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using Ixtador.Framework.Shapes;
    using Ixtador.Framework.Util;
    using Ixtador.Framework.Hatch;
    using Ixtador.Framework.Text;

    public class CharacterSetting {
        /// <summary>
        /// Next node in the chain; null marks the last setting, and Clone follows this link
        /// recursively.
        /// </summary>
        private CharacterSetting nextCharacterSetting;
        /// <summary>
        /// True when the setting stands for a variable named by variableName instead of the literal
        /// character; the Character and VariableName setters flip it, and the IsVariable setter
        /// writes it directly.
        /// </summary>
        private bool isVariable;
        private string variableName;
        private string fontFaceName;
        private char character;
        private TextScript scriptMode;
        private float superscriptScale;
        private float superscriptOffsetScale;
        private float subscriptScale;
        private float subscriptOffsetScale;
        private float characterRotation;
        private float characterScaleX;
        private float characterScaleY;
        private float characterObliqueAngle;
        private float horizontalCharGap;
        private bool backwardCharacter;
        private bool upsideDownCharacter;
        private bool autoKerning;
        private float textHeight;
        private FontStyle fontStyle;
        private bool includeBorder;
        /// <summary>
        /// Hatch patterns for the character; the property setter keeps the caller's list by
        /// reference, while Clone and UpdateCharacterProperty store deep copies.
        /// </summary>
        private List<HatchPattern> hatchPatternList;
        private IPropertyExtender characterExtender;
        /// <summary>
        /// Starts a non-variable setting with a null variable name, an empty hatch list and a fresh
        /// extender, so Clone and HatchPatternClear can use both without null checks; the default
        /// font name is read from the shared configuration instance at construction time.
        /// </summary>
        public CharacterSetting() {
            this.textHeight = 0.2f;
            this.fontFaceName = Ixtador.Framework.IxtadorConfig.Instance.DefaultFontName;
            this.fontStyle = FontStyle.Regular;
            this.scriptMode = TextScript.NoScript;

            // 上付き文字と下付き文字の拡大率
            this.superscriptScale = 100.0f;
            this.subscriptScale = 100.0f;
            // 上付き文字と下付き文字の発射位置に対する、移動量
            this.superscriptOffsetScale = 100.0f;
            this.subscriptOffsetScale = 100.0f;
            // 座標方向の伸び率
            this.characterScaleX = 1.0f;
            this.characterScaleY = 1.0f;
            // 文字間のスペース
            this.horizontalCharGap = 0.0f;
            // 自動カーニング
            this.autoKerning = true;
            // 境界を描画する
            this.includeBorder = true;
            // Created here so the list is never null on a new instance.
            this.hatchPatternList = new List<HatchPattern>();
            this.characterExtender = new PropertyExtender();
        }
        /// <summary>
        /// [Getter/Setter] 変数文字かどうか。
        /// </summary>
        public bool IsVariable {
            get {
                return this.isVariable;
            }
            // Writes the flag alone; the stored character and variable name are kept, so either
            // can come back into use when the flag changes.
            set {
                this.isVariable = value;
            }
        }
        /// <summary>
        /// [Getter/Setter] 変数文字の変数名。
        /// </summary>
        public string VariableName {
            get {
                return this.variableName;
            }
            // Assigning any name switches the setting into variable mode, including null, since
            // the condition holds whenever the setting is not yet variable. Assigning the same
            // name to a setting that is already variable changes nothing.
            set {
                if (this.variableName != value || this.isVariable == false) {
                    this.variableName = value;
                    this.isVariable = true;
                }
            }
        }
        /// <summary>
        /// [Getter/Setter] 上付き文字の拡大率（パーセント）。
        /// </summary>
        public float SuperscriptScale {
            get {
                return this.superscriptScale;
            }
            // Stored as given; no range is enforced, so a value of 0 is accepted.
            set {
                this.superscriptScale = value;
            }
        }
        /// <summary>
        /// [Getter/Setter] 上付き文字の移動量（パーセント）。
        /// </summary>
        public float SuperscriptOffsetScale {
            get {
                return this.superscriptOffsetScale;
            }
            set {
                this.superscriptOffsetScale = value;
            }
        }
        /// <summary>
        /// [Getter/Setter] 下付き文字の拡大率（パーセント）。
        /// </summary>
        public float SubscriptScale {
            get {
                return this.subscriptScale;
            }
            set {
                this.subscriptScale = value;
            }
        }
        /// <summary>
        /// [Getter/Setter] 下付き文字の移動量（パーセント）。
        /// </summary>
        public float SubscriptOffsetScale {
            get {
                return this.subscriptOffsetScale;
            }
            set {
                this.subscriptOffsetScale = value;
            }
        }
        /// <summary>
        /// [Getter/Setter] 文字の回転。
        /// </summary>
        public float CharacterRotation {
            get {
                return this.characterRotation;
            }
            set {
                this.characterRotation = value;
            }
        }
        /// <summary>
        /// [Getter/Setter] 文字の水平方向の伸び率。
        /// </summary>
        public float CharacterScaleX {
            get {
                return this.characterScaleX;
            }
            set {
                this.characterScaleX = value;
            }
        }
        /// <summary>
        /// [Getter/Setter] 文字の垂直方向の伸び率。
        /// </summary>
        public float CharacterScaleY {
            get {
                return this.characterScaleY;
            }
            set {
                this.characterScaleY = value;
            }
        }
        /// <summary>
        /// [Getter/Setter] 文字のオブリーク角。
        /// </summary>
        public float CharacterObliqueAngle {
            get {
                return this.characterObliqueAngle;
            }
            set {
                this.characterObliqueAngle = value;
            }
        }
        /// <summary>
        /// [Getter/Setter] 文字間のスペース。
        /// </summary>
        public float HorizontalCharGap {
            get {
                return this.horizontalCharGap;
            }
            set {
                this.horizontalCharGap = value;
            }
        }
        /// <summary>
        /// [Getter/Setter] 逆文字かどうか。
        /// </summary>
        public bool BackwardCharacter {
            get {
                return this.backwardCharacter;
            }
            set {
                this.backwardCharacter = value;
            }
        }
        /// <summary>
        /// [Getter/Setter] 上下文字かどうか。
        /// </summary>
        public bool UpsideDownCharacter {
            get {
                return this.upsideDownCharacter;
            }
            set {
                this.upsideDownCharacter = value;
            }
        }
        /// <summary>
        /// [Getter/Setter] 自動カーニングを行うかどうか。
        /// </summary>
        public bool AutoKerning {
            get {
                return this.autoKerning;
            }
            set {
                this.autoKerning = value;
            }
        }
        /// <summary>
        /// [Getter/Setter] 添え字文字（上付き文字・下付き文字・中央寄せ文字）の指定。
        /// </summary>
        public TextScript ScriptMode {
            get {
                return this.scriptMode;
            }
            set {
                this.scriptMode = value;
            }
        }
        /// <summary>
        /// [Getter/Setter] 文字。
        /// </summary>
        public char Character {
            get {
                return this.character;
            }
            set {
                // Assigning a character always leaves the setting in literal mode: the field is
                // written when the value differs or when the setting was variable, and isVariable
                // is cleared. The old variable name stays stored.
                if (this.character != value || this.isVariable == true) {
                    this.character = value;
                    this.isVariable = false;
                }
            }
        }
        /// <summary>
        /// [Getter/Setter] フォントのフェイス名。
        /// </summary>
        public string FontFaceName {
            get {
                return this.fontFaceName;
            }
            set {
                this.fontFaceName = value;
            }
        }
        /// <summary>
        /// [Getter/Setter] フォントの大きさ。
        /// </summary>
        public float TextHeight {
            get {
                return this.textHeight;
            }
            set {
                this.textHeight = value;
            }
        }
        /// <summary>
        /// [Getter/Setter] フォントのスタイル。
        /// </summary>
        public FontStyle FontStyle {
            get {
                return this.fontStyle;
            }
            set {
                this.fontStyle = value;
            }
        }
        /// <summary>
        /// [Getter/Setter] 文字の境界線を内部のHatchを含めて、出力するかどうか。
        /// </summary>
        public bool IncludeBorder {
            get {
                return this.includeBorder;
            }
            set {
                this.includeBorder = value;
            }
        }
        /// <summary>
        /// [Getter/Setter] ハッチパターンのリスト。
        /// </summary>
        public List<HatchPattern> HatchPatternList {
            // Returns the live list, so changes made through it alter this setting directly.
            get {
                return this.hatchPatternList;
            }
            set {
                // Stores the reference without copying, so the list can be shared with the caller
                // and a later HatchPatternClear empties it for every holder.
                this.hatchPatternList = value;
            }
        }
        /// <summary>
        /// 独自プロパティへの足がかり。
        /// </summary>
        public IPropertyExtender Extender {
            // Clone calls Clone on this value, so it must not be null when a setting is copied.
            get { return characterExtender; }
            set { this.characterExtender = value; }
        }
        /// <summary>
        /// Link to the following character; assigning it replaces the rest of the chain from this
        /// node on.
        /// </summary>
        public CharacterSetting NextCharacterSetting {
            get {
                return this.nextCharacterSetting;
            }
            set {
                this.nextCharacterSetting = value;
            }
        }
        /// <summary>
        /// Copies this setting and, recursively, every setting after it, so cloning the head of a
        /// chain of n nodes makes n new nodes, with recursion depth n.
        /// </summary>
        public CharacterSetting Clone() {
            CharacterSetting chSetting = new CharacterSetting();
            chSetting.FontFaceName = this.FontFaceName;
            chSetting.TextHeight = this.TextHeight;
            // Setting Character first clears the variable flag on the new instance.
            chSetting.Character = this.Character;
            // On a fresh instance isVariable is false, so this assignment always turns variable
            // mode on, even when the source is a literal character with a null name.
            chSetting.VariableName = this.VariableName;
            // Restores the source's real flag after the previous line forced it to true; without
            // this step every clone of a literal character would report itself as a variable.
            chSetting.IsVariable = this.IsVariable;
            chSetting.FontStyle = this.FontStyle;
            chSetting.SuperscriptScale = this.SuperscriptScale;
            chSetting.SuperscriptOffsetScale = this.SuperscriptOffsetScale;
            chSetting.SubscriptScale = this.SubscriptScale;
            chSetting.SubscriptOffsetScale = this.SubscriptOffsetScale;
            chSetting.CharacterRotation = this.CharacterRotation;
            chSetting.CharacterScaleX = this.CharacterScaleX;
            chSetting.CharacterScaleY = this.CharacterScaleY;
            chSetting.CharacterObliqueAngle = this.CharacterObliqueAngle;
            chSetting.HorizontalCharGap = this.HorizontalCharGap;
            chSetting.BackwardCharacter = this.BackwardCharacter;
            chSetting.UpsideDownCharacter = this.UpsideDownCharacter;
            chSetting.AutoKerning = this.AutoKerning;
            chSetting.IncludeBorder = this.IncludeBorder;
            chSetting.ScriptMode = this.ScriptMode;
            // The extender and hatch list are copied deeply so editing the clone does not change
            // the source.
            chSetting.Extender = this.Extender.Clone();
            chSetting.HatchPatternList = HatchUtil.CreateDeepClone(this.HatchPatternList);
            // The field is tested and the property read; both hold the same reference.
            if (nextCharacterSetting != null) {
                chSetting.NextCharacterSetting = this.NextCharacterSetting.Clone();
            }
            return chSetting;
        }
        public override string ToString() {
            if (this.IsVariable) {
                return "<" + this.variableName;
            }
            if (Character == '\n') {
                return "<改行>";
            }
            // The code is formatted with the invariant culture, so the label does not change with
            // the current culture.
            return this.Character + "　[Code=" + ((int)this.Character).ToString(System.Globalization.CultureInfo.InvariantCulture) + "]";
        }

        /// <summary>
        /// 指定された種類の文字プロパティを、指定された値で更新します。
        /// </summary>
        /// <param name="propertyType">更新するプロパティの種類</param>
        /// <param name="propertyValue">設定する値</param>
        public void UpdateCharacterProperty(TextStateProperty propertyType, object propertyValue) {
            // Each case unboxes propertyValue with a direct cast, so the boxed type must match
            // exactly: a boxed double or int passed for a float property throws
            // InvalidCastException, and null throws for the bool, float and enum cases. The method
            // writes the fields and leaves the character, variable name, chain link and extender
            // untouched.
            switch (propertyType) {
                case TextStateProperty.AutoKerning:
                    this.autoKerning = (bool)propertyValue;
                    break;
                case TextStateProperty.BackwardCharacter:
                    this.backwardCharacter = (bool)propertyValue;
                    break;
                case TextStateProperty.UpsideDownCharacter:
                    this.upsideDownCharacter = (bool)propertyValue;
                    break;
                case TextStateProperty.CharacterRotation:
                    this.characterRotation = (float)propertyValue;
                    break;
                case TextStateProperty.CharacterObliqueAngle:
                    this.characterObliqueAngle = (float)propertyValue;
                    break;
                case TextStateProperty.CharacterScaleX:
                    this.characterScaleX = (float)propertyValue;
                    break;
                case TextStateProperty.CharacterScaleY:
                    this.characterScaleY = (float)propertyValue;
                    break;
                case TextStateProperty.ScriptMode:
                    this.scriptMode = (TextScript)propertyValue;
                    break;
                case TextStateProperty.SubscriptOffsetScale:
                    this.subscriptOffsetScale = (float)propertyValue;
                    break;
                case TextStateProperty.SubscriptScale:
                    this.subscriptScale = (float)propertyValue;
                    break;
                case TextStateProperty.SuperscriptOffsetScale:
                    this.superscriptOffsetScale = (float)propertyValue;
                    break;
                case TextStateProperty.SuperscriptScale:
                    this.superscriptScale = (float)propertyValue;
                    break;
                case TextStateProperty.TextHeight:
                    this.textHeight = (float)propertyValue;
                    break;
                // A string cast accepts null, so the font face can be set to null here.
                case TextStateProperty.FontFace:
                    this.fontFaceName = (string)propertyValue;
                    break;
                case TextStateProperty.FontStyle:
                    this.fontStyle = (FontStyle)propertyValue;
                    break;
                case TextStateProperty.HorizontalCharGap:
                    this.horizontalCharGap = (float)propertyValue;
                    break;
                case TextStateProperty.IncludeBorder:
                    this.includeBorder = (bool)propertyValue;
                    break;
                // Stores a deep copy, so the caller's list stays independent of this setting.
                case TextStateProperty.HatchPatterns:
                    this.hatchPatternList = HatchUtil.CreateDeepClone((List<HatchPattern>)propertyValue);
                    break;
                // Empties the current list in place rather than replacing it, which also affects
                // any list shared through the HatchPatternList setter.
                case TextStateProperty.HatchPatternClear:
                    this.hatchPatternList.Clear();
                    break;
                // Property types without a case are ignored, leaving the setting unchanged.
                default:
                    break;
            }
        }
    }
}
