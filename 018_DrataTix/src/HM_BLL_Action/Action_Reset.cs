/*
 * Records shapes before and after an edit and replays either state for undo and redo. SetOldState
 * and SetNewState each take a list of shapes and store every shape with the parameter object that
 * HM_GetObjectParam returns. For barcodes they also store the encoding settings in a dictionary,
 * keyed by the shape's position in the stored list. ReDo walks the after list and UnDo the before
 * list: each pushes the stored parameters back, regenerates barcodes from their stored settings,
 * rebuilds TrueType text fills and hands the touched shapes to m_view. Both setters must have run
 * before a replay, and no replay may follow ResourceDestory, which sets the lists to null.
 */
using System;
using System.Windows.Forms;
using Lorderia.Framework.Shapes;
using System.Xml.Serialization;
using System.Collections.Generic;
using DrataTix;
using Dradefen.Barcodes;
using CGlobalDataManager;

namespace HM_BLL_Action
{
    /// <summary>
    /// The class carries [Serializable]. A formatter that honours this attribute includes every
    /// field below when it serializes an instance, so the shape, parameter and EncodeData types
    /// held here must be serializable too.
    /// </summary>
    [Serializable]
    public class Action_Reset : Action_Base
    {
        /// <summary>
        /// SetOldState fills this list with one entry per shape, in the order given, and UnDo
        /// replays it. An entry's index is also its key in m_dicOldData.
        /// </summary>
        private List<structShapeContextInfo> m_arrShapeContextInfoPre = new List<structShapeContextInfo>();
        /// <summary>
        /// SetNewState fills this list and ReDo reads it. Its indices line up with the keys in
        /// m_dicNewData in the same way.
        /// </summary>
        private List<structShapeContextInfo> m_arrShapeContextInfoThis = new List<structShapeContextInfo>();
        /// <summary>
        /// ReDo and UnDo each rebuild this list from empty and then pass it to m_view, so it only
        /// holds the shapes of the last replay.
        /// </summary>
        private List<LorderiaShape> m_lstEntities = new List<LorderiaShape>();

        /// <summary>
        /// Scratch copy of one barcode's encoding settings. Each barcode seen while snapshotting
        /// overwrites every field here, and the copy is then kept in m_dicOldData under the
        /// barcode's index in the snapshot list.
        /// </summary>
        private EncodeData m_oldData = new EncodeData();
        /// <summary>
        /// Same scratch rule as m_oldData, filled from the state after the edit and kept in
        /// m_dicNewData.
        /// </summary>
        private EncodeData m_newData = new EncodeData();
        /// <summary>
        /// Holds barcode settings from before the edit, keyed by index in m_arrShapeContextInfoPre.
        /// Only barcode positions get a key: for the shapes Text, Barcode, Barcode the keys are 1
        /// and 2, and UnDo looks up only those indices.
        /// </summary>
        private Dictionary<int, EncodeData> m_dicOldData = new Dictionary<int, EncodeData>();
        /// <summary>
        /// Holds barcode settings from after the edit, keyed by index in m_arrShapeContextInfoThis.
        /// Non-barcode positions leave the same gaps as in m_dicOldData.
        /// </summary>
        private Dictionary<int, EncodeData> m_dicNewData = new Dictionary<int, EncodeData>();

        /// <summary>
        /// Both lists start empty. If UnDo or ReDo runs before its matching setter, the loop does
        /// nothing and m_view receives an empty list.
        /// </summary>
        public Action_Reset()
        {
        }

        /// <summary>
        /// This method appends rather than replaces, so a second call extends the before state.
        /// Keys stay aligned because each key is the list's count just before that shape is added.
        /// </summary>
        public void SetOldState(List<LorderiaShape> arrShape)
        {
            // A null list throws at arrShape.Count. An empty list adds nothing and leaves both
            // collections as they were.
            for (int i = 0; i < arrShape.Count; i++)
            {
                structShapeContextInfo structInfo = new structShapeContextInfo();
                structInfo.theShape = arrShape[i];
                // The parameter object is stored as the shape returns it at this moment, and UnDo
                // later passes this same object back through HM_SetObjectParam.
                structInfo.theParam = structInfo.theShape.HM_GetObjectParam();

                // Only barcodes get their encoding settings stored. Other shapes are restored from
                // their parameter object, and text shapes are also rebuilt.
                if (arrShape[i].ShapeType == LorderiaShapeType.Barcode)     // 바코드 원판의 원본정보 저장(깊은복사)
                {
                    // The cast holds because ShapeType was just checked. The fill must finish
                    // before the next line, which stores m_oldData as it stands for this barcode.
                    m_oldDataDeepClone((HM_Barcode)arrShape[i]);
                    // The key is the index that the Add below gives this shape's entry, for
                    // example 0 for the first shape of a fresh list. Assigning through the indexer
                    // overwrites an existing key instead of throwing.
                    m_dicOldData[m_arrShapeContextInfoPre.Count] = m_oldData;
                }
                // The Add comes after the key is taken. Moving it above the barcode branch would
                // shift every key by one, and UnDo would then find the wrong settings or none.
                m_arrShapeContextInfoPre.Add(structInfo);
            }
        }

        /// <summary>
        /// Fills m_oldData from the barcode's current settings one field at a time and returns
        /// nothing, so callers read m_oldData afterwards. Because the method is public, a call from
        /// outside SetOldState also changes m_oldData.
        /// </summary>
        public void m_oldDataDeepClone(HM_Barcode BarcodeShape)
        {// 원본객체에 있던 barcode인코딩 정보 저장

            // GetEncodeData() is called again for every field. This list of assignments is the
            // full set of settings the before state covers. A setting of EncodeData that is not
            // listed keeps whatever value m_oldData already held, from an earlier barcode or from
            // construction.
            m_oldData.AutoIncrement1 = BarcodeShape.GetEncodeData().AutoIncrement1;
            m_oldData.AutoIncrement2 = BarcodeShape.GetEncodeData().AutoIncrement2;
            m_oldData.AutoIncrement3 = BarcodeShape.GetEncodeData().AutoIncrement3;
            m_oldData.AutoIncrement4 = BarcodeShape.GetEncodeData().AutoIncrement4;
            m_oldData.AutoIncrement5 = BarcodeShape.GetEncodeData().AutoIncrement5;
            m_oldData.AutoIncrement6 = BarcodeShape.GetEncodeData().AutoIncrement6;
            m_oldData.bcCDMethod = BarcodeShape.GetEncodeData().bcCDMethod;
            m_oldData.bcSubType = BarcodeShape.GetEncodeData().bcSubType;
            m_oldData.bcType = BarcodeShape.GetEncodeData().bcType;
            m_oldData.dBarSizes = BarcodeShape.GetEncodeData().dBarSizes;
            m_oldData.dBCHeight = BarcodeShape.GetEncodeData().dBCHeight;
            m_oldData.dBCWidth = BarcodeShape.GetEncodeData().dBCWidth;
            m_oldData.dBeamDiameter = BarcodeShape.GetEncodeData().dBeamDiameter;
            m_oldData.dBorderWidth = BarcodeShape.GetEncodeData().dBorderWidth;
            m_oldData.dModuleHeight = BarcodeShape.GetEncodeData().dModuleHeight;
            m_oldData.dNarrowBarWidth = BarcodeShape.GetEncodeData().dNarrowBarWidth;
            m_oldData.dNarrowSpaceWidth = BarcodeShape.GetEncodeData().dNarrowSpaceWidth;
            m_oldData.dNotchHeight = BarcodeShape.GetEncodeData().dNotchHeight;
            m_oldData.dPercentageOverlap = BarcodeShape.GetEncodeData().dPercentageOverlap;
            m_oldData.dSpaceSizes = BarcodeShape.GetEncodeData().dSpaceSizes;
            m_oldData.dSpare2 = BarcodeShape.GetEncodeData().dSpare2;
            m_oldData.dSpare3 = BarcodeShape.GetEncodeData().dSpare3;
            m_oldData.dSpare4 = BarcodeShape.GetEncodeData().dSpare4;
            m_oldData.dSpare5 = BarcodeShape.GetEncodeData().dSpare5;
            m_oldData.dSpare6 = BarcodeShape.GetEncodeData().dSpare6;
            m_oldData.dSpare7 = BarcodeShape.GetEncodeData().dSpare7;
            m_oldData.dSpare8 = BarcodeShape.GetEncodeData().dSpare8;
            m_oldData.dTopBorderDis = BarcodeShape.GetEncodeData().dTopBorderDis;
            m_oldData.dLeftBorderDis = BarcodeShape.GetEncodeData().dLeftBorderDis;
            // Six groups of data, DI and variable fields follow. Leaving out any one field would
            // make undo restore that field from the previous barcode seen.
            m_oldData.Field1Data = BarcodeShape.GetEncodeData().Field1Data;
            m_oldData.Field1DI = BarcodeShape.GetEncodeData().Field1DI;
            m_oldData.Field1Variable = BarcodeShape.GetEncodeData().Field1Variable;
            m_oldData.Field2Data = BarcodeShape.GetEncodeData().Field2Data;
            m_oldData.Field2DI = BarcodeShape.GetEncodeData().Field2DI;
            m_oldData.Field2Variable = BarcodeShape.GetEncodeData().Field2Variable;
            m_oldData.Field3Data = BarcodeShape.GetEncodeData().Field3Data;
            m_oldData.Field3DI = BarcodeShape.GetEncodeData().Field3DI;
            m_oldData.Field3Variable = BarcodeShape.GetEncodeData().Field3Variable;
            m_oldData.Field4Data = BarcodeShape.GetEncodeData().Field4Data;
            m_oldData.Field4DI = BarcodeShape.GetEncodeData().Field4DI;
            m_oldData.Field4Variable = BarcodeShape.GetEncodeData().Field4Variable;
            m_oldData.Field5Data = BarcodeShape.GetEncodeData().Field5Data;
            m_oldData.Field5DI = BarcodeShape.GetEncodeData().Field5DI;
            m_oldData.Field5Variable = BarcodeShape.GetEncodeData().Field5Variable;
            m_oldData.Field6Data = BarcodeShape.GetEncodeData().Field6Data;
            m_oldData.Field6DI = BarcodeShape.GetEncodeData().Field6DI;
            m_oldData.Field6Variable = BarcodeShape.GetEncodeData().Field6Variable;
            // The integer settings begin here, covering the auto increment, DataMatrix, PDF417,
            // QR, structured append and UID options along with the spare slots.
            m_oldData.nAutoIncrement = BarcodeShape.GetEncodeData().nAutoIncrement;
            m_oldData.nDataMatrixFormat = BarcodeShape.GetEncodeData().nDataMatrixFormat;
            m_oldData.nDataMatrixrectangular = BarcodeShape.GetEncodeData().nDataMatrixrectangular;
            m_oldData.nDataMatrixSize = BarcodeShape.GetEncodeData().nDataMatrixSize;
            m_oldData.nEIDVariable = BarcodeShape.GetEncodeData().nEIDVariable;
            m_oldData.nFillType = BarcodeShape.GetEncodeData().nFillType;
            m_oldData.nIncrementBy = BarcodeShape.GetEncodeData().nIncrementBy;
            m_oldData.nIsUIDCode = BarcodeShape.GetEncodeData().nIsUIDCode;
            m_oldData.nNegativePolarity = BarcodeShape.GetEncodeData().nNegativePolarity;
            m_oldData.nParityByte = BarcodeShape.GetEncodeData().nParityByte;
            m_oldData.nPartNumberVariable = BarcodeShape.GetEncodeData().nPartNumberVariable;
            m_oldData.nPDF417Checksum = BarcodeShape.GetEncodeData().nPDF417Checksum;
            m_oldData.nPDF417Cols = BarcodeShape.GetEncodeData().nPDF417Cols;
            m_oldData.nPDF417ECLevel = BarcodeShape.GetEncodeData().nPDF417ECLevel;
            m_oldData.nPDF417FileSize = BarcodeShape.GetEncodeData().nPDF417FileSize;
            m_oldData.nPDF417LastSymbol = BarcodeShape.GetEncodeData().nPDF417LastSymbol;
            m_oldData.nPDF417MacroUsed = BarcodeShape.GetEncodeData().nPDF417MacroUsed;
            m_oldData.nPDF417Rows = BarcodeShape.GetEncodeData().nPDF417Rows;
            m_oldData.nPDF417SegmentCount = BarcodeShape.GetEncodeData().nPDF417SegmentCount;
            m_oldData.nPDF417SegmentIndex = BarcodeShape.GetEncodeData().nPDF417SegmentIndex;
            m_oldData.nPDF417TimeStamp = BarcodeShape.GetEncodeData().nPDF417TimeStamp;
            m_oldData.nQRCodeSize = BarcodeShape.GetEncodeData().nQRCodeSize;
            m_oldData.nQRECLevel = BarcodeShape.GetEncodeData().nQRECLevel;
            m_oldData.nQRFormat = BarcodeShape.GetEncodeData().nQRFormat;
            m_oldData.nQRMask = BarcodeShape.GetEncodeData().nQRMask;
            m_oldData.nQuiteZones = BarcodeShape.GetEncodeData().nQuiteZones;
            m_oldData.nSerialNumberVariable = BarcodeShape.GetEncodeData().nSerialNumberVariable;
            m_oldData.nStructAppendFileID = BarcodeShape.GetEncodeData().nStructAppendFileID;
            m_oldData.nStructAppendIndex = BarcodeShape.GetEncodeData().nStructAppendIndex;
            m_oldData.nStructAppendTotal = BarcodeShape.GetEncodeData().nStructAppendTotal;
            m_oldData.nStructuredAppendUsed = BarcodeShape.GetEncodeData().nStructuredAppendUsed;
            m_oldData.nTranslateEsc = BarcodeShape.GetEncodeData().nTranslateEsc;
            m_oldData.nUIDConstruct = BarcodeShape.GetEncodeData().nUIDConstruct;
            m_oldData.nUIDFormat = BarcodeShape.GetEncodeData().nUIDFormat;
            m_oldData.nVariable = BarcodeShape.GetEncodeData().nVariable;
            m_oldData.nSpare2 = BarcodeShape.GetEncodeData().nSpare2;
            m_oldData.nSpare3 = BarcodeShape.GetEncodeData().nSpare3;
            m_oldData.nSpare4 = BarcodeShape.GetEncodeData().nSpare4;
            m_oldData.nSpare5 = BarcodeShape.GetEncodeData().nSpare5;
            m_oldData.nSpare6 = BarcodeShape.GetEncodeData().nSpare6;
            m_oldData.nSpare7 = BarcodeShape.GetEncodeData().nSpare7;
            m_oldData.nSpare8 = BarcodeShape.GetEncodeData().nSpare8;
            // The string settings follow. Each takes the barcode's current value, and unlisted
            // strings keep the earlier value in m_oldData as above.
            m_oldData.szAddressee = BarcodeShape.GetEncodeData().szAddressee;
            m_oldData.szAutoIncFileName = BarcodeShape.GetEncodeData().szAutoIncFileName;
            m_oldData.szAutoIncMask = BarcodeShape.GetEncodeData().szAutoIncMask;
            m_oldData.szEIDNumber = BarcodeShape.GetEncodeData().szEIDNumber;
            m_oldData.szEIDNumberDI = BarcodeShape.GetEncodeData().szEIDNumberDI;
            m_oldData.szPartNumber = BarcodeShape.GetEncodeData().szPartNumber;
            m_oldData.szPartNumberDI = BarcodeShape.GetEncodeData().szPartNumberDI;
            m_oldData.szPDF417FileID = BarcodeShape.GetEncodeData().szPDF417FileID;
            m_oldData.szPDF417FileName = BarcodeShape.GetEncodeData().szPDF417FileName;
            m_oldData.szPDF417Sender = BarcodeShape.GetEncodeData().szPDF417Sender;
            m_oldData.szQRFmtAppIndicator = BarcodeShape.GetEncodeData().szQRFmtAppIndicator;
            m_oldData.szSerialNumber = BarcodeShape.GetEncodeData().szSerialNumber;
            m_oldData.szSerialNumberDI = BarcodeShape.GetEncodeData().szSerialNumberDI;
            m_oldData.szSerialNumberOutVar = BarcodeShape.GetEncodeData().szSerialNumberOutVar;
            m_oldData.szString = BarcodeShape.GetEncodeData().szString;
            m_oldData.szVariableName = BarcodeShape.GetEncodeData().szVariableName;
            // The settings from here to the end are copied again in m_newDataDeepClone in the same
            // order. A setting added here must be added there too, or undo and redo would restore
            // different sets.
            m_oldData.dLineDistance = BarcodeShape.GetEncodeData().dLineDistance;
            m_oldData.dLatticeBarRadius = BarcodeShape.GetEncodeData().dLatticeBarRadius;
            m_oldData.nMatrixBarType = BarcodeShape.GetEncodeData().nMatrixBarType;
            m_oldData.nHatchType = BarcodeShape.GetEncodeData().nHatchType;
            m_oldData.nLatticeBarNegativePolarityLineNum = BarcodeShape.GetEncodeData().nLatticeBarNegativePolarityLineNum;
            m_oldData.bBarCodeDirect = BarcodeShape.GetEncodeData().bBarCodeDirect;
            m_oldData.bHatchLineConnectEnable = BarcodeShape.GetEncodeData().bHatchLineConnectEnable;
            m_oldData.bHatchEnable = BarcodeShape.GetEncodeData().bHatchEnable;
            m_oldData.bSerpentineHatchEnable = BarcodeShape.GetEncodeData().bSerpentineHatchEnable;
            m_oldData.bDotMatrixBarCodeEnable = BarcodeShape.GetEncodeData().bDotMatrixBarCodeEnable;
            m_oldData.bDefalutSize = BarcodeShape.GetEncodeData().bDefalutSize;
            m_oldData.dNegativeMatrixBorderWidth = BarcodeShape.GetEncodeData().dNegativeMatrixBorderWidth;
            m_oldData.dNegativeMatrixBorderHeight = BarcodeShape.GetEncodeData().dNegativeMatrixBorderHeight;

        }
        /// <summary>
        /// Mirrors m_oldDataDeepClone but writes into m_newData. SetNewState reads m_newData as
        /// soon as this returns, so no other fill may come between the two.
        /// </summary>
        public void m_newDataDeepClone(HM_Barcode BarcodeShape)
        {// 변경본에 있던 barcode 인코딩 정보 저장
            // This uses the same field list as the before copy. A field left out here keeps
            // m_newData's previous value, and ReDo would set that value on the barcode.
            m_newData.AutoIncrement1 = BarcodeShape.GetEncodeData().AutoIncrement1;
            m_newData.AutoIncrement2 = BarcodeShape.GetEncodeData().AutoIncrement2;
            m_newData.AutoIncrement3 = BarcodeShape.GetEncodeData().AutoIncrement3;
            m_newData.AutoIncrement4 = BarcodeShape.GetEncodeData().AutoIncrement4;
            m_newData.AutoIncrement5 = BarcodeShape.GetEncodeData().AutoIncrement5;
            m_newData.AutoIncrement6 = BarcodeShape.GetEncodeData().AutoIncrement6;
            m_newData.bcCDMethod = BarcodeShape.GetEncodeData().bcCDMethod;
            m_newData.bcSubType = BarcodeShape.GetEncodeData().bcSubType;
            m_newData.bcType = BarcodeShape.GetEncodeData().bcType;
            m_newData.dBarSizes = BarcodeShape.GetEncodeData().dBarSizes;
            m_newData.dBCHeight = BarcodeShape.GetEncodeData().dBCHeight;
            m_newData.dBCWidth = BarcodeShape.GetEncodeData().dBCWidth;
            m_newData.dBeamDiameter = BarcodeShape.GetEncodeData().dBeamDiameter;
            m_newData.dBorderWidth = BarcodeShape.GetEncodeData().dBorderWidth;
            m_newData.dModuleHeight = BarcodeShape.GetEncodeData().dModuleHeight;
            m_newData.dNarrowBarWidth = BarcodeShape.GetEncodeData().dNarrowBarWidth;
            m_newData.dNarrowSpaceWidth = BarcodeShape.GetEncodeData().dNarrowSpaceWidth;
            m_newData.dNotchHeight = BarcodeShape.GetEncodeData().dNotchHeight;
            m_newData.dPercentageOverlap = BarcodeShape.GetEncodeData().dPercentageOverlap;
            m_newData.dSpaceSizes = BarcodeShape.GetEncodeData().dSpaceSizes;
            m_newData.dSpare2 = BarcodeShape.GetEncodeData().dSpare2;
            m_newData.dSpare3 = BarcodeShape.GetEncodeData().dSpare3;
            m_newData.dSpare4 = BarcodeShape.GetEncodeData().dSpare4;
            m_newData.dSpare5 = BarcodeShape.GetEncodeData().dSpare5;
            m_newData.dSpare6 = BarcodeShape.GetEncodeData().dSpare6;
            m_newData.dSpare7 = BarcodeShape.GetEncodeData().dSpare7;
            m_newData.dSpare8 = BarcodeShape.GetEncodeData().dSpare8;
            m_newData.dTopBorderDis = BarcodeShape.GetEncodeData().dTopBorderDis;
            m_newData.dLeftBorderDis = BarcodeShape.GetEncodeData().dLeftBorderDis;
            m_newData.Field1Data = BarcodeShape.GetEncodeData().Field1Data;
            m_newData.Field1DI = BarcodeShape.GetEncodeData().Field1DI;
            m_newData.Field1Variable = BarcodeShape.GetEncodeData().Field1Variable;
            m_newData.Field2Data = BarcodeShape.GetEncodeData().Field2Data;
            m_newData.Field2DI = BarcodeShape.GetEncodeData().Field2DI;
            m_newData.Field2Variable = BarcodeShape.GetEncodeData().Field2Variable;
            m_newData.Field3Data = BarcodeShape.GetEncodeData().Field3Data;
            m_newData.Field3DI = BarcodeShape.GetEncodeData().Field3DI;
            m_newData.Field3Variable = BarcodeShape.GetEncodeData().Field3Variable;
            m_newData.Field4Data = BarcodeShape.GetEncodeData().Field4Data;
            m_newData.Field4DI = BarcodeShape.GetEncodeData().Field4DI;
            m_newData.Field4Variable = BarcodeShape.GetEncodeData().Field4Variable;
            m_newData.Field5Data = BarcodeShape.GetEncodeData().Field5Data;
            m_newData.Field5DI = BarcodeShape.GetEncodeData().Field5DI;
            m_newData.Field5Variable = BarcodeShape.GetEncodeData().Field5Variable;
            m_newData.Field6Data = BarcodeShape.GetEncodeData().Field6Data;
            m_newData.Field6DI = BarcodeShape.GetEncodeData().Field6DI;
            m_newData.Field6Variable = BarcodeShape.GetEncodeData().Field6Variable;
            m_newData.nAutoIncrement = BarcodeShape.GetEncodeData().nAutoIncrement;
            m_newData.nDataMatrixFormat = BarcodeShape.GetEncodeData().nDataMatrixFormat;
            m_newData.nDataMatrixrectangular = BarcodeShape.GetEncodeData().nDataMatrixrectangular;
            m_newData.nDataMatrixSize = BarcodeShape.GetEncodeData().nDataMatrixSize;
            m_newData.nEIDVariable = BarcodeShape.GetEncodeData().nEIDVariable;
            m_newData.nFillType = BarcodeShape.GetEncodeData().nFillType;
            m_newData.nIncrementBy = BarcodeShape.GetEncodeData().nIncrementBy;
            m_newData.nIsUIDCode = BarcodeShape.GetEncodeData().nIsUIDCode;
            m_newData.nNegativePolarity = BarcodeShape.GetEncodeData().nNegativePolarity;
            m_newData.nParityByte = BarcodeShape.GetEncodeData().nParityByte;
            m_newData.nPartNumberVariable = BarcodeShape.GetEncodeData().nPartNumberVariable;
            m_newData.nPDF417Checksum = BarcodeShape.GetEncodeData().nPDF417Checksum;
            m_newData.nPDF417Cols = BarcodeShape.GetEncodeData().nPDF417Cols;
            m_newData.nPDF417ECLevel = BarcodeShape.GetEncodeData().nPDF417ECLevel;
            m_newData.nPDF417FileSize = BarcodeShape.GetEncodeData().nPDF417FileSize;
            m_newData.nPDF417LastSymbol = BarcodeShape.GetEncodeData().nPDF417LastSymbol;
            m_newData.nPDF417MacroUsed = BarcodeShape.GetEncodeData().nPDF417MacroUsed;
            m_newData.nPDF417Rows = BarcodeShape.GetEncodeData().nPDF417Rows;
            m_newData.nPDF417SegmentCount = BarcodeShape.GetEncodeData().nPDF417SegmentCount;
            m_newData.nPDF417SegmentIndex = BarcodeShape.GetEncodeData().nPDF417SegmentIndex;
            m_newData.nPDF417TimeStamp = BarcodeShape.GetEncodeData().nPDF417TimeStamp;
            m_newData.nQRCodeSize = BarcodeShape.GetEncodeData().nQRCodeSize;
            m_newData.nQRECLevel = BarcodeShape.GetEncodeData().nQRECLevel;
            m_newData.nQRFormat = BarcodeShape.GetEncodeData().nQRFormat;
            m_newData.nQRMask = BarcodeShape.GetEncodeData().nQRMask;
            m_newData.nQuiteZones = BarcodeShape.GetEncodeData().nQuiteZones;
            m_newData.nSerialNumberVariable = BarcodeShape.GetEncodeData().nSerialNumberVariable;
            m_newData.nStructAppendFileID = BarcodeShape.GetEncodeData().nStructAppendFileID;
            m_newData.nStructAppendIndex = BarcodeShape.GetEncodeData().nStructAppendIndex;
            m_newData.nStructAppendTotal = BarcodeShape.GetEncodeData().nStructAppendTotal;
            m_newData.nStructuredAppendUsed = BarcodeShape.GetEncodeData().nStructuredAppendUsed;
            m_newData.nTranslateEsc = BarcodeShape.GetEncodeData().nTranslateEsc;
            m_newData.nUIDConstruct = BarcodeShape.GetEncodeData().nUIDConstruct;
            m_newData.nUIDFormat = BarcodeShape.GetEncodeData().nUIDFormat;
            m_newData.nVariable = BarcodeShape.GetEncodeData().nVariable;
            m_newData.nSpare2 = BarcodeShape.GetEncodeData().nSpare2;
            m_newData.nSpare3 = BarcodeShape.GetEncodeData().nSpare3;
            m_newData.nSpare4 = BarcodeShape.GetEncodeData().nSpare4;
            m_newData.nSpare5 = BarcodeShape.GetEncodeData().nSpare5;
            m_newData.nSpare6 = BarcodeShape.GetEncodeData().nSpare6;
            m_newData.nSpare7 = BarcodeShape.GetEncodeData().nSpare7;
            m_newData.nSpare8 = BarcodeShape.GetEncodeData().nSpare8;
            m_newData.szAddressee = BarcodeShape.GetEncodeData().szAddressee;
            m_newData.szAutoIncFileName = BarcodeShape.GetEncodeData().szAutoIncFileName;
            m_newData.szAutoIncMask = BarcodeShape.GetEncodeData().szAutoIncMask;
            m_newData.szEIDNumber = BarcodeShape.GetEncodeData().szEIDNumber;
            m_newData.szEIDNumberDI = BarcodeShape.GetEncodeData().szEIDNumberDI;
            m_newData.szPartNumber = BarcodeShape.GetEncodeData().szPartNumber;
            m_newData.szPartNumberDI = BarcodeShape.GetEncodeData().szPartNumberDI;
            m_newData.szPDF417FileID = BarcodeShape.GetEncodeData().szPDF417FileID;
            m_newData.szPDF417FileName = BarcodeShape.GetEncodeData().szPDF417FileName;
            m_newData.szPDF417Sender = BarcodeShape.GetEncodeData().szPDF417Sender;
            m_newData.szQRFmtAppIndicator = BarcodeShape.GetEncodeData().szQRFmtAppIndicator;
            m_newData.szSerialNumber = BarcodeShape.GetEncodeData().szSerialNumber;
            m_newData.szSerialNumberDI = BarcodeShape.GetEncodeData().szSerialNumberDI;
            m_newData.szSerialNumberOutVar = BarcodeShape.GetEncodeData().szSerialNumberOutVar;
            m_newData.szString = BarcodeShape.GetEncodeData().szString;
            m_newData.szVariableName = BarcodeShape.GetEncodeData().szVariableName;
            m_newData.dLineDistance = BarcodeShape.GetEncodeData().dLineDistance;
            m_newData.dLatticeBarRadius = BarcodeShape.GetEncodeData().dLatticeBarRadius;
            m_newData.nMatrixBarType = BarcodeShape.GetEncodeData().nMatrixBarType;
            m_newData.nHatchType = BarcodeShape.GetEncodeData().nHatchType;
            m_newData.nLatticeBarNegativePolarityLineNum = BarcodeShape.GetEncodeData().nLatticeBarNegativePolarityLineNum;
            m_newData.bBarCodeDirect = BarcodeShape.GetEncodeData().bBarCodeDirect;
            m_newData.bHatchLineConnectEnable = BarcodeShape.GetEncodeData().bHatchLineConnectEnable;
            m_newData.bHatchEnable = BarcodeShape.GetEncodeData().bHatchEnable;
            m_newData.bSerpentineHatchEnable = BarcodeShape.GetEncodeData().bSerpentineHatchEnable;
            m_newData.bDotMatrixBarCodeEnable = BarcodeShape.GetEncodeData().bDotMatrixBarCodeEnable;
            m_newData.bDefalutSize = BarcodeShape.GetEncodeData().bDefalutSize;
            m_newData.dNegativeMatrixBorderWidth = BarcodeShape.GetEncodeData().dNegativeMatrixBorderWidth;
            m_newData.dNegativeMatrixBorderHeight = BarcodeShape.GetEncodeData().dNegativeMatrixBorderHeight;
        }



        /// <summary>
        /// Builds the after state the same way SetOldState builds the before one, appending to
        /// m_arrShapeContextInfoThis and m_dicNewData.
        /// </summary>
        public void SetNewState(List<LorderiaShape> arrShape)
        {
            // As in SetOldState, a null list throws here and an empty list adds nothing.
            for (int i = 0; i < arrShape.Count; i++)
            {
                structShapeContextInfo structInfo = new structShapeContextInfo();
                structInfo.theShape = arrShape[i];
                // The parameters are taken at call time, so this must run after the edit has been
                // applied, or ReDo would replay the state before it.
                structInfo.theParam = structInfo.theShape.HM_GetObjectParam();

                if (arrShape[i].ShapeType == LorderiaShapeType.Barcode)    // Undo Redo를 위해 barcode encodedata 저장
                {
                    // The cast is guarded by the ShapeType check above, and m_newData must be
                    // filled before the next line stores it.
                    m_newDataDeepClone((HM_Barcode)arrShape[i]);
                    // The key equals the index that the Add below gives this entry, which is the
                    // same i that ReDo later uses for m_dicNewData[i].
                    m_dicNewData[m_arrShapeContextInfoThis.Count] = m_newData;
                }

                // Keep this Add after the key is computed, for the same alignment reason as in
                // SetOldState.
                m_arrShapeContextInfoThis.Add(structInfo);
            }
        }
        /// <summary>
        /// Replays the after state. Every shape gets its parameters back first, then a barcode or
        /// text is rebuilt, and other shape types need only their parameters.
        /// </summary>
        public override void ReDo()
        {
            // Clearing keeps shapes from an earlier UnDo or ReDo out of the list. This line throws
            // once ResourceDestory has set the list to null.
            m_lstEntities.Clear();
            for (int i = 0; i < m_arrShapeContextInfoThis.Count; i++)
            {
                // Parameters are applied before any rebuild, so the barcode and text branches
                // below start from the after-edit parameters.
                m_arrShapeContextInfoThis[i].theShape.HM_SetObjectParam(m_arrShapeContextInfoThis[i].theParam);

                // A shape that is neither a barcode nor text skips both branches and is only
                // listed.
                if (m_arrShapeContextInfoThis[i].theShape.ShapeType == LorderiaShapeType.Barcode)
                {                                   // 여기서 barcode Redo() 알고리즘을 수행한다.
                    HM_Barcode theShape = (HM_Barcode)m_arrShapeContextInfoThis[i].theShape;
                    // Each barcode receives its own settings after the edit, and CreateBarcode
                    // then regenerates the symbol from them. Setting the data without rebuilding
                    // would leave the old drawn bars.
                    theShape.SetEncodeData(m_dicNewData[i]);
                    theShape.CreateBarcode();
                }
                else if (m_arrShapeContextInfoThis[i].theShape.ShapeType == LorderiaShapeType.Text)
                {
                    // The local is passed by ref below. If Do_TTF_Hatch assigned a new object to
                    // it, the stored entry and the list would still hold the original shape.
                    HM_Text2D theShape = (HM_Text2D)m_arrShapeContextInfoThis[i].theShape;

                    // A new HM_TTF is created from m_view for each text shape.
                    HM_TTF ttf = new HM_TTF(m_view);
                    // Rebuilds the fill from the stored edit string and point position that
                    // getTTFInfo() reports after the parameters were applied.
                    ttf.Do_TTF_Hatch(ref theShape, theShape.getTTFInfo().strEdit, theShape.getTTFInfo().curPointPosition.X, theShape.getTTFInfo().curPointPosition.Y);
                }
                // Every stored shape is listed, whatever its type, in the order of the after list.
                m_lstEntities.Add(m_arrShapeContextInfoThis[i].theShape);
            }
            // Any exception from m_view is caught and dropped, so ReDo returns normally and the
            // shapes keep the state set above even if the view could not process the list.
            try
            {
                m_view.ProcessActionEditRedo(m_lstEntities);    // 여기서 EntityList를 Undo Redo 관리에 넣어야 한다.
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Restores the state before the edit. Unlike ReDo, the barcode rebuild runs first and the
        /// stored parameters are applied after it; a text gets its parameters before its rebuild too.
        /// </summary>
        public override void UnDo()
        {
            // Same clearing as in ReDo, and the same null rule after ResourceDestory.
            m_lstEntities.Clear();
            // Walks the before list with the same index-to-key rule, so m_dicOldData[i] exists for
            // each barcode entry i that SetOldState recorded.
            for (int i = 0; i < m_arrShapeContextInfoPre.Count; i++)
            {
                // For a barcode, the settings are set and the symbol regenerated before its
                // parameters are pushed back at the end of the loop body.
                if (m_arrShapeContextInfoPre[i].theShape.ShapeType == LorderiaShapeType.Barcode)
                {                                   // 여기서 barcode Undo() 알고리즘을 수행한다.
                    // The cast is guarded by the ShapeType check above.
                    HM_Barcode theShape = (HM_Barcode)m_arrShapeContextInfoPre[i].theShape;
                    // Each barcode receives its own settings before the edit, then it is
                    // regenerated.
                    theShape.SetEncodeData(m_dicOldData[i]);
                    theShape.CreateBarcode();
                }
                else if (m_arrShapeContextInfoPre[i].theShape.ShapeType == LorderiaShapeType.Text)
                {
                    // The saved parameters are pushed back first, as in ReDo, so the TrueType fill
                    // is rebuilt from the text and position before the edit.
                    m_arrShapeContextInfoPre[i].theShape.HM_SetObjectParam(m_arrShapeContextInfoPre[i].theParam);
                    // The local is passed by ref, as in ReDo, and a replaced reference would not
                    // reach the stored entry.
                    HM_Text2D theShape = (HM_Text2D)m_arrShapeContextInfoPre[i].theShape;

                    // A new HM_TTF is created from m_view for each text shape.
                    HM_TTF ttf = new HM_TTF(m_view);
                    // This uses the edit string and point position restored by the parameter call
                    // above.
                    ttf.Do_TTF_Hatch(ref theShape, theShape.getTTFInfo().strEdit, theShape.getTTFInfo().curPointPosition.X, theShape.getTTFInfo().curPointPosition.Y);
                }

                // This runs for every shape type. For text it is the second parameter call in this
                // pass, after the fill rebuild; for a barcode it comes after CreateBarcode. Either
                // way the stored parameters are what the shape holds when the loop moves on.
                m_arrShapeContextInfoPre[i].theShape.HM_SetObjectParam(m_arrShapeContextInfoPre[i].theParam);
                // Shapes are listed in the order of the before list.
                m_lstEntities.Add(m_arrShapeContextInfoPre[i].theShape);
            }
            try
            {
                // Exceptions are dropped as in ReDo, so UnDo also returns normally whatever the
                // view does with the list.
                m_view.ProcessActionEditUndo(m_lstEntities);    // 여기서 EntityList를 Undo Redo 관리에 넣어야 한다.
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Sets the three lists to null and then lets the base class release its own part. After
        /// this, ReDo and UnDo throw a NullReferenceException at m_lstEntities.Clear(), so no
        /// replay may follow.
        /// </summary>
        public override void ResourceDestory()
        {
            // The dictionaries and the two scratch settings objects are left as they are.
            m_lstEntities = null;
            m_arrShapeContextInfoPre = null;
            m_arrShapeContextInfoThis = null;
            // The base call comes last, after this class's own lists have been dropped.
            base.ResourceDestory();
        }
    }//end of class Action_Reset :  Action_Base
}//end of namespace HM_BLL_Action
