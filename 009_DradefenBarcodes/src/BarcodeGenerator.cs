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
            double factor = units == eBarcodeUnits.BCD_METRIC ? 25.4 : 1 / 25.4;
            encodeData.dBCHeight *= factor;
            encodeData.dBCWidth *= factor;
            encodeData.dNarrowBarWidth *= factor;
            encodeData.dNarrowSpaceWidth *= factor;
            encodeData.dModuleHeight *= factor;
            encodeData.dNotchHeight *= factor;
            encodeData.dBorderWidth *= factor;
            encodeData.dBeamDiameter *= factor;
            encodeData.dTopBorderDis *= factor;
            encodeData.dLeftBorderDis *= factor;
            encodeData.dLineDistance *= factor;
            encodeData.dLatticeBarRadius *= factor;
            encodeData.dNegativeMatrixBorderWidth *= factor;
            encodeData.dNegativeMatrixBorderHeight *= factor;
            for (int i = 0; encodeData.dBarSizes != null && i < encodeData.dBarSizes.Length; i++)
                encodeData.dBarSizes[i] *= factor;
            for (int i = 0; encodeData.dSpaceSizes != null && i < encodeData.dSpaceSizes.Length; i++)
                encodeData.dSpaceSizes[i] *= factor;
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
