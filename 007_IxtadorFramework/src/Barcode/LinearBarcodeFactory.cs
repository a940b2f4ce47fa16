/*
 * Turns a LinearBarcodeSettings object into a pointer to unmanaged memory that holds the spec for
 * one linear symbology, laid out by Marshal. CreateLinearBarcodeInfo is the only public entry. It
 * switches on the requested BarcodeType and calls one private builder per symbology family. In
 * those builders, variants such as the P2 and P5 add-on forms or the Code128 A, B and C forms
 * collapse onto a base BarcodeType plus a SubType. Each builder copies size, inversion, print
 * ratio, quiet zone and border from the settings, calls the SetLinearBarcodeHatchPatternAttributes
 * overload for its spec type, fills the remaining fields with fixed values, and copies the spec
 * into a block from Marshal.AllocHGlobal. Nothing here frees that block, so it belongs to the
 * caller, who must release it with Marshal.FreeHGlobal; the class keeps no state between calls.
 */
using System;
using System.Runtime.InteropServices;

namespace Ixtador.Framework.Barcode
{
    /// <summary>
    /// Linear barcode factory
    /// </summary>
    public static class LinearBarcodeFactory
    {
        /// <summary>
        /// Creates linear barcode
        /// </summary>
        /// <param name="barcodeSettings"></param>
        /// <returns></returns>
        public static IntPtr CreateLinearBarcodeInfo(LinearBarcodeSettings barcodeSettings)
        {
            // Stays IntPtr.Zero when the requested type matches none of the cases below; such a
            // call allocates nothing and returns a null pointer, so callers should test for
            // IntPtr.Zero before passing the result on.
            IntPtr linearBarcodeInfo = IntPtr.Zero;

            // Reading BarcodeType throws NullReferenceException if barcodeSettings is null.
            // Variant types share one builder, which maps them to a base type and SubType:
            // Ean13P5, for example, goes to CreateEan13Info and comes back with BarcodeType Ean13
            // and SubType EAN13P5.
            switch (barcodeSettings.BarcodeType)
            {
                // Codabar
                case BarcodeType.Codabar:
                    // Codabar has a single form, so its builder writes BarcodeType.Codabar
                    // directly and sets no SubType.
                    linearBarcodeInfo = CreateCodabarInfo(barcodeSettings);
                    break;

                // Code39
                case BarcodeType.Code39:
                    // Code39 likewise has one form and no SubType.
                    linearBarcodeInfo = CreateCode39Info(barcodeSettings);
                    break;

                // Code93
                case BarcodeType.Code93:
                // Both Code93 entries reach one builder; Code93FullAscii comes back with
                // BarcodeType Code93 and differs from plain Code93 only in its SubType of
                // FullASCII.
                case BarcodeType.Code93FullAscii:
                    linearBarcodeInfo = CreateCode93Info(barcodeSettings);
                    break;

                // EAN13
                case BarcodeType.Ean13:
                // EAN-13 and its P2 and P5 variants all reach CreateEan13Info, which keeps
                // BarcodeType Ean13 and records the variant in SubType.
                case BarcodeType.Ean13P2:
                case BarcodeType.Ean13P5:
                    linearBarcodeInfo = CreateEan13Info(barcodeSettings);
                    break;

                // MSI
                case BarcodeType.Msi:
                    // MSI has one form and no SubType.
                    linearBarcodeInfo = CreateMsiInfo(barcodeSettings);
                    break;

                // Code128
                case BarcodeType.Code128:
                // Code128 and its A, B and C forms share one builder; the letter survives only as
                // SubType CODE128A, CODE128B or CODE128C, while BarcodeType is always Code128.
                case BarcodeType.Code128A:
                case BarcodeType.Code128B:
                case BarcodeType.Code128C:
                    linearBarcodeInfo = CreateCode128Info(barcodeSettings);
                    break;

                // UPCA
                case BarcodeType.Upca:
                // UPC-A and its P2 and P5 variants map to BarcodeType Upca with the variant held
                // in SubType.
                case BarcodeType.UpcaP2:
                case BarcodeType.UpcaP5:
                    linearBarcodeInfo = CreateUpcaInfo(barcodeSettings);
                    break;

                // UPCE
                case BarcodeType.Upce:
                // UPC-E follows the same pattern: BarcodeType Upce with UPCE, UPCEP2 or UPCEP5 as
                // SubType.
                case BarcodeType.UpceP2:
                case BarcodeType.UpceP5:
                    linearBarcodeInfo = CreateUpceInfo(barcodeSettings);
                    break;

                // Code11
                case BarcodeType.Code11:
                    // Code11 has one form; its builder is the only one that sets the check-digit
                    // mode to NoCheckDigit.
                    linearBarcodeInfo = CreateCode11Info(barcodeSettings);
                    break;

                // EAN8
                case BarcodeType.Ean8:
                // EAN-8 and its P2 and P5 variants map to BarcodeType Ean8 with the variant held
                // in SubType.
                case BarcodeType.Ean8P2:
                case BarcodeType.Ean8P5:
                    linearBarcodeInfo = CreateEan8Info(barcodeSettings);
                    break;

                // Code2Of5Interleaved
                case BarcodeType.Code2Of5Interleaved:
                    // Interleaved 2 of 5 is written into a Code2Of5Spec whose BarcodeType stays
                    // Code2Of5Interleaved.
                    linearBarcodeInfo = CreateCode2Of5InterleavedInfo(barcodeSettings);
                    break;
            }

            // Either a fresh AllocHGlobal block that the caller must free, or IntPtr.Zero for an
            // unhandled type.
            return linearBarcodeInfo;
        }

        /// <summary>
        /// Create codabar info
        /// </summary>
        /// <param name="barcodeSettings"></param>
        /// <returns></returns>
        private static IntPtr CreateCodabarInfo(LinearBarcodeSettings barcodeSettings)
        {
            // Every builder below repeats the same sequence: copy the settings, set the hatch
            // fields, apply the fixed defaults, then marshal. A new field common to all specs
            // therefore has to be added in each builder.
            CodabarSpec codabarSpec = new CodabarSpec();

            // Height and Width are copied with no range checks, so zero or negative sizes reach
            // the spec exactly as given.
            codabarSpec.Height = barcodeSettings.Height;
            codabarSpec.Width = barcodeSettings.Width;
            codabarSpec.BarcodeType = BarcodeType.Codabar;
            // Resolves to the CodabarSpec overload. That overload writes only HatchingType and
            // LineGap, and none of the assignments after it touch those two fields.
            SetLinearBarcodeHatchPatternAttributes(barcodeSettings, codabarSpec);
            // The hatching angle is always 30 here and is not read from the settings.
            codabarSpec.HatchingAngle = 30;
            codabarSpec.InvertImage = barcodeSettings.InvertImage;
            codabarSpec.PrintRatio = barcodeSettings.PrintRatio;
            // QuietZone and its size are copied separately; the settings name the size
            // QuietZoneWidth, while the spec calls it QuietZoneSize.
            codabarSpec.QuietZone = barcodeSettings.QuietZone;
            codabarSpec.QuietZoneSize = barcodeSettings.QuietZoneWidth;
            codabarSpec.BorderWidth = barcodeSettings.BorderWidth;
            // ModuleWidth is always 0; it is not derived from Width.
            codabarSpec.ModuleWidth = 0;
            // Only MarkingOrder.HatchOnly turns the outline off; every other marking order sets
            // IncludeOutline to true.
            codabarSpec.IncludeOutline = (barcodeSettings.MarkingOrder != MarkingOrder.HatchOnly);
            // No font pointer is passed, and ShowHumanReadableText is false below, so the fixed
            // text gap and text height that follow are not taken from the settings.
            codabarSpec.FontFace = IntPtr.Zero;
            codabarSpec.TextGap = 0.015;
            codabarSpec.ShowHumanReadableText = false;
            codabarSpec.HumanReadableTextHeight = 0.1;
            // Codabar uses its Default check-digit mode.
            codabarSpec.CheckDigit = CodabarCheckDigit.Default;
            codabarSpec.PrintTextAbove = false;

            // Marshal.SizeOf gives the size of the spec's unmanaged marshaled layout, which can
            // differ from its managed size, so the allocation must be sized from it.
            int spec_size = Marshal.SizeOf(codabarSpec);
            // AllocHGlobal throws OutOfMemoryException instead of returning zero when it cannot
            // allocate, so a successful return here is always a non-zero pointer.
            IntPtr codabarSpecInfo = Marshal.AllocHGlobal(spec_size);
            // fDeleteOld is false because the block is newly allocated and holds no earlier
            // structure; passing true would make Marshal try to release fields read from
            // uninitialized memory.
            Marshal.StructureToPtr(codabarSpec, codabarSpecInfo, false);

            // Ownership of the unmanaged block passes to the caller from here.
            return codabarSpecInfo;
        }

        /// <summary>
        /// Create Code39 info
        /// </summary>
        /// <param name="barcodeSettings"></param>
        /// <returns></returns>
        private static IntPtr CreateCode39Info(LinearBarcodeSettings barcodeSettings)
        {
            // Built exactly like the Codabar spec, with its own spec type, BarcodeType Code39 and
            // Code39CheckDigit.Default as the only differences.
            Code39Spec code39Spec = new Code39Spec();

            code39Spec.Height = barcodeSettings.Height;
            code39Spec.Width = barcodeSettings.Width;
            code39Spec.BarcodeType = BarcodeType.Code39;
            // Resolves to the Code39Spec overload, which fills HatchingType and LineGap.
            SetLinearBarcodeHatchPatternAttributes(barcodeSettings, code39Spec);
            code39Spec.HatchingAngle = 30;
            code39Spec.InvertImage = barcodeSettings.InvertImage;
            code39Spec.PrintRatio = barcodeSettings.PrintRatio;
            code39Spec.QuietZone = barcodeSettings.QuietZone;
            code39Spec.QuietZoneSize = barcodeSettings.QuietZoneWidth;
            code39Spec.BorderWidth = barcodeSettings.BorderWidth;
            code39Spec.ModuleWidth = 0;
            // As in every builder, only HatchOnly turns the outline off.
            code39Spec.IncludeOutline = (barcodeSettings.MarkingOrder != MarkingOrder.HatchOnly);
            code39Spec.FontFace = IntPtr.Zero;
            code39Spec.TextGap = 0.015;
            code39Spec.ShowHumanReadableText = false;
            code39Spec.HumanReadableTextHeight = 0.1;
            // Default check-digit mode for Code39.
            code39Spec.CheckDigit = Code39CheckDigit.Default;
            code39Spec.PrintTextAbove = false;

            // Sizing, allocating and copying follow the same rules as in CreateCodabarInfo, and
            // the returned block is the caller's to free.
            int spec_size = Marshal.SizeOf(code39Spec);
            IntPtr code39SpecInfo = Marshal.AllocHGlobal(spec_size);
            Marshal.StructureToPtr(code39Spec, code39SpecInfo, false);

            return code39SpecInfo;
        }

        /// <summary>
        /// Create Code93 info
        /// </summary>
        /// <param name="barcodeSettings"></param>
        /// <returns></returns>
        private static IntPtr CreateCode93Info(LinearBarcodeSettings barcodeSettings)
        {
            // Reached for both Code93 and Code93FullAscii; the base type and SubType are chosen
            // from the requested type before the shared fields are filled.
            Code93Spec code93Spec = new Code93Spec();

            code93Spec.Height = barcodeSettings.Height;
            code93Spec.Width = barcodeSettings.Width;
            // Code93FullAscii keeps BarcodeType Code93 and is marked only by SubType FullASCII.
            // The dispatcher sends no other types here, so one of these two branches always runs.
            if (barcodeSettings.BarcodeType == BarcodeType.Code93FullAscii)
            {
                code93Spec.BarcodeType = BarcodeType.Code93;
                code93Spec.SubType = Code93SubType.FullASCII;
            }
            else if (barcodeSettings.BarcodeType == BarcodeType.Code93)
            {
                code93Spec.BarcodeType = BarcodeType.Code93;
                code93Spec.SubType = Code93SubType.CODE93;
            }
            // Resolves to the Code93Spec overload.
            SetLinearBarcodeHatchPatternAttributes(barcodeSettings, code93Spec);
            code93Spec.HatchingAngle = 30;
            code93Spec.InvertImage = barcodeSettings.InvertImage;
            code93Spec.PrintRatio = barcodeSettings.PrintRatio;
            code93Spec.QuietZone = barcodeSettings.QuietZone;
            code93Spec.QuietZoneSize = barcodeSettings.QuietZoneWidth;
            code93Spec.BorderWidth = barcodeSettings.BorderWidth;
            code93Spec.ModuleWidth = 0;
            code93Spec.IncludeOutline = (barcodeSettings.MarkingOrder != MarkingOrder.HatchOnly);
            code93Spec.FontFace = IntPtr.Zero;
            code93Spec.TextGap = 0.015;
            code93Spec.ShowHumanReadableText = false;
            code93Spec.HumanReadableTextHeight = 0.1;
            // Code93 uses Modulo47 rather than a Default mode, unlike most other builders.
            code93Spec.CheckDigit = Code93CheckDigit.Modulo47;
            code93Spec.PrintTextAbove = false;

            // Marshaled the same way as the other specs; the caller frees the block.
            int spec_size = Marshal.SizeOf(code93Spec);
            IntPtr code93SpecInfo = Marshal.AllocHGlobal(spec_size);
            Marshal.StructureToPtr(code93Spec, code93SpecInfo, false);

            return code93SpecInfo;
        }

        /// <summary>
        /// Create EAN13 info
        /// </summary>
        /// <param name="barcodeSettings"></param>
        /// <returns></returns>
        private static IntPtr CreateEan13Info(LinearBarcodeSettings barcodeSettings)
        {
            // EAN-13 differs from the earlier builders: it sets a NotchHeight and never assigns
            // PrintTextAbove.
            EAN13Spec ean13Spec = new EAN13Spec();

            ean13Spec.Height = barcodeSettings.Height;
            ean13Spec.Width = barcodeSettings.Width;
            // The P2 and P5 variants are tested first, then plain Ean13; all three keep
            // BarcodeType Ean13, and since the dispatcher sends only these three types, exactly
            // one branch runs.
            if (barcodeSettings.BarcodeType == BarcodeType.Ean13P2)
            {
                ean13Spec.BarcodeType = BarcodeType.Ean13;
                ean13Spec.SubType = EAN13SubType.EAN13P2;
            }
            else if (barcodeSettings.BarcodeType == BarcodeType.Ean13P5)
            {
                ean13Spec.BarcodeType = BarcodeType.Ean13;
                ean13Spec.SubType = EAN13SubType.EAN13P5;
            }
            else if (barcodeSettings.BarcodeType == BarcodeType.Ean13)
            {
                ean13Spec.BarcodeType = BarcodeType.Ean13;
                ean13Spec.SubType = EAN13SubType.EAN13;
            }
            // Resolves to the EAN13Spec overload.
            SetLinearBarcodeHatchPatternAttributes(barcodeSettings, ean13Spec);
            ean13Spec.HatchingAngle = 30;
            ean13Spec.InvertImage = barcodeSettings.InvertImage;
            ean13Spec.PrintRatio = barcodeSettings.PrintRatio;
            ean13Spec.QuietZone = barcodeSettings.QuietZone;
            ean13Spec.QuietZoneSize = barcodeSettings.QuietZoneWidth;
            ean13Spec.BorderWidth = barcodeSettings.BorderWidth;
            ean13Spec.ModuleWidth = 0;
            ean13Spec.IncludeOutline = (barcodeSettings.MarkingOrder != MarkingOrder.HatchOnly);
            ean13Spec.FontFace = IntPtr.Zero;
            ean13Spec.TextGap = 0.015;
            ean13Spec.ShowHumanReadableText = false;
            ean13Spec.HumanReadableTextHeight = 0.1;
            // NotchHeight is set only by the EAN-13, UPC-A, UPC-E and EAN-8 builders, always to
            // 0.08.
            ean13Spec.NotchHeight = 0.08;
            // PrintTextAbove is not assigned in this builder, so it keeps whatever value new
            // EAN13Spec() gave it.
            ean13Spec.CheckDigit = EAN13CheckDigit.Default;

            // Same marshaling steps as the other builders; the caller owns the returned block.
            int spec_size = Marshal.SizeOf(ean13Spec);
            IntPtr ean13SpecInfo = Marshal.AllocHGlobal(spec_size);
            Marshal.StructureToPtr(ean13Spec, ean13SpecInfo, false);

            return ean13SpecInfo;
        }

        /// <summary>
        /// Create MSI info
        /// </summary>
        /// <param name="barcodeSettings"></param>
        /// <returns></returns>
        private static IntPtr CreateMsiInfo(LinearBarcodeSettings barcodeSettings)
        {
            // MSI has a single form, so no SubType is chosen.
            MSISpec msiSpec = new MSISpec();

            msiSpec.Height = barcodeSettings.Height;
            msiSpec.Width = barcodeSettings.Width;
            msiSpec.BarcodeType = BarcodeType.Msi;
            // Resolves to the MSISpec overload.
            SetLinearBarcodeHatchPatternAttributes(barcodeSettings, msiSpec);
            msiSpec.HatchingAngle = 30;
            msiSpec.InvertImage = barcodeSettings.InvertImage;
            msiSpec.PrintRatio = barcodeSettings.PrintRatio;
            msiSpec.QuietZone = barcodeSettings.QuietZone;
            msiSpec.QuietZoneSize = barcodeSettings.QuietZoneWidth;
            msiSpec.BorderWidth = barcodeSettings.BorderWidth;
            msiSpec.ModuleWidth = 0;
            msiSpec.IncludeOutline = (barcodeSettings.MarkingOrder != MarkingOrder.HatchOnly);
            msiSpec.FontFace = IntPtr.Zero;
            msiSpec.TextGap = 0.015;
            msiSpec.ShowHumanReadableText = false;
            msiSpec.HumanReadableTextHeight = 0.1;
            // MSI uses its Default check-digit mode.
            msiSpec.CheckDigit = MSICheckDigit.Default;
            msiSpec.PrintTextAbove = false;

            // Marshaled as in the other builders; the caller must free the result.
            int spec_size = Marshal.SizeOf(msiSpec);
            IntPtr msiSpecInfo = Marshal.AllocHGlobal(spec_size);
            Marshal.StructureToPtr(msiSpec, msiSpecInfo, false);

            return msiSpecInfo;
        }

        /// <summary>
        /// Create code128 info
        /// </summary>
        /// <param name="barcodeSettings"></param>
        /// <returns></returns>
        private static IntPtr CreateCode128Info(LinearBarcodeSettings barcodeSettings)
        {
            // Covers Code128 and its A, B and C forms; only SubType tells them apart in the
            // result.
            Code128Spec code128Spec = new Code128Spec();

            code128Spec.Height = barcodeSettings.Height;
            code128Spec.Width = barcodeSettings.Width;
            // The plain Code128 case is tested first here, then A, B and C. Each branch sets
            // BarcodeType Code128, so a Code128B request, for example, becomes Code128 with
            // SubType CODE128B.
            if (barcodeSettings.BarcodeType == BarcodeType.Code128)
            {
                code128Spec.BarcodeType = BarcodeType.Code128;
                code128Spec.SubType = Code128SubType.CODE128;
            }
            else if (barcodeSettings.BarcodeType == BarcodeType.Code128A)
            {
                code128Spec.BarcodeType = BarcodeType.Code128;
                code128Spec.SubType = Code128SubType.CODE128A;
            }
            else if (barcodeSettings.BarcodeType == BarcodeType.Code128B)
            {
                code128Spec.BarcodeType = BarcodeType.Code128;
                code128Spec.SubType = Code128SubType.CODE128B;
            }
            else if (barcodeSettings.BarcodeType == BarcodeType.Code128C)
            {
                code128Spec.BarcodeType = BarcodeType.Code128;
                code128Spec.SubType = Code128SubType.CODE128C;
            }
            // Resolves to the Code128Spec overload.
            SetLinearBarcodeHatchPatternAttributes(barcodeSettings, code128Spec);
            code128Spec.HatchingAngle = 30;
            code128Spec.InvertImage = barcodeSettings.InvertImage;
            code128Spec.PrintRatio = barcodeSettings.PrintRatio;
            code128Spec.QuietZone = barcodeSettings.QuietZone;
            code128Spec.QuietZoneSize = barcodeSettings.QuietZoneWidth;
            code128Spec.BorderWidth = barcodeSettings.BorderWidth;
            code128Spec.ModuleWidth = 0;
            code128Spec.IncludeOutline = (barcodeSettings.MarkingOrder != MarkingOrder.HatchOnly);
            code128Spec.FontFace = IntPtr.Zero;
            code128Spec.TextGap = 0.015;
            code128Spec.ShowHumanReadableText = false;
            code128Spec.HumanReadableTextHeight = 0.1;
            // Code128 uses its Default check-digit mode.
            code128Spec.CheckDigit = Code128CheckDigit.Default;
            code128Spec.PrintTextAbove = false;

            // Marshaled as in the other builders; the caller must free the result.
            int spec_size = Marshal.SizeOf(code128Spec);
            IntPtr code128SpecInfo = Marshal.AllocHGlobal(spec_size);
            Marshal.StructureToPtr(code128Spec, code128SpecInfo, false);

            return code128SpecInfo;
        }

        /// <summary>
        /// Create UPCA info
        /// </summary>
        /// <param name="barcodeSettings"></param>
        /// <returns></returns>
        private static IntPtr CreateUpcaInfo(LinearBarcodeSettings barcodeSettings)
        {
            // UPC-A follows the EAN-13 layout: a fixed NotchHeight and no PrintTextAbove
            // assignment.
            UPCASpec upcaSpec = new UPCASpec();

            upcaSpec.Height = barcodeSettings.Height;
            upcaSpec.Width = barcodeSettings.Width;
            // UpcaP2 and UpcaP5 are checked before plain Upca, and all three keep BarcodeType
            // Upca.
            if (barcodeSettings.BarcodeType == BarcodeType.UpcaP2)
            {
                upcaSpec.BarcodeType = BarcodeType.Upca;
                upcaSpec.SubType = UPCASubType.UPCAP2;
            }
            else if (barcodeSettings.BarcodeType == BarcodeType.UpcaP5)
            {
                upcaSpec.BarcodeType = BarcodeType.Upca;
                upcaSpec.SubType = UPCASubType.UPCAP5;
            }
            else if (barcodeSettings.BarcodeType == BarcodeType.Upca)
            {
                upcaSpec.BarcodeType = BarcodeType.Upca;
                upcaSpec.SubType = UPCASubType.UPCA;
            }
            // Resolves to the UPCASpec overload.
            SetLinearBarcodeHatchPatternAttributes(barcodeSettings, upcaSpec);
            upcaSpec.HatchingAngle = 30;
            upcaSpec.InvertImage = barcodeSettings.InvertImage;
            upcaSpec.PrintRatio = barcodeSettings.PrintRatio;
            upcaSpec.QuietZone = barcodeSettings.QuietZone;
            upcaSpec.QuietZoneSize = barcodeSettings.QuietZoneWidth;
            upcaSpec.BorderWidth = barcodeSettings.BorderWidth;
            upcaSpec.ModuleWidth = 0;
            upcaSpec.IncludeOutline = (barcodeSettings.MarkingOrder != MarkingOrder.HatchOnly);
            upcaSpec.FontFace = IntPtr.Zero;
            upcaSpec.TextGap = 0.015;
            upcaSpec.ShowHumanReadableText = false;
            upcaSpec.HumanReadableTextHeight = 0.1;
            // Same fixed notch height of 0.08 as the other EAN and UPC builders.
            upcaSpec.NotchHeight = 0.08;
            upcaSpec.CheckDigit = UPCACheckDigit.Default;

            // Marshaled as in the other builders; the caller must free the result.
            int spec_size = Marshal.SizeOf(upcaSpec);
            IntPtr upcaSpecInfo = Marshal.AllocHGlobal(spec_size);
            Marshal.StructureToPtr(upcaSpec, upcaSpecInfo, false);

            return upcaSpecInfo;
        }

        /// <summary>
        /// Create UPCE info
        /// </summary>
        /// <param name="barcodeSettings"></param>
        /// <returns></returns>
        private static IntPtr CreateUpceInfo(LinearBarcodeSettings barcodeSettings)
        {
            // UPC-E also follows the EAN-13 layout, with a NotchHeight and no PrintTextAbove
            // assignment.
            UPCESpec upceSpec = new UPCESpec();

            upceSpec.Height = barcodeSettings.Height;
            upceSpec.Width = barcodeSettings.Width;
            // Variant order matches UPC-A: P2, then P5, then plain; each keeps BarcodeType Upce.
            if (barcodeSettings.BarcodeType == BarcodeType.UpceP2)
            {
                upceSpec.BarcodeType = BarcodeType.Upce;
                upceSpec.SubType = UPCESubType.UPCEP2;
            }
            else if (barcodeSettings.BarcodeType == BarcodeType.UpceP5)
            {
                upceSpec.BarcodeType = BarcodeType.Upce;
                upceSpec.SubType = UPCESubType.UPCEP5;
            }
            else if (barcodeSettings.BarcodeType == BarcodeType.Upce)
            {
                upceSpec.BarcodeType = BarcodeType.Upce;
                upceSpec.SubType = UPCESubType.UPCE;
            }
            // Resolves to the UPCESpec overload.
            SetLinearBarcodeHatchPatternAttributes(barcodeSettings, upceSpec);
            upceSpec.HatchingAngle = 30;
            upceSpec.InvertImage = barcodeSettings.InvertImage;
            upceSpec.PrintRatio = barcodeSettings.PrintRatio;
            upceSpec.QuietZone = barcodeSettings.QuietZone;
            upceSpec.QuietZoneSize = barcodeSettings.QuietZoneWidth;
            upceSpec.BorderWidth = barcodeSettings.BorderWidth;
            upceSpec.ModuleWidth = 0;
            upceSpec.IncludeOutline = (barcodeSettings.MarkingOrder != MarkingOrder.HatchOnly);
            upceSpec.FontFace = IntPtr.Zero;
            upceSpec.TextGap = 0.015;
            upceSpec.ShowHumanReadableText = false;
            upceSpec.HumanReadableTextHeight = 0.1;
            // Fixed notch height of 0.08, as in the other EAN and UPC builders.
            upceSpec.NotchHeight = 0.08;
            upceSpec.CheckDigit = UPCECheckDigit.Default;

            // Marshaled as in the other builders; the caller must free the result.
            int spec_size = Marshal.SizeOf(upceSpec);
            IntPtr upceSpecInfo = Marshal.AllocHGlobal(spec_size);
            Marshal.StructureToPtr(upceSpec, upceSpecInfo, false);

            return upceSpecInfo;
        }

        /// <summary>
        /// Create Code11 info
        /// </summary>
        /// <param name="barcodeSettings"></param>
        /// <returns></returns>
        private static IntPtr CreateCode11Info(LinearBarcodeSettings barcodeSettings)
        {
            // Code11 has a single form and is the only builder that switches the check digit off.
            Code11Spec code11Spec = new Code11Spec();

            code11Spec.Height = barcodeSettings.Height;
            code11Spec.Width = barcodeSettings.Width;
            code11Spec.BarcodeType = BarcodeType.Code11;
            // Resolves to the Code11Spec overload.
            SetLinearBarcodeHatchPatternAttributes(barcodeSettings, code11Spec);
            code11Spec.HatchingAngle = 30;
            code11Spec.InvertImage = barcodeSettings.InvertImage;
            code11Spec.PrintRatio = barcodeSettings.PrintRatio;
            code11Spec.QuietZone = barcodeSettings.QuietZone;
            code11Spec.QuietZoneSize = barcodeSettings.QuietZoneWidth;
            code11Spec.BorderWidth = barcodeSettings.BorderWidth;
            code11Spec.ModuleWidth = 0;
            code11Spec.IncludeOutline = (barcodeSettings.MarkingOrder != MarkingOrder.HatchOnly);
            code11Spec.FontFace = IntPtr.Zero;
            code11Spec.TextGap = 0.015;
            code11Spec.ShowHumanReadableText = false;
            code11Spec.HumanReadableTextHeight = 0.1;
            // NoCheckDigit here, where most other builders use a Default mode and Code93 uses
            // Modulo47.
            code11Spec.CheckDigit = Code11CheckDigit.NoCheckDigit;
            code11Spec.PrintTextAbove = false;

            // Marshaled as in the other builders; the caller must free the result.
            int spec_size = Marshal.SizeOf(code11Spec);
            IntPtr code11SpecInfo = Marshal.AllocHGlobal(spec_size);
            Marshal.StructureToPtr(code11Spec, code11SpecInfo, false);

            return code11SpecInfo;
        }

        /// <summary>
        /// Create EAN8 info
        /// </summary>
        /// <param name="barcodeSettings"></param>
        /// <returns></returns>
        private static IntPtr CreateEan8Info(LinearBarcodeSettings barcodeSettings)
        {
            // EAN-8 follows the EAN-13 layout: it sets a NotchHeight and leaves PrintTextAbove
            // unassigned.
            EAN8Spec ean8Spec = new EAN8Spec();

            ean8Spec.Height = barcodeSettings.Height;
            ean8Spec.Width = barcodeSettings.Width;
            // Unlike the EAN-13 and UPC builders, this one tests the plain type first; the order
            // does not change the result, since the three cases are exclusive and each sets
            // BarcodeType Ean8.
            if (barcodeSettings.BarcodeType == BarcodeType.Ean8)
            {
                ean8Spec.BarcodeType = BarcodeType.Ean8;
                ean8Spec.SubType = EAN8SubType.EAN8;
            }
            else if (barcodeSettings.BarcodeType == BarcodeType.Ean8P2)
            {
                ean8Spec.BarcodeType = BarcodeType.Ean8;
                ean8Spec.SubType = EAN8SubType.EAN8P2;
            }
            else if (barcodeSettings.BarcodeType == BarcodeType.Ean8P5)
            {
                ean8Spec.BarcodeType = BarcodeType.Ean8;
                ean8Spec.SubType = EAN8SubType.EAN8P5;
            }
            // Resolves to the EAN8Spec overload.
            SetLinearBarcodeHatchPatternAttributes(barcodeSettings, ean8Spec);
            ean8Spec.HatchingAngle = 30;
            ean8Spec.InvertImage = barcodeSettings.InvertImage;
            ean8Spec.PrintRatio = barcodeSettings.PrintRatio;
            ean8Spec.QuietZone = barcodeSettings.QuietZone;
            ean8Spec.QuietZoneSize = barcodeSettings.QuietZoneWidth;
            ean8Spec.BorderWidth = barcodeSettings.BorderWidth;
            ean8Spec.ModuleWidth = 0;
            ean8Spec.IncludeOutline = (barcodeSettings.MarkingOrder != MarkingOrder.HatchOnly);
            ean8Spec.FontFace = IntPtr.Zero;
            ean8Spec.TextGap = 0.015;
            ean8Spec.ShowHumanReadableText = false;
            ean8Spec.HumanReadableTextHeight = 0.1;
            // Fixed notch height of 0.08, shared with the EAN-13 and UPC builders.
            ean8Spec.NotchHeight = 0.08;
            ean8Spec.CheckDigit = EAN8CheckDigit.Default;

            // Marshaled as in the other builders; the caller must free the result.
            int spec_size = Marshal.SizeOf(ean8Spec);
            IntPtr ean8SpecInfo = Marshal.AllocHGlobal(spec_size);
            Marshal.StructureToPtr(ean8Spec, ean8SpecInfo, false);

            return ean8SpecInfo;
        }

        /// <summary>
        /// Create Code2Of5Interleaved info
        /// </summary>
        /// <param name="barcodeSettings"></param>
        /// <returns></returns>
        private static IntPtr CreateCode2Of5InterleavedInfo(LinearBarcodeSettings barcodeSettings)
        {
            // Interleaved 2 of 5 is the only type routed to this builder, so BarcodeType is
            // written directly.
            Code2Of5Spec code2Of5Spec = new Code2Of5Spec();

            code2Of5Spec.Height = barcodeSettings.Height;
            code2Of5Spec.Width = barcodeSettings.Width;
            code2Of5Spec.BarcodeType = BarcodeType.Code2Of5Interleaved;
            // Resolves to the Code2Of5Spec overload.
            SetLinearBarcodeHatchPatternAttributes(barcodeSettings, code2Of5Spec);
            code2Of5Spec.HatchingAngle = 30;
            code2Of5Spec.InvertImage = barcodeSettings.InvertImage;
            code2Of5Spec.PrintRatio = barcodeSettings.PrintRatio;
            code2Of5Spec.QuietZone = barcodeSettings.QuietZone;
            code2Of5Spec.QuietZoneSize = barcodeSettings.QuietZoneWidth;
            code2Of5Spec.BorderWidth = barcodeSettings.BorderWidth;
            code2Of5Spec.ModuleWidth = 0;
            code2Of5Spec.IncludeOutline = (barcodeSettings.MarkingOrder != MarkingOrder.HatchOnly);
            code2Of5Spec.FontFace = IntPtr.Zero;
            code2Of5Spec.TextGap = 0.015;
            code2Of5Spec.ShowHumanReadableText = false;
            code2Of5Spec.HumanReadableTextHeight = 0.1;
            // Default check-digit mode for 2 of 5.
            code2Of5Spec.CheckDigit = Code2Of5CheckDigit.Default;
            code2Of5Spec.PrintTextAbove = false;

            // Marshaled as in the other builders; the caller must free the result.
            int spec_size = Marshal.SizeOf(code2Of5Spec);
            IntPtr code2Of5SpecInfo = Marshal.AllocHGlobal(spec_size);
            Marshal.StructureToPtr(code2Of5Spec, code2Of5SpecInfo, false);

            return code2Of5SpecInfo;
        }

        /// <summary>
        /// Set linear barcode specification with hatch pattern attributes
        /// </summary>
        /// <param name="barcodeSettings"></param>
        /// <param name="codabarSpec"></param>
        private static void SetLinearBarcodeHatchPatternAttributes(
            LinearBarcodeSettings barcodeSettings, CodabarSpec codabarSpec
            )
        {
            // Maps the hatch pattern onto HatchingType and LineGap. HatchPattern must not be null,
            // or reading its type throws NullReferenceException. Any pattern type outside the four
            // cases leaves both fields untouched.
            switch (barcodeSettings.HatchPattern.BarcodeHatchPatternType)
            {
                // None writes nothing, so HatchingType and LineGap keep the values the spec was
                // constructed with.
                case BarcodeHatchPatternType.None:
                    break;

                // Dot sets only the style; LineGap is not written for this case.
                case BarcodeHatchPatternType.Dot:
                    codabarSpec.HatchingType = BarcodeHatchStyle.Dot;
                    break;

                case BarcodeHatchPatternType.Line:
                    // The as-cast yields null when the object is not a LineBarcodeHatchPattern, so
                    // the type flag must match the runtime class or the Vertical read below throws
                    // NullReferenceException.
                    LineBarcodeHatchPattern linePattern =
                        (barcodeSettings.HatchPattern as LineBarcodeHatchPattern);

                    // Two flags choose one of four styles: Vertical with Serpentine gives
                    // SerpentineVertical, Vertical alone gives Vertical, Serpentine alone gives
                    // SerpentineHorizontal, and neither gives Horizontal.
                    if (linePattern.Vertical)
                    {
                        if (linePattern.Serpentine)
                            codabarSpec.HatchingType = BarcodeHatchStyle.SerpentineVertical;
                        else
                            codabarSpec.HatchingType = BarcodeHatchStyle.Vertical;
                    }
                    else
                    {
                        if (linePattern.Serpentine)
                            codabarSpec.HatchingType = BarcodeHatchStyle.SerpentineHorizontal;
                        else
                            codabarSpec.HatchingType = BarcodeHatchStyle.Horizontal;
                    }
                    // The line spacing is copied for all four line styles.
                    codabarSpec.LineGap = linePattern.LineSpace;
                    break;

                case BarcodeHatchPatternType.Helix:
                    // A Helix flag on an object that is not a HelixBarcodeHatchPattern gives null
                    // here, and the LineSpace read then throws after HatchingType has already been
                    // set.
                    HelixBarcodeHatchPattern helixPattern =
                        (barcodeSettings.HatchPattern as HelixBarcodeHatchPattern);

                    codabarSpec.HatchingType = BarcodeHatchStyle.Helix;
                    codabarSpec.LineGap = helixPattern.LineSpace;
                    break;
            }
        }

        /// <summary>
        /// Set linear barcode specification with hatch pattern attributes
        /// </summary>
        /// <param name="barcodeSettings"></param>
        /// <param name="code11Spec"></param>
        private static void SetLinearBarcodeHatchPatternAttributes(
            LinearBarcodeSettings barcodeSettings, Code11Spec code11Spec
            )
        {
            // Same mapping as the CodabarSpec overload, applied to a Code11Spec; there is one
            // overload per spec type, so a change to the mapping must be made in all of them.
            switch (barcodeSettings.HatchPattern.BarcodeHatchPatternType)
            {
                // Leaves the constructed hatch values in place.
                case BarcodeHatchPatternType.None:
                    break;

                case BarcodeHatchPatternType.Dot:
                    code11Spec.HatchingType = BarcodeHatchStyle.Dot;
                    break;

                case BarcodeHatchPatternType.Line:
                    // The type flag must agree with the object's class, or this cast yields null
                    // and the next line throws.
                    LineBarcodeHatchPattern linePattern =
                        (barcodeSettings.HatchPattern as LineBarcodeHatchPattern);

                    // Vertical and Serpentine choose among the four line styles exactly as in the
                    // other overloads.
                    if (linePattern.Vertical)
                    {
                        if (linePattern.Serpentine)
                            code11Spec.HatchingType = BarcodeHatchStyle.SerpentineVertical;
                        else
                            code11Spec.HatchingType = BarcodeHatchStyle.Vertical;
                    }
                    else
                    {
                        if (linePattern.Serpentine)
                            code11Spec.HatchingType = BarcodeHatchStyle.SerpentineHorizontal;
                        else
                            code11Spec.HatchingType = BarcodeHatchStyle.Horizontal;
                    }
                    // LineGap is copied for every line style.
                    code11Spec.LineGap = linePattern.LineSpace;
                    break;

                case BarcodeHatchPatternType.Helix:
                    // A mismatched object yields null here, and the LineSpace read below throws.
                    HelixBarcodeHatchPattern helixPattern =
                        (barcodeSettings.HatchPattern as HelixBarcodeHatchPattern);

                    code11Spec.HatchingType = BarcodeHatchStyle.Helix;
                    code11Spec.LineGap = helixPattern.LineSpace;
                    break;
            }
        }

        /// <summary>
        ///  Set linear barcode specification with hatch style attributes
        /// </summary>
        /// <param name="barcodeSettings"></param>
        /// <param name="code2of5Spec"></param>
        private static void SetLinearBarcodeHatchPatternAttributes(LinearBarcodeSettings barcodeSettings, Code2Of5Spec code2of5Spec)
        {
            // Mapping for Code2Of5Spec, identical in behavior to the other overloads.
            switch (barcodeSettings.HatchPattern.BarcodeHatchPatternType)
            {
                case BarcodeHatchPatternType.None:
                    break;

                case BarcodeHatchPatternType.Dot:
                    code2of5Spec.HatchingType = BarcodeHatchStyle.Dot;
                    break;

                case BarcodeHatchPatternType.Line:
                    // Needs a LineBarcodeHatchPattern behind the Line flag; otherwise the cast
                    // gives null and reading Vertical throws.
                    LineBarcodeHatchPattern linePattern =
                        ( barcodeSettings.HatchPattern as LineBarcodeHatchPattern );

                    // Picks one of the four line styles from the two flags.
                    if ( linePattern.Vertical )
                    {
                        if ( linePattern.Serpentine )
                            code2of5Spec.HatchingType = BarcodeHatchStyle.SerpentineVertical;
                        else
                            code2of5Spec.HatchingType = BarcodeHatchStyle.Vertical;
                    }
                    else
                    {
                        if ( linePattern.Serpentine )
                            code2of5Spec.HatchingType = BarcodeHatchStyle.SerpentineHorizontal;
                        else
                            code2of5Spec.HatchingType = BarcodeHatchStyle.Horizontal;
                    }
                    code2of5Spec.LineGap = linePattern.LineSpace;
                    break;

                case BarcodeHatchPatternType.Helix:
                    // Needs a HelixBarcodeHatchPattern behind the Helix flag, or reading LineSpace
                    // throws.
                    HelixBarcodeHatchPattern helixPattern =
                        ( barcodeSettings.HatchPattern as HelixBarcodeHatchPattern );

                    code2of5Spec.HatchingType = BarcodeHatchStyle.Helix;
                    code2of5Spec.LineGap = helixPattern.LineSpace;
                    break;
            }
        }

        /// <summary>
        /// Set linear barcode specification with hatch pattern attributes
        /// </summary>
        /// <param name="barcodeSettings"></param>
        /// <param name="code39Spec"></param>
        private static void SetLinearBarcodeHatchPatternAttributes(
            LinearBarcodeSettings barcodeSettings, Code39Spec code39Spec
            )
        {
            // Mapping for Code39Spec; types not listed leave HatchingType and LineGap unchanged.
            switch (barcodeSettings.HatchPattern.BarcodeHatchPatternType)
            {
                case BarcodeHatchPatternType.None:
                    break;

                case BarcodeHatchPatternType.Dot:
                    code39Spec.HatchingType = BarcodeHatchStyle.Dot;
                    break;

                case BarcodeHatchPatternType.Line:
                    // The flag and the runtime class must agree for this cast to succeed.
                    LineBarcodeHatchPattern linePattern =
                        (barcodeSettings.HatchPattern as LineBarcodeHatchPattern);

                    // Vertical and Serpentine select the style as in the CodabarSpec overload.
                    if (linePattern.Vertical)
                    {
                        if (linePattern.Serpentine)
                            code39Spec.HatchingType = BarcodeHatchStyle.SerpentineVertical;
                        else
                            code39Spec.HatchingType = BarcodeHatchStyle.Vertical;
                    }
                    else
                    {
                        if (linePattern.Serpentine)
                            code39Spec.HatchingType = BarcodeHatchStyle.SerpentineHorizontal;
                        else
                            code39Spec.HatchingType = BarcodeHatchStyle.Horizontal;
                    }
                    code39Spec.LineGap = linePattern.LineSpace;
                    break;

                case BarcodeHatchPatternType.Helix:
                    // A null cast result throws at the LineSpace read.
                    HelixBarcodeHatchPattern helixPattern =
                        (barcodeSettings.HatchPattern as HelixBarcodeHatchPattern);

                    code39Spec.HatchingType = BarcodeHatchStyle.Helix;
                    code39Spec.LineGap = helixPattern.LineSpace;
                    break;
            }
        }

        /// <summary>
        /// Set linear barcode specification with hatch pattern attributes
        /// </summary>
        /// <param name="barcodeSettings"></param>
        /// <param name="msiSpec"></param>
        private static void SetLinearBarcodeHatchPatternAttributes(
            LinearBarcodeSettings barcodeSettings, MSISpec msiSpec
            )
        {
            // Mapping for MSISpec, kept in step with the other overloads.
            switch (barcodeSettings.HatchPattern.BarcodeHatchPatternType)
            {
                case BarcodeHatchPatternType.None:
                    break;

                case BarcodeHatchPatternType.Dot:
                    msiSpec.HatchingType = BarcodeHatchStyle.Dot;
                    break;

                case BarcodeHatchPatternType.Line:
                    // A mismatched class yields null and the Vertical read throws.
                    LineBarcodeHatchPattern linePattern =
                        (barcodeSettings.HatchPattern as LineBarcodeHatchPattern);

                    // The two flags pick one of the four line styles.
                    if (linePattern.Vertical)
                    {
                        if (linePattern.Serpentine)
                            msiSpec.HatchingType = BarcodeHatchStyle.SerpentineVertical;
                        else
                            msiSpec.HatchingType = BarcodeHatchStyle.Vertical;
                    }
                    else
                    {
                        if (linePattern.Serpentine)
                            msiSpec.HatchingType = BarcodeHatchStyle.SerpentineHorizontal;
                        else
                            msiSpec.HatchingType = BarcodeHatchStyle.Horizontal;
                    }
                    msiSpec.LineGap = linePattern.LineSpace;
                    break;

                case BarcodeHatchPatternType.Helix:
                    // A mismatched class yields null and the LineSpace read throws.
                    HelixBarcodeHatchPattern helixPattern =
                        (barcodeSettings.HatchPattern as HelixBarcodeHatchPattern);

                    msiSpec.HatchingType = BarcodeHatchStyle.Helix;
                    msiSpec.LineGap = helixPattern.LineSpace;
                    break;
            }
        }

        /// <summary>
        /// Set linear barcode specification with hatch pattern attributes
        /// </summary>
        /// <param name="barcodeSettings"></param>
        /// <param name="code128Spec"></param>
        private static void SetLinearBarcodeHatchPatternAttributes(
            LinearBarcodeSettings barcodeSettings, Code128Spec code128Spec
            )
        {
            // Mapping for Code128Spec, covering every Code128 form.
            switch (barcodeSettings.HatchPattern.BarcodeHatchPatternType)
            {
                case BarcodeHatchPatternType.None:
                    break;

                case BarcodeHatchPatternType.Dot:
                    code128Spec.HatchingType = BarcodeHatchStyle.Dot;
                    break;

                case BarcodeHatchPatternType.Line:
                    // A mismatched class yields null and the Vertical read throws.
                    LineBarcodeHatchPattern linePattern =
                        (barcodeSettings.HatchPattern as LineBarcodeHatchPattern);

                    // The two flags pick one of the four line styles.
                    if (linePattern.Vertical)
                    {
                        if (linePattern.Serpentine)
                            code128Spec.HatchingType = BarcodeHatchStyle.SerpentineVertical;
                        else
                            code128Spec.HatchingType = BarcodeHatchStyle.Vertical;
                    }
                    else
                    {
                        if (linePattern.Serpentine)
                            code128Spec.HatchingType = BarcodeHatchStyle.SerpentineHorizontal;
                        else
                            code128Spec.HatchingType = BarcodeHatchStyle.Horizontal;
                    }
                    code128Spec.LineGap = linePattern.LineSpace;
                    break;

                case BarcodeHatchPatternType.Helix:
                    // A mismatched class yields null and the LineSpace read throws.
                    HelixBarcodeHatchPattern helixPattern =
                        (barcodeSettings.HatchPattern as HelixBarcodeHatchPattern);

                    code128Spec.HatchingType = BarcodeHatchStyle.Helix;
                    code128Spec.LineGap = helixPattern.LineSpace;
                    break;
            }
        }

        /// <summary>
        /// Set linear barcode specification with hatch pattern attributes
        /// </summary>
        /// <param name="barcodeSettings"></param>
        /// <param name="code93Spec"></param>
        private static void SetLinearBarcodeHatchPatternAttributes(
            LinearBarcodeSettings barcodeSettings, Code93Spec code93Spec
            )
        {
            // Mapping for Code93Spec, used by both the plain and the full ASCII forms.
            switch (barcodeSettings.HatchPattern.BarcodeHatchPatternType)
            {
                case BarcodeHatchPatternType.None:
                    break;

                case BarcodeHatchPatternType.Dot:
                    code93Spec.HatchingType = BarcodeHatchStyle.Dot;
                    break;

                case BarcodeHatchPatternType.Line:
                    // A mismatched class yields null and the Vertical read throws.
                    LineBarcodeHatchPattern linePattern =
                        (barcodeSettings.HatchPattern as LineBarcodeHatchPattern);

                    // The two flags pick one of the four line styles.
                    if (linePattern.Vertical)
                    {
                        if (linePattern.Serpentine)
                            code93Spec.HatchingType = BarcodeHatchStyle.SerpentineVertical;
                        else
                            code93Spec.HatchingType = BarcodeHatchStyle.Vertical;
                    }
                    else
                    {
                        if (linePattern.Serpentine)
                            code93Spec.HatchingType = BarcodeHatchStyle.SerpentineHorizontal;
                        else
                            code93Spec.HatchingType = BarcodeHatchStyle.Horizontal;
                    }
                    code93Spec.LineGap = linePattern.LineSpace;
                    break;

                case BarcodeHatchPatternType.Helix:
                    // A mismatched class yields null and the LineSpace read throws.
                    HelixBarcodeHatchPattern helixPattern =
                        (barcodeSettings.HatchPattern as HelixBarcodeHatchPattern);

                    code93Spec.HatchingType = BarcodeHatchStyle.Helix;
                    code93Spec.LineGap = helixPattern.LineSpace;
                    break;
            }
        }

        /// <summary>
        /// Set linear barcode specification with hatch pattern attributes
        /// </summary>
        /// <param name="barcodeSettings"></param>
        /// <param name="ean13Spec"></param>
        private static void SetLinearBarcodeHatchPatternAttributes(
            LinearBarcodeSettings barcodeSettings, EAN13Spec ean13Spec
            )
        {
            // Mapping for EAN13Spec, covering all three EAN-13 variants.
            switch (barcodeSettings.HatchPattern.BarcodeHatchPatternType)
            {
                case BarcodeHatchPatternType.None:
                    break;

                case BarcodeHatchPatternType.Dot:
                    ean13Spec.HatchingType = BarcodeHatchStyle.Dot;
                    break;

                case BarcodeHatchPatternType.Line:
                    // A mismatched class yields null and the Vertical read throws.
                    LineBarcodeHatchPattern linePattern =
                        (barcodeSettings.HatchPattern as LineBarcodeHatchPattern);

                    // The two flags pick one of the four line styles.
                    if (linePattern.Vertical)
                    {
                        if (linePattern.Serpentine)
                            ean13Spec.HatchingType = BarcodeHatchStyle.SerpentineVertical;
                        else
                            ean13Spec.HatchingType = BarcodeHatchStyle.Vertical;
                    }
                    else
                    {
                        if (linePattern.Serpentine)
                            ean13Spec.HatchingType = BarcodeHatchStyle.SerpentineHorizontal;
                        else
                            ean13Spec.HatchingType = BarcodeHatchStyle.Horizontal;
                    }
                    ean13Spec.LineGap = linePattern.LineSpace;
                    break;

                case BarcodeHatchPatternType.Helix:
                    // A mismatched class yields null and the LineSpace read throws.
                    HelixBarcodeHatchPattern helixPattern =
                        (barcodeSettings.HatchPattern as HelixBarcodeHatchPattern);

                    ean13Spec.HatchingType = BarcodeHatchStyle.Helix;
                    ean13Spec.LineGap = helixPattern.LineSpace;
                    break;
            }
        }

        /// <summary>
        /// Set linear barcode specification with hatch pattern attributes
        /// </summary>
        /// <param name="barcodeSettings"></param>
        /// <param name="ean8Spec"></param>
        private static void SetLinearBarcodeHatchPatternAttributes(
            LinearBarcodeSettings barcodeSettings, EAN8Spec ean8Spec
            )
        {
            // Mapping for EAN8Spec, covering all three EAN-8 variants.
            switch (barcodeSettings.HatchPattern.BarcodeHatchPatternType)
            {
                case BarcodeHatchPatternType.None:
                    break;

                case BarcodeHatchPatternType.Dot:
                    ean8Spec.HatchingType = BarcodeHatchStyle.Dot;
                    break;

                case BarcodeHatchPatternType.Line:
                    // A mismatched class yields null and the Vertical read throws.
                    LineBarcodeHatchPattern linePattern =
                        (barcodeSettings.HatchPattern as LineBarcodeHatchPattern);

                    // The two flags pick one of the four line styles.
                    if (linePattern.Vertical)
                    {
                        if (linePattern.Serpentine)
                            ean8Spec.HatchingType = BarcodeHatchStyle.SerpentineVertical;
                        else
                            ean8Spec.HatchingType = BarcodeHatchStyle.Vertical;
                    }
                    else
                    {
                        if (linePattern.Serpentine)
                            ean8Spec.HatchingType = BarcodeHatchStyle.SerpentineHorizontal;
                        else
                            ean8Spec.HatchingType = BarcodeHatchStyle.Horizontal;
                    }
                    ean8Spec.LineGap = linePattern.LineSpace;
                    break;

                case BarcodeHatchPatternType.Helix:
                    // A mismatched class yields null and the LineSpace read throws.
                    HelixBarcodeHatchPattern helixPattern =
                        (barcodeSettings.HatchPattern as HelixBarcodeHatchPattern);

                    ean8Spec.HatchingType = BarcodeHatchStyle.Helix;
                    ean8Spec.LineGap = helixPattern.LineSpace;
                    break;
            }
        }
        /// <summary>
        /// Set linear barcode specification with hatch pattern attributes
        /// </summary>
        /// <param name="barcodeSettings"></param>
        /// <param name="upcaSpec"></param>
        private static void SetLinearBarcodeHatchPatternAttributes(
            LinearBarcodeSettings barcodeSettings, UPCASpec upcaSpec
            )
        {
            // Mapping for UPCASpec, covering all three UPC-A variants.
            switch (barcodeSettings.HatchPattern.BarcodeHatchPatternType)
            {
                case BarcodeHatchPatternType.None:
                    break;

                case BarcodeHatchPatternType.Dot:
                    upcaSpec.HatchingType = BarcodeHatchStyle.Dot;
                    break;

                case BarcodeHatchPatternType.Line:
                    // A mismatched class yields null and the Vertical read throws.
                    LineBarcodeHatchPattern linePattern =
                        (barcodeSettings.HatchPattern as LineBarcodeHatchPattern);

                    // The two flags pick one of the four line styles.
                    if (linePattern.Vertical)
                    {
                        if (linePattern.Serpentine)
                            upcaSpec.HatchingType = BarcodeHatchStyle.SerpentineVertical;
                        else
                            upcaSpec.HatchingType = BarcodeHatchStyle.Vertical;
                    }
                    else
                    {
                        if (linePattern.Serpentine)
                            upcaSpec.HatchingType = BarcodeHatchStyle.SerpentineHorizontal;
                        else
                            upcaSpec.HatchingType = BarcodeHatchStyle.Horizontal;
                    }
                    upcaSpec.LineGap = linePattern.LineSpace;
                    break;

                case BarcodeHatchPatternType.Helix:
                    // A mismatched class yields null and the LineSpace read throws.
                    HelixBarcodeHatchPattern helixPattern =
                        (barcodeSettings.HatchPattern as HelixBarcodeHatchPattern);

                    upcaSpec.HatchingType = BarcodeHatchStyle.Helix;
                    upcaSpec.LineGap = helixPattern.LineSpace;
                    break;
            }
        }

        /// <summary>
        /// Set linear barcode specification with hatch pattern attributes
        /// </summary>
        /// <param name="barcodeSettings"></param>
        /// <param name="upceSpec"></param>
        private static void SetLinearBarcodeHatchPatternAttributes(
            LinearBarcodeSettings barcodeSettings, UPCESpec upceSpec
            )
        {
            // Mapping for UPCESpec, the last of the overloads; any change to the mapping must be
            // repeated in all of them.
            switch (barcodeSettings.HatchPattern.BarcodeHatchPatternType)
            {
                case BarcodeHatchPatternType.None:
                    break;

                case BarcodeHatchPatternType.Dot:
                    upceSpec.HatchingType = BarcodeHatchStyle.Dot;
                    break;

                case BarcodeHatchPatternType.Line:
                    // A mismatched class yields null and the Vertical read throws.
                    LineBarcodeHatchPattern linePattern =
                        (barcodeSettings.HatchPattern as LineBarcodeHatchPattern);

                    // The two flags pick one of the four line styles.
                    if (linePattern.Vertical)
                    {
                        if (linePattern.Serpentine)
                            upceSpec.HatchingType = BarcodeHatchStyle.SerpentineVertical;
                        else
                            upceSpec.HatchingType = BarcodeHatchStyle.Vertical;
                    }
                    else
                    {
                        if (linePattern.Serpentine)
                            upceSpec.HatchingType = BarcodeHatchStyle.SerpentineHorizontal;
                        else
                            upceSpec.HatchingType = BarcodeHatchStyle.Horizontal;
                    }
                    upceSpec.LineGap = linePattern.LineSpace;
                    break;

                case BarcodeHatchPatternType.Helix:
                    // A mismatched class yields null and the LineSpace read throws.
                    HelixBarcodeHatchPattern helixPattern =
                        (barcodeSettings.HatchPattern as HelixBarcodeHatchPattern);

                    upceSpec.HatchingType = BarcodeHatchStyle.Helix;
                    upceSpec.LineGap = helixPattern.LineSpace;
                    break;
            }
        }
    }
}
