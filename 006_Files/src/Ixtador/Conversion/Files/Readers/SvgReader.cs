/*
 * Reads an SVG document into the shape document by streaming it with an XmlTextReader and building
 * a list of SvgElement records, each holding its name, source line, split attribute values and
 * nested children. Either ReadFile overload opens the reader and calls ProcessDocument, which adds
 * a "Background" layer and runs ParseElements. ParseElements sends each element to ResolveElement,
 * which hands containers and text to ReadContainer, ReadGroupChildren and ReadTextContent; these
 * recurse through ReadChildElement and use the shared xmlReader cursor. Top-of-document comments
 * are matched by position to fill SvgFileInformation. The base class's processing hooks then
 * convert the collected elements and apply any stored scale and offset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using Ixtador.Conversion.Files.Algorithms;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Readers.Svg;
using Ixtador.Conversion.Files.Writers.Svg;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Text;

namespace Ixtador.Conversion.Files.Readers
{
    [FileConversionComponentAttribute(ConversionType.Read, typeof(SvgReader), "SVG")]
    public sealed partial class SvgReader : FileReader, IDisposable
    {
        /// <summary>
        /// Shared cursor that every parsing method reads from and advances, so the order of calls
        /// decides which node each method sees; set by ReadFile before ProcessDocument runs.
        /// </summary>
        private XmlTextReader xmlReader;
        /// <summary>
        /// Collected top-level elements, each with its children in ElementList; ConvertElements
        /// works on them after preprocessing.
        /// </summary>
        private IList<SvgElement> Elements;
        /// <summary>
        /// Holds CSS from xml-stylesheet instructions and from text read out of top-level tspan
        /// elements.
        /// </summary>
        private CssStylesheetParser styleSheet;
        /// <summary>
        /// Starts at 1; OnAfterPostProcessedData calls ScaleShapes only when this or scaleY is not
        /// 1.
        /// </summary>
        private float scaleX;
        private float scaleY;
        /// <summary>
        /// Starts at 0; GroupAndMoveShapes runs after reading only when this or offsetY is not 0.
        /// </summary>
        private float offsetX;
        private float offsetY;
        private float lastScale;
        private float lastUnitScale;
        private IList<float> numericValues;
        private bool isFirstPass;
        private List<CssClass> appliedClasses;
        private List<CssClass> classStack;
        
        private CssClass currentCssClass;
        private CharacterSetting textSetting;
        private Hashtable shapesById;
        /// <summary>
        /// Checked after ApplyElementStyle; once true, ParseElements stops reading and does not add
        /// the last element's children.
        /// </summary>
        private bool readingAborted;
        private bool deferUnprocessedText;
        private List<UnprocessedText> unprocessedTexts;
        private List<string> missingFonts;
        private List<string> classNames;

        /// <summary>
        /// The same object is exposed through FileInformationInstance, so values parsed from header
        /// comments appear there with no copy step.
        /// </summary>
        private SvgFileInformation fileInformation;
        private string filePath;
        private bool isDisposed;

        /// <summary>
        /// SVG데이터를 불러들이기 위해 Reader 클래스의 인스턴스를 초기화한다.
        /// </summary>
        public SvgReader()
        {
            // Scale factors start at 1 and offsets keep their default 0, so a file that never sets
            // them causes no scaling or moving after reading.
            Elements = new List<SvgElement>();
            styleSheet = new CssStylesheetParser();
            scaleX = 1;
            scaleY = 1;
            lastScale = 1;
            lastUnitScale = 1;
            numericValues = new List<float>();
            isFirstPass = true;
            appliedClasses = new List<CssClass>();
            classStack = new List<CssClass>();
            currentCssClass = new CssClass("");
            textSetting = new CharacterSetting();
            shapesById = new Hashtable();
            unprocessedTexts = new List<UnprocessedText>();
            missingFonts = new List<string>();
            classNames = new List<string>();

            fileInformation = new SvgFileInformation();
            // The base class gets this exact instance, so ReadFileHeaderComments fills the
            // information that callers see.
            FileInformationInstance = fileInformation;
        }

        /// <summary>
        /// 주어진 스트림으로부터 SVG데이터를 읽어들인다.
        /// </summary>
        /// <param name="stream">읽기를 수행할 스트림 객체</param>
        /// <returns>성공 여부</returns>
        protected override bool ReadFile(Stream stream)
        {
            // Returns the result of ProcessDocument; the stream is closed only after that call
            // returns normally.
            bool result = false;
            try
            {
                xmlReader = new XmlTextReader(stream);
                result = ProcessDocument();
                stream.Close();
            }
            catch (IOException)
            {
                // The IOException is rethrown with its stack trace intact, so callers see the
                // original failure.
                throw;
            }
            return result;
        }

        /// <summary>
        /// 주어진 파일 경로로부터 SVG데이터를 읽어들인다. 
        /// </summary>
        /// <param name="filePath">읽기를 수행할 파일 경로</param>
        /// <returns>성공 여부</returns>
        protected override bool ReadFile(string filePath)
        {
            // Opens the file read-only but lets other readers share it, then parses it like the
            // stream overload.
            bool result = false;

            try
            {
                // Kept so later steps can refer to the source path.
                this.filePath = filePath;
                Stream fileStream = null;
                try
                {
                    fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                    using (xmlReader = new XmlTextReader(fileStream))
                    {
                        // From here on the XmlTextReader owns the stream, and the using block
                        // disposes it. Clearing the local stops the finally block from disposing
                        // it a second time. If the XmlTextReader constructor throws, the local is
                        // still set and the finally block releases the file.
                        fileStream = null;
                        result = ProcessDocument();
                    }
                }
                finally
                {
                    if (fileStream != null)
                    {
                        fileStream.Dispose();
                    }
                }
            }
            catch (IOException)
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Element conversion waits until the base preprocessing has finished, so shapes are built
        /// only after all elements have been collected.
        /// </summary>
        protected override void OnAfterPreprocessedData()
        {
            base.OnAfterPreprocessedData();
            ConvertElements();
        }

        /// <summary>
        /// Scaling runs before moving, so the offset is applied to shapes that are already scaled.
        /// </summary>
        protected override void OnAfterPostProcessedData()
        {
            base.OnAfterPostProcessedData();

            if (scaleX != 1 || scaleY != 1)
            {
                ScaleShapes();
            }

            if (offsetX != 0 || offsetY != 0)
            {
                GroupAndMoveShapes();
            }
        }

        /// <summary>
        /// Returns true whenever parsing finishes without an exception; read errors reach the
        /// caller as exceptions, not as a false result.
        /// </summary>
        private bool ProcessDocument()
        {
            bool result = true;
            bool isInvalidFile = false;

            if (DocumentOfShapes != null)
            {
                // A layer named "Background" is added before any element is parsed, so the
                // document has at least this layer even if the SVG has no shapes.
                var background = new IxtadorLayer();
                background.LayerName = "Background";
                DocumentOfShapes.LayerList.Add(background);

                try
                {
                    ParseElements();

                    if (!isInvalidFile)
                    {
                        result = true;
                    }
                }
                catch (IOException)
                {
                    throw;
                }
            }
            else
            {
                // A null target document is treated as a read failure, so no parsing happens
                // without somewhere to put the shapes.
                throw new FileReadingException("The contents of the file cannot be processed because DocumentOfShapes is null;");
            }

            if (xmlReader != null)
            {
                // Closing here releases the reader in both ReadFile paths; the using block in the
                // path overload then disposes an already closed reader.
                xmlReader.Close();
            }

            return result;
        }

        /// <summary>
        /// The pending element is added to Elements either when its end tag arrives or when the
        /// next element start arrives. A self-closing tag raises no EndElement, so it is flushed at
        /// the next start tag instead. Comments are gathered during the loop and parsed only once
        /// reading has ended.
        /// </summary>
        private void ParseElements()
        {
            XmlNodeType nodeType;
            SvgElement demandedElement = new SvgElement();
            List<string> globalComments = new List<string>();
            // False from an element's start until its end tag, so each pending element is added on
            // EndElement at most once.
            bool canBeAdded = true;

            try
            {
                // With no resolver, external DTDs and entities are not fetched while reading.
                xmlReader.XmlResolver = null;
                // Whitespace-only nodes are dropped, so the Text branch sees only real content.
                xmlReader.WhitespaceHandling = WhitespaceHandling.None;

                while (xmlReader.Read())
                {
                    // Cancellation is checked before every node, so a cancelled read stops part
                    // way and keeps the elements collected so far.
                    if (FileReaderContext != null && FileReaderContext.IsCanceled)
                    {
                        break;
                    }

                    nodeType = xmlReader.NodeType;
                    switch (nodeType)
                    {
                        case XmlNodeType.Element:
                            // A named pending element that had no end tag, such as a self-closing
                            // tag, is added here before the new element is resolved into a fresh
                            // record.
                            if (!string.IsNullOrEmpty(demandedElement.Name))
                            {
                                Elements.Add(demandedElement);
                                demandedElement = new SvgElement();
                            }

                            canBeAdded = false;
                            // For containers and text, ResolveElement consumes the children as
                            // well, so the reader may be several nodes further on when this
                            // returns.
                            this.ResolveElement(demandedElement, xmlReader.LineNumber);
                            break;

                        case XmlNodeType.Text:
                            if (demandedElement.Name == "text")
                            {
                                demandedElement.Value = xmlReader.Value;
                            }

                            break;

                        case XmlNodeType.EndElement:
                            if (!canBeAdded && !string.IsNullOrEmpty(demandedElement.Name))
                            {
                                Elements.Add(demandedElement);
                                canBeAdded = true;
                                demandedElement = new SvgElement();
                            }

                            break;

                        case XmlNodeType.ProcessingInstruction:
                            // Only xml-stylesheet instructions are read; their value goes to the
                            // CSS parser along with the line number for error reports.
                            if (xmlReader.Name == "xml-stylesheet")
                            {
                                this.ReadProcessingInstruction(xmlReader.Value, xmlReader.LineNumber);
                            }

                            break;

                        case XmlNodeType.Comment:
                            // Comments are kept in document order, because ReadFileHeaderComments
                            // decides each comment's meaning by its position.
                            globalComments.Add(xmlReader.Value);
                            break;
                    }

                    // This runs after every node that is read while the pending element is a style
                    // element, not once per style element.
                    if (demandedElement.Name == "style")
                    {
                        ApplyElementStyle(demandedElement);
                        if (readingAborted)
                        {
                            break;
                        }
                    }
                }

                // After the loop, the children of the last pending element are added straight to
                // Elements; the pending element itself is added only if an end tag or a later
                // start tag flushed it.
                if (!readingAborted && demandedElement.Name != null)
                {
                    for (int index = 0; index < demandedElement.ElementList.Count; index++)
                    {
                        Elements.Add(demandedElement.ElementList[index]);
                    }
                }

                if (globalComments.Count > 0)
                {
                    this.ReadFileHeaderComments(globalComments);
                }
            }
            catch (XmlException exception)
            {
                // Only the message is kept; XML syntax errors reach callers as
                // FileReadingException.
                throw new FileReadingException(exception.Message);
            }
        }

        /// <summary>
        /// Fills the given record for the element under the cursor and returns true only for names
        /// that are not handled. An unhandled element keeps an empty name, so ParseElements never
        /// adds it. "polygon" is stored as "polyline", so later steps treat both the same way.
        /// </summary>
        private bool ResolveElement(SvgElement element, int lineNumber)
        {
            bool result = false;

            element.LineNo = lineNumber;

            switch (xmlReader.Name)
            {
                case "style":
                    element.Name = "style";
                    this.ReadAttributes(element);
                    break;

                case "line":
                    element.Name = "line";
                    this.ReadAttributes(element);
                    break;

                case "polygon":
                    element.Name = "polyline";
                    this.ReadAttributes(element);
                    break;

                case "rect":
                    element.Name = "rect";
                    this.ReadAttributes(element);
                    break;

                case "circle":
                    element.Name = "circle";
                    this.ReadAttributes(element);
                    break;

                case "ellipse":
                    element.Name = "ellipse";
                    this.ReadAttributes(element);
                    break;

                case "polyline":
                    element.Name = "polyline";
                    this.ReadAttributes(element);
                    break;

                case "path":
                    element.Name = "path";
                    this.ReadAttributes(element);
                    this.ReadContainer(element);
                    break;

                case "image":
                    element.Name = "image";
                    this.ReadAttributes(element);
                    this.ValidateImageReference(element);
                    break;

                case "pattern":
                    element.Name = "pattern";
                    this.ReadAttributes(element);
                    break;

                case "text":
                    element.Name = "text";
                    this.ReadTextContent(element);
                    break;

                case "tspan":
                    // This reads the tspan's text and moves the cursor past its end tag. The text
                    // is parsed as CSS, and the record is then resolved again from whatever node
                    // the cursor has reached.
                    string textSpanText = xmlReader.ReadElementContentAsString();
                    styleSheet.ParseCssText(textSpanText);
                    this.ResolveElement(element, xmlReader.LineNumber);
                    break;

                case "font":
                    // Two Read calls move the cursor two nodes forward without recording anything.
                    xmlReader.Read();
                    xmlReader.Read();
                    break;

                case "g":
                    element.Name = "g";
                    this.ReadContainer(element);
                    break;

                case "defs":
                    element.Name = "defs";
                    this.ReadContainer(element);
                    this.ReadAttributes(element);
                    break;

                case "mask":
                    element.Name = "mask";
                    this.ReadContainer(element);
                    this.ReadAttributes(element);
                    break;

                case "clipPath":
                    element.Name = "clipPath";
                    this.ReadContainer(element);
                    this.ReadAttributes(element);
                    break;

                default:
                    result = true;
                    break;
            }

            return result;
        }

        private void ReadProcessingInstruction(string cssValue, int lineNumber)
        {
            styleSheet.LoadStylesheetFile(cssValue, ErrorInformationInstance, lineNumber);
        }

        /// <summary>
        /// Adds one SvgAttribute per attribute of the current node, in source order, with values
        /// split by ParseAttributeValues. This leaves the cursor on an attribute node, so callers
        /// that test IsEmptyElement first call MoveToElement.
        /// </summary>
        private void ReadAttributes(SvgElement element)
        {
            if (xmlReader.HasAttributes)
            {
                for (int index = 0; index < xmlReader.AttributeCount; index++)
                {
                    xmlReader.MoveToAttribute(index);
                    if (xmlReader.Name == "style")
                    {
                        element.Id = xmlReader.Value;
                    }
                    else
                    {
                        SvgAttribute subElement = new SvgAttribute();
                        subElement.Name = xmlReader.Name;
                        ParseAttributeValues(subElement, xmlReader.Value);
                        element.Attributes.Add(subElement);
                    }
                }
            }
        }

        /// <summary>
        /// Each comment's meaning is fixed by its position: 0 description, 1 creator, 2 creation
        /// time, 3 and 4 original boundary max and min, 5 and 6 boundary max and min, 7 height, 8
        /// width. Comments after the ninth are ignored, and a comment without its expected keyword
        /// leaves that field unchanged.
        /// </summary>
        private void ReadFileHeaderComments(IList<string> globalComments)
        {
            string commentValue = string.Empty;
            string keyWord = string.Empty;
            List<string> splittedValue = new List<string>();

            for (int index = 0; index < globalComments.Count; index++)
            {
                switch (index)
                {
                    case 0:
                        keyWord = "Description : ";
                        int descIndex = globalComments[index].IndexOf(keyWord, StringComparison.Ordinal);
                        if (descIndex != -1)
                        {
                            // The value starts at the keyword's last character, its trailing
                            // space. For "Description : abc" the keyword starts at 0 and is 14
                            // characters long, so the substring starts at 13 and gives " abc".
                            descIndex = (descIndex + keyWord.Length) - 1;
                            commentValue = globalComments[index].Substring(descIndex);
                            fileInformation.FileDescription = commentValue;
                        }

                        break;

                    case 1:
                        keyWord = "File created with : ";
                        int creatorIndex = globalComments[index].IndexOf(keyWord, StringComparison.Ordinal);
                        if (creatorIndex != -1)
                        {
                            creatorIndex = (creatorIndex + keyWord.Length) - 1;
                            commentValue = globalComments[index].Substring(creatorIndex);
                            fileInformation.FileCreatedBy = commentValue;
                        }

                        break;

                    case 2:
                        keyWord = "File created on : ";
                        int dateIndex = globalComments[index].IndexOf(keyWord, StringComparison.Ordinal);
                        if (dateIndex != -1)
                        {
                            dateIndex = (dateIndex + keyWord.Length) - 1;
                            commentValue = globalComments[index].Substring(dateIndex);
                            // The time is split on ':', ' ' and '/', and exactly seven tokens are
                            // needed; the first six are month, day, year, hour, minute, second in
                            // that order, and the seventh is not read.
                            splittedValue.AddRange(commentValue.Split(new[] { ':', ' ', '/' }, StringSplitOptions.RemoveEmptyEntries));

                            if (splittedValue.Count == 7)
                            {
                                // Integers use the current culture; a non-numeric token or an
                                // out-of-range date throws, and nothing here catches it.
                                int month = Convert.ToInt32(splittedValue[0], CultureInfo.CurrentCulture);
                                int day = Convert.ToInt32(splittedValue[1], CultureInfo.CurrentCulture);
                                int year = Convert.ToInt32(splittedValue[2], CultureInfo.CurrentCulture);
                                int hour = Convert.ToInt32(splittedValue[3], CultureInfo.CurrentCulture);
                                int minute = Convert.ToInt32(splittedValue[4], CultureInfo.CurrentCulture);
                                int second = Convert.ToInt32(splittedValue[5], CultureInfo.CurrentCulture);
                                fileInformation.FileCreatedOn = new DateTime(year, month, day, hour, minute, second);
                            }
                        }

                        break;

                    case 3:
                        keyWord = "Max point of original boundary : ";
                        int maxOriginalBoundaryIndex = globalComments[index].IndexOf(keyWord, StringComparison.Ordinal);
                        if (maxOriginalBoundaryIndex != -1)
                        {
                            maxOriginalBoundaryIndex = (maxOriginalBoundaryIndex + keyWord.Length) - 1;
                            commentValue = globalComments[index].Substring(maxOriginalBoundaryIndex);
                            // The point is set only when splitting on ',', ' ' and ')' leaves
                            // exactly two tokens; both are parsed with the invariant culture, so
                            // '.' is the decimal mark.
                            splittedValue.AddRange(commentValue.Split(new[] { ',', ' ', ')' }, StringSplitOptions.RemoveEmptyEntries));

                            if (splittedValue.Count == 2)
                            {
                                var maxOriginalBoundaryPoint = new IxtadorPoint(Convert.ToSingle(splittedValue[0], CultureInfo.InvariantCulture), Convert.ToSingle(splittedValue[1], CultureInfo.InvariantCulture));
                                fileInformation.OriginalBoundaryMaxPoint = maxOriginalBoundaryPoint;
                            }
                        }

                        break;

                    case 4:
                        keyWord = "Min point of original boundary : ";
                        int minOriginalBoundaryIndex = globalComments[index].IndexOf(keyWord, StringComparison.Ordinal);
                        if (minOriginalBoundaryIndex != -1)
                        {
                            minOriginalBoundaryIndex = (minOriginalBoundaryIndex + keyWord.Length) - 1;
                            commentValue = globalComments[index].Substring(minOriginalBoundaryIndex);
                            splittedValue.AddRange(commentValue.Split(new[] { ',', ' ', ')' }, StringSplitOptions.RemoveEmptyEntries));

                            if (splittedValue.Count == 2)
                            {
                                var minOriginalBoundaryPoint = new IxtadorPoint(Convert.ToSingle(splittedValue[0], CultureInfo.InvariantCulture), Convert.ToSingle(splittedValue[1], CultureInfo.InvariantCulture));
                                fileInformation.OriginalBoundaryMinPoint = minOriginalBoundaryPoint;
                            }
                        }

                        break;

                    case 5:
                        keyWord = "Max point of boundary : ";
                        int maxBoundaryIndex = globalComments[index].IndexOf(keyWord, StringComparison.Ordinal);
                        if (maxBoundaryIndex != -1)
                        {
                            maxBoundaryIndex = (maxBoundaryIndex + keyWord.Length) - 1;
                            commentValue = globalComments[index].Substring(maxBoundaryIndex);
                            splittedValue.AddRange(commentValue.Split(new[] { ',', ' ', ')' }, StringSplitOptions.RemoveEmptyEntries));

                            if (splittedValue.Count == 2)
                            {
                                var maxBoundaryPoint = new IxtadorPoint(Convert.ToSingle(splittedValue[0], CultureInfo.InvariantCulture), Convert.ToSingle(splittedValue[1], CultureInfo.InvariantCulture));
                                fileInformation.BoundaryMaxPoint = maxBoundaryPoint;
                            }
                        }

                        break;

                    case 6:
                        keyWord = "Min point of boundary : ";
                        int minBoundaryIndex = globalComments[index].IndexOf(keyWord, StringComparison.Ordinal);
                        if (minBoundaryIndex != -1)
                        {
                            minBoundaryIndex = (minBoundaryIndex + keyWord.Length) - 1;
                            commentValue = globalComments[index].Substring(minBoundaryIndex);
                            splittedValue.AddRange(commentValue.Split(new[] { ',', ' ', ')' }, StringSplitOptions.RemoveEmptyEntries));

                            if (splittedValue.Count == 2)
                            {
                                var minBoundaryPoint = new IxtadorPoint(Convert.ToSingle(splittedValue[0], CultureInfo.InvariantCulture), Convert.ToSingle(splittedValue[1], CultureInfo.InvariantCulture));
                                fileInformation.BoundaryMinPoint = minBoundaryPoint;
                            }
                        }

                        break;

                    case 7:
                        keyWord = "Height of original image : ";
                        int heightIndex = globalComments[index].IndexOf(keyWord, StringComparison.Ordinal);
                        if (heightIndex != -1)
                        {
                            heightIndex = (heightIndex + keyWord.Length) - 1;
                            commentValue = globalComments[index].Substring(heightIndex);
                            // The whole remainder, including its leading space, is parsed as one
                            // invariant-culture float; text that is not numeric throws.
                            fileInformation.FileHeight = Convert.ToSingle(commentValue, CultureInfo.InvariantCulture);
                        }

                        break;

                    case 8:
                        keyWord = "Width of original image : ";
                        int widthIndex = globalComments[index].IndexOf(keyWord, StringComparison.Ordinal);
                        if (widthIndex != -1)
                        {
                            widthIndex = (widthIndex + keyWord.Length) - 1;
                            commentValue = globalComments[index].Substring(widthIndex);
                            fileInformation.FileWidth = Convert.ToSingle(commentValue, CultureInfo.InvariantCulture);
                        }

                        break;
                }

                // The token list is shared by all positions, so it is cleared after every comment
                // to keep the count checks independent.
                splittedValue.Clear();
            }
        }

        /// <summary>
        /// Reads a container's attributes and then its children until the end tag of a g, path,
        /// clipPath, mask or defs element. An end tag that directly follows a text node does not
        /// end the loop, because hasEndTag is set by the text and cleared by that end tag. Nested
        /// elements are added to this element's ElementList through ReadChildElement.
        /// </summary>
        private void ReadContainer(SvgElement element)
        {
            bool stepBack = false;
            bool hasEndTag = false;
            bool permitAddition = true;

            ReadAttributes(element);
            // Returns the cursor from the last attribute to the element, so IsEmptyElement below
            // describes the element itself.
            xmlReader.MoveToElement();

            if (xmlReader.IsEmptyElement)
            {
                // A self-closing container has no children and no end tag, so reading on would
                // consume nodes that belong to its siblings.
                permitAddition = false;
            }

            if (permitAddition)
            {
                while (!stepBack && xmlReader.Read())
                {
                    XmlNodeType nodeType = xmlReader.NodeType;

                    switch (nodeType)
                    {
                        case XmlNodeType.Element:
                            ReadChildElement(element);
                            break;

                        case XmlNodeType.EndElement:
                            if (hasEndTag == false)
                            {
                                if (xmlReader.Name == "g" || xmlReader.Name == "path" || xmlReader.Name == "clipPath" || xmlReader.Name == "mask" || xmlReader.Name == "defs")
                                {
                                    stepBack = true;
                                }
                            }

                            hasEndTag = false;
                            break;

                        case XmlNodeType.Text:
                            hasEndTag = true;
                            break;

                        case XmlNodeType.Attribute:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Text nodes become trimmed child records named "value", and child elements such as tspan
        /// are read recursively. The first end tag reached at this level ends the loop. Nested
        /// elements consume their own end tags inside ReadChildElement, so that end tag is the text
        /// element's own.
        /// </summary>
        private void ReadTextContent(SvgElement element)
        {
            bool stepBack = false;

            ReadAttributes(element);

            while (!stepBack && xmlReader.Read())
            {
                XmlNodeType nodeType = xmlReader.NodeType;

                switch (nodeType)
                {
                    case XmlNodeType.EndElement:
                        if (stepBack == true)
                        {
                            continue;
                        }

                        stepBack = true;
                        continue;

                    case XmlNodeType.Element:
                        this.ReadChildElement(element);
                        continue;

                    case XmlNodeType.Text:
                        SvgElement subElement = new SvgElement();
                        subElement.NodeType = XmlNodeType.Text;
                        subElement.Name = "value";
                        subElement.Value = xmlReader.Value.Trim();
                        element.ElementList.Add(subElement);
                        continue;

                    case XmlNodeType.Attribute:
                        continue;
                }
            }
        }

        /// <summary>
        /// Values of style, clip-path and fill, or of any name containing those words such as
        /// fill-opacity, are kept whole as one ValueInfo. Other values are split on spaces, commas,
        /// parentheses, colons and semicolons, and each piece is cut further by SplitIntoTokens. A
        /// token that is a known unit, or "color", is not stored as a value; it becomes the unit of
        /// the value just before it. If "20px" yields "20" and "px", the result is one value 20
        /// with unit px.
        /// </summary>
        private static void ParseAttributeValues(SvgAttribute element, string value)
        {
            List<string> splitValue = new List<string>();
            List<string> pickedValue = new List<string>();
            string[] unitAttribute = { "color", "cm", "mm", "in", "pt", "px", "em", "ex", "%" };
            List<string> roughUnit = new List<string>(unitAttribute);
            string attributeValue = value.Trim();

            if (element.Name.IndexOf("style", StringComparison.Ordinal) != -1 || element.Name.IndexOf("clip-path", StringComparison.Ordinal) != -1 || element.Name.IndexOf("fill", StringComparison.Ordinal) != -1)
            {
                element.Values.Add(new ValueInfo(attributeValue));
                return;
            }

            splitValue.AddRange(attributeValue.Split(new[] { ' ', ',', '(', ')', ':', ';' }, StringSplitOptions.RemoveEmptyEntries));

            foreach (string curString in splitValue)
            {
                SplitIntoTokens(curString.Trim(), pickedValue);

                for (int index = 0; index < pickedValue.Count; index++)
                {
                    ValueInfo subValue = new ValueInfo();
                    if (roughUnit.Contains(pickedValue[index]))
                    {
                        // A unit token with no value before it in the list would index -1 here and
                        // throw.
                        subValue = element.Values[element.Values.Count - 1];
                        element.Values.RemoveAt(element.Values.Count - 1);
                        subValue.Unit = pickedValue[index];
                        element.Values.Add(subValue);
                    }
                    else
                    {
                        subValue.AttributeValue = pickedValue[index];
                        element.Values.Add(subValue);
                    }
                }

                pickedValue.Clear();
            }
        }

        /// <summary>
        /// Builds a child record for the element under the cursor and adds it to the parent's
        /// ElementList only if its name was recognized. It returns true only for unrecognized
        /// names. Unlike ResolveElement, a tspan here is read as text content, and a g is read by
        /// ReadGroupChildren.
        /// </summary>
        private bool ReadChildElement(SvgElement element)
        {
            bool permitAddition = false;

            SvgElement subElement = new SvgElement();
            switch (xmlReader.Name)
            {
                case "style":
                    subElement.Name = "style";
                    this.ReadAttributes(subElement);
                    break;

                case "line":
                    subElement.Name = "line";
                    this.ReadAttributes(subElement);
                    break;

                case "polygon":
                    subElement.Name = "polyline";
                    this.ReadAttributes(subElement);
                    break;

                case "rect":
                    subElement.Name = "rect";
                    this.ReadAttributes(subElement);
                    break;

                case "circle":
                    subElement.Name = "circle";
                    this.ReadAttributes(subElement);
                    break;

                case "ellipse":
                    subElement.Name = "ellipse";
                    this.ReadAttributes(subElement);
                    break;

                case "polyline":
                    subElement.Name = "polyline";
                    this.ReadAttributes(subElement);
                    break;

                case "path":
                    subElement.Name = "path";
                    this.ReadContainer(subElement);
                    this.ReadAttributes(subElement);
                    break;

                case "image":
                    subElement.Name = "image";
                    this.ReadAttributes(subElement);
                    this.ValidateImageReference(subElement);
                    break;

                case "pattern":
                    subElement.Name = "pattern";
                    this.ReadAttributes(subElement);
                    break;

                case "text":
                    subElement.Name = "text";
                    this.ReadTextContent(subElement);
                    break;

                case "tspan":
                    subElement.Name = "tspan";
                    this.ReadTextContent(subElement);
                    break;

                case "font":
                    xmlReader.Read();
                    xmlReader.Read();
                    break;

                case "g":
                    subElement.Name = "g";
                    // Nested groups recurse through ReadGroupChildren, and each inner call
                    // consumes its own closing g tag, so the outer loop stops only at its own.
                    this.ReadGroupChildren(subElement);
                    break;

                case "defs":
                    subElement.Name = "defs";
                    this.ReadContainer(subElement);
                    this.ReadAttributes(subElement);
                    break;

                case "mask":
                    subElement.Name = "mask";
                    this.ReadContainer(subElement);
                    this.ReadAttributes(subElement);
                    break;

                case "clipPath":
                    subElement.Name = "clipPath";
                    this.ReadContainer(subElement);
                    this.ReadAttributes(subElement);
                    break;

                default:
                    permitAddition = true;
                    break;
            }

            if (!string.IsNullOrEmpty(subElement.Name))
            {
                element.ElementList.Add(subElement);
            }

            return permitAddition;
        }

        /// <summary>
        /// Reads a group's attributes, then its children until a closing g tag. A self-closing
        /// group stops at once, since MoveToElement restores the cursor before IsEmptyElement is
        /// checked. Other end tags seen at this level, such as those of childless elements, do not
        /// end the loop.
        /// </summary>
        private void ReadGroupChildren(SvgElement element)
        {
            bool stepBack = false;

            ReadAttributes(element);
            xmlReader.MoveToElement();
            stepBack = xmlReader.IsEmptyElement;

            while (!stepBack && xmlReader.Read())
            {
                XmlNodeType nodeType = xmlReader.NodeType;

                switch (nodeType)
                {
                    case XmlNodeType.Element:
                        ReadChildElement(element);
                        break;

                    case XmlNodeType.EndElement:
                        if (xmlReader.Name == "g")
                        {
                            stepBack = true;
                        }

                        break;
                }
            }
        }
    }
}
