/*
 * Contracts between a drawing document, its file readers and writers, its view and its sectioning
 * tools, plus the enums they share. Readers create entities through an IEntityCreate handed to
 * them. Writers and views read the document's header and object lists through
 * IEntityDocumentAccess. Views also receive notifications through INotify_able, which IEntityView
 * inherits. Sectioning tools report progress through the UpdateProgressCallBack event.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// Read-only access to the document that writers and views share.
    /// </summary>
    public interface IEntityDocumentAccess
    {
        LORDERIAHeader GetHeader();
        System.Collections.ArrayList GetObjectList(EN_ListType listType);
    }

    /// <summary>
    /// Setup calls come before Read: AddFileReadSetting collects options, and SetDocumentInterface
    /// gives the target that receives the created entities.
    /// </summary>
    public interface IEntityRead
    {
        void AddFileReadSetting(EN_FileExportSettings setting, object setingValue);
        bool Read(System.IO.StreamReader fileStream);
        bool Read(string FileName);
        void SetDocumentInterface(IEntityCreate EtyCreate);
        string[] SupportedFileTypes();
    }
    /// <summary>
    /// Inheriting INotify_able lets a view receive the same notifications as any other notifiable
    /// object.
    /// </summary>
    public interface IEntityView : INotify_able
    {
        void AddLORDERIAEntity(LORDERIAEntity lorderiaEntity);
        void AddLayer(LORDERIALayer lorderiaLayer);
        void AddNewEntity(LORDERIAEntity lorderiaEntity);
        void InvalidateDrawing();
        void NewDrawing();
        /// <summary>
        /// The ref parameters let an implementation replace the caller's own variable, not just
        /// keep a copy of it.
        /// </summary>
        void SetDocumentInterface(ref IEntityDocumentAccess DocumentAccess);
        void SetNotifyInterface(ref INotify_able notifyObj);
        void UpdateDrawing();
    }

    public interface IEntityViewActions
    {
        EN_UnitType GetUnitType();
        LORDERIAPointEx GetViewOrigin();
        double GetZoomFactor();
        void PanWindow();
        void ZoomFitToWindow();
        void ZoomInWindow();
        void ZoomOutWindow();
    }
    /// <summary>
    /// The ExportFile overloads differ only in how much the caller supplies: no arguments, a file
    /// name, an explicit entity list, or a scale and an accuracy.
    /// </summary>
    public interface IEntityWrite
    {
        double CurveFitTolerance { get; set; }
        void AddExportingSetting(EN_FileExportSettings setting, object setingValue);
        bool ExportFile();
        bool ExportFile(bool realTime);
        bool ExportFile(string fileName, bool realTime);
        bool ExportFile(System.Collections.ArrayList entityList,string fileName,bool realTime);
        bool ExportFile(string fileName, bool realTime,double scale,int accuracy);
        void SetDocumentInterface(IEntityDocumentAccess documentAccess);
        string[] SupportedFileTypes();
    }

    public interface IErrorInfoProvider
    {
        void ClearErrorInformation();
        string GetErrorString();
    }

    /// <summary>
    /// AssignSignature gives the object an integer id before it receives Notify calls.
    /// </summary>
    public interface INotify_able
    {
        void AssignSignature(int signature);
        void Notify(LORDERIANotifyArguments notifyArgs);
    }

    public interface ISectioning
    {
        /// <summary>
        /// Raised with a LORDERIAEventArgs while one of the sectioning calls runs.
        /// </summary>
        event UpdateProgressCallBack UpdateProgress;
        System.Collections.ArrayList RectangularSectioning(System.Collections.ArrayList entityList, double xSpacing, double ySpacing);
        ArrayList VitrageSectioning(ArrayList entityList, LORDERIA.ObjectLibrary.DataStructures.HalfEdgeStructure heStruct);
        ArrayList VitrageSectioning(float[] cbnList, LORDERIA.ObjectLibrary.DataStructures.HalfEdgeStructure heStruct);
        ArrayList VitrageSectioning(ArrayList entityList, ArrayList polygonList);
    }
    /// <summary>
    /// Single bits mark where an intersection lies on segment A or B. Some members combine bits:
    /// InnerAOuterEndB = InnerA 0x0001 | OuterEndB 0x0200, and OuterStart = 0x0040 | 0x0100. So a
    /// test with == differs from a test with HasFlag. For example, a value of 0x0201 fails ==
    /// InnerA but passes HasFlag(InnerA). HasFlag(None) is true for every value.
    /// </summary>
    [Flags]
    public enum IntersectionTypes
    {
        None = 0,
        OnStartA = 0x0004,
        OnEndA = 0x0008,
        OnStartB = 0x0010,
        OnEndB = 0x0020,
        InnerA = 0x0001,
        InnerB = 0x0002,
        InnerAOuterEndB = 0x0201,
        /// <summary>
        /// 0x0082 = InnerB 0x0002 | OuterEndA 0x0080.
        /// </summary>
        InnerBOuterEndA = 0x0082,
        OuterStartA = 0x0040,
        OuterStartB = 0x0100,
        OuterEndA = 0x0080,
        OuterEndB = 0x0200,
        OuterStart = 0x0140,
        /// <summary>
        /// 0x0280 = OuterEndA 0x0080 | OuterEndB 0x0200.
        /// </summary>
        OuterEnd = 0x0280,
        /// <summary>
        /// Inner = 0x0003. HasFlag(Inner) needs both bits set, so InnerA alone fails it.
        /// </summary>
        Inner = InnerA | InnerB,
    };
    public delegate void UpdateProgressCallBack(object sender, LORDERIAEventArgs eventArgs);

    /// <summary>
    /// work modes
    /// </summary>
    public enum ModeOfOp
    {
        Normal,
        EmptyWorkSpace,
        NoWorkSpace,
        Trim,
        SequanceEditor,
        IsolatedPointVierw
    };
    public enum PasteOption
    {
        Normal,
        PasteAll
    }

    /// <summary>
    /// definition for preview type 
    /// </summary>
    public enum PreviewType
    {
        /// <summary>
        /// smal preview
        /// </summary>
        Small,
        /// <summary>
        /// large preview
        /// </summary>
        Large,
        /// <summary>
        /// list of previewes
        /// </summary>
        List
    }
    /// <summary>
    /// Aligns of ring text
    /// </summary>
    public enum RingTextAlignment
    {
        MARK_CENTER,
        MARK_LEFT,
        MARK_RIGHT
    }
    public enum TaskType
    {
        ListType,
        GuidLineChanged,
        PropertiesChanged,
        ListTypeAndGuidLines
    }
    public enum TextMode
    {
        Normal,
        MirrorX,
        MirrorY,
        RingText,
        Ring_MirrorX,
        Ring_MirrorY
    }
    public enum Unit
    {
       Inch,Millimeter,Centimeter
    }
}
