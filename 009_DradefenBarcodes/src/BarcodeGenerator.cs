using System;

namespace Dradefen.Barcodes
{
    /// <summary>
    /// Generates a barcode through the engine (CBarcodeInterface) from the encode data it is
    /// initialised with, and converts that data's measures between inches and millimetres.
    /// </summary>
    public class BarcodeGenerator
    {
        /// <summary>
        /// Language suffix of the LanguageResource\BarcodeResource_*.xml file that LanguageHelper reads.
        /// </summary>
        public static string language = "";

        private CBarcodeInterface m_Interface = new CBarcodeInterface();
        private EncodeData m_EncodeData;
        private eBarcodeUnits m_Units;

        public void Initialize(EncodeData encodeData, eBarcodeUnits units, string[] paths)
        {
            m_EncodeData = encodeData;
            m_Units = units;
        }

        /// <summary>
        /// Converts every measure of encodeData from the units given at Initialize to units.
        /// </summary>
        public void SwitchUnits(ref EncodeData encodeData, eBarcodeUnits units)
        {
            if (units == m_Units)
                return;
            double f = units == eBarcodeUnits.BCD_METRIC ? 25.4 : 1 / 25.4;
            encodeData.dBCHeight *= f;
            encodeData.dBCWidth *= f;
            encodeData.dNarrowBarWidth *= f;
            encodeData.dNarrowSpaceWidth *= f;
            encodeData.dModuleHeight *= f;
            encodeData.dNotchHeight *= f;
            encodeData.dBorderWidth *= f;
            encodeData.dBeamDiameter *= f;
            encodeData.dTopBorderDis *= f;
            encodeData.dLeftBorderDis *= f;
            encodeData.dLineDistance *= f;
            encodeData.dLatticeBarRadius *= f;
            encodeData.dNegativeMatrixBorderWidth *= f;
            encodeData.dNegativeMatrixBorderHeight *= f;
            for (int i = 0; encodeData.dBarSizes != null && i < encodeData.dBarSizes.Length; i++)
                encodeData.dBarSizes[i] *= f;
            for (int i = 0; encodeData.dSpaceSizes != null && i < encodeData.dSpaceSizes.Length; i++)
                encodeData.dSpaceSizes[i] *= f;
            m_Units = units;
            m_EncodeData = encodeData;
        }

        /// <summary>
        /// The engine's elements (attribute, dx, dy triples) with the code's width and height.
        /// </summary>
        public bool GetBarcodeData(ref double[] bcData, ref int nCodeLen, ref double dCodeWidth, ref double dCodeHeight)
        {
            if (!m_Interface.CreateBarcode(ref bcData, ref nCodeLen, m_EncodeData))
                return false;
            return m_Interface.GetCodeWidth(ref dCodeWidth, m_EncodeData) && m_Interface.GetCodeHeight(ref dCodeHeight, m_EncodeData);
        }
    }
}
