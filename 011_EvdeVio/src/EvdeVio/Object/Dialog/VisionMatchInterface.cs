/*
 * Connects the mark engine to the vision parameters held by a VisionParamSetting dialog.
 * Calibration and parameter calls pass straight through to that dialog, and the parameter set
 * round-trips through a small binary file in a fixed field order. Match results sit in two public
 * strMatchData fields, and shape models sit in a list kept index-aligned with the template list.
 * The matching methods here report no match: DoMatchProcess returns false with empty outputs, and
 * GetVisonTemplate leaves the template result unchanged.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using Lorderia.Framework.Shapes;
using OblaTia.Interface;

namespace EvdeVio.Object.Dialog
{
    /// <summary>
    /// 视觉匹配接口，VisionParamSetting 持有它的引用
    /// The vision engine (HALCON) has only a plain stand-in here (stubs/HalconDotNet): a template is
    /// never found in an image, so every match and template result stays unsuccessful.
    /// </summary>
    public class VisionMatchInterface
    {
        /// <summary>
        /// 匹配结果：角度、中心点、分数和轮廓点（像素）
        /// </summary>
        public struct strMatchData
        {
            public bool m_IsMatchSuccess;
            public double m_Angle;
            public double m_CenterX;
            public double m_CenterY;
            public float m_Score;
            public double[] m_BorderPointsX;
            public double[] m_BorderPointsY;
        }

        /// <summary>
        /// 视觉参数设置窗体
        /// </summary>
        public VisionParamSetting VisionParamSetDlg = new VisionParamSetting();

        /// <summary>
        /// 形状模板，与模板列表同序
        /// </summary>
        public List<LorderiaShape.strVisionShapeModelData> m_listVisionShapeModelData = new List<LorderiaShape.strVisionShapeModelData>();

        /// <summary>
        /// As default struct values, both results start with m_IsMatchSuccess false, zero numbers
        /// and null border arrays, so check the flag before reading the arrays.
        /// </summary>
        public strMatchData m_strMatchData;
        public strMatchData m_strTemplateMatchData;

        /// <summary>
        /// 匹配结果与模板结果的读写锁
        /// </summary>
        public ReaderWriterLock rwl_mvMatchObjs = new ReaderWriterLock();
        public ReaderWriterLock rw_templateData = new ReaderWriterLock();

        /// <summary>
        /// 在图像中查找形状模板；无视觉引擎：不匹配
        /// </summary>
        public bool DoMatchProcess(LorderiaShape.strVisionShapeModelData shapeModelData, Bitmap MatchBitmap, out Point bitmapLocPoint, out double dLocAngle)
        {
            // The outputs are always Point.Empty and 0 and the return is always false, so callers
            // must branch on the return value, not on the outputs.
            bitmapLocPoint = Point.Empty;
            dLocAngle = 0;
            return false;
        }

        /// <summary>
        /// 在背景图像中查找模板图像；无视觉引擎：m_strTemplateMatchData 保持未匹配
        /// </summary>
        public void GetVisonTemplate(Bitmap templateBmp, Bitmap bgBmp)
        {
        }

        /// <summary>
        /// 保存当前模板的形状模板（无视觉引擎：空模板），使其序号与新模板相同
        /// </summary>
        public void AddModelData()
        {
            // One entry per new template keeps list index i tied to template i; removing a
            // template without removing its entry here breaks that pairing.
            m_listVisionShapeModelData.Add(new LorderiaShape.strVisionShapeModelData());
        }

        public void UpdateVisionParam()
        {
            VisionParamSetDlg.UpdateVisionParam();
        }

        /// <summary>
        /// Both scale factors come from the dialog's current state, so call UpdateVisionParam first
        /// when the dialog has changed.
        /// </summary>
        public float GetHorizontalDPI_mmPerPixel()
        {
            return VisionParamSetDlg.GetHorizontalDPI_mmPerPixel();
        }

        public float GetVerticaDPI_mmPerPixel()
        {
            return VisionParamSetDlg.GetVerticaDPI_mmPerPixel();
        }

        /// <summary>
        /// 从文件读视觉参数到窗体；文件不存在时窗体不变
        /// </summary>
        public void ReadParamByte(string strFilePath, VisionParamSetting dlg)
        {
            if (!File.Exists(strFilePath))
                return;
            // The reads must match WriteParamByte field for field: two doubles, then three Int32
            // values, 28 bytes in all. A shorter file makes BinaryReader throw
            // EndOfStreamException before the dialog is touched.
            structVisionParameter param = new structVisionParameter();
            using (BinaryReader reader = new BinaryReader(File.OpenRead(strFilePath)))
            {
                param.dMinRelScore = reader.ReadDouble();
                param.dGain = reader.ReadDouble();
                param.nExposure = reader.ReadInt32();
                param.nThresholdMin = reader.ReadInt32();
                param.nThresholdMax = reader.ReadInt32();
            }
            // The struct is stored first and the text boxes are filled after it, so the dialog
            // shows exactly the values it holds.
            dlg.SetCameraSettingParamStruct(param);
            dlg.SetCameraDlgText(param);
        }

        /// <summary>
        /// 把窗体的视觉参数写入文件
        /// </summary>
        public void WriteParamByte(string strFilePath, VisionParamSetting dlg)
        {
            structVisionParameter param = dlg.GetCameraSettingParamStruct();
            // File.Create truncates an existing file, so the old parameters are gone even if a
            // later write throws.
            using (BinaryWriter writer = new BinaryWriter(File.Create(strFilePath)))
            {
                writer.Write(param.dMinRelScore);
                writer.Write(param.dGain);
                writer.Write(param.nExposure);
                writer.Write(param.nThresholdMin);
                writer.Write(param.nThresholdMax);
            }
        }
    }
}
