/*
 * Plain serializable value types for barcode options: text-file output flags with a path, segments
 * of the barcode text given by position, length and id, and advanced settings that hold a list of
 * those segments.
 */
using System;
using System.Collections.Generic;

namespace DrataTix
{
    /// <summary>
    /// 条码内容输出到文本文件的设置
    /// </summary>
    [Serializable]
    public struct OutPutText
    {
        public bool outPutText;
        public bool outPutTime;
        public bool checkMark;
        public string filePath;
    }

    /// <summary>
    /// 条码内容中的一段：起始位置、长度与编号
    /// </summary>
    [Serializable]
    public struct AdvancePar
    {
        public int strPos;
        public int strLen;
        public int strUid;
    }

    /// <summary>
    /// 条码的高级参数；值类型，高级对话框按确定才把它写回条码
    /// </summary>
    [Serializable]
    public struct BarcodeAdvPar
    {
        public bool splitStrEnable;
        public bool markSelfEnable;
        public bool fixedTextWidth;
        public int textWidth;
        /// <summary>
        /// Copies of the struct share this one List instance, since List is a reference type.
        /// </summary>
        public List<AdvancePar> advParList;
    }
}
