using System.CodeDom;
using Ixtador.Framework;
using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Framework.Shapes;

namespace Ixtador.Conversion.Files.Writers
{
    /// <summary>
    /// Arayüz.
    /// </summary>
    public interface IShapeWritingLibrary
    {
        /// <summary>
        /// One method per shape kind lets each output format choose how to emit that shape.
        /// </summary>
        void WriteLine(IxtadorLine line);

        void WritePolyline(IxtadorPolyline polyline);

        void WriteEllipticalArc(IxtadorEllipticalArc ellipticalArc);

        /// <summary>
        /// Ellipses, circular arcs and circles share the IxtadorEllipticalArc type; the calling
        /// method is what decides which form gets written.
        /// </summary>
        void WriteEllipse(IxtadorEllipticalArc ellipse);

        void WriteCircularArc(IxtadorEllipticalArc circularArc);

        void WriteCircle(IxtadorEllipticalArc circle);

        void WriteText(IxtadorText text);

        void WriteBezierPath(IxtadorBezierPath bezierPath);

        void WriteDot(IxtadorDot dot);

        /// <summary>
        /// İç içe geçmiş tekrar eden yapılandırılmış şekiller dizisini ifade eder. Bu yapı içtende yine tekrar eden yapılandırılmış dönüşümlü bir şekil dizisi içerebilir.
        /// </summary>
        /// <param name="group">Yazdırılacak grubu temsil eder.</param>
        void WriteGroup(IxtadorGroup group);

        /// <summary>
        /// Pathlerin yazılmasıdır.
        /// </summary>
        /// <param name="path">Yazdırılacak path temsil eder.</param>
        void WritePath(IxtadorPath path);

        /// <summary>
        /// Tarama (hatch) nesnesinin yazdırılması.
        /// </summary>
        /// <param name="hatch">Yazdırma nesnesi.</param>
        void WriteHatch(IxtadorHatch hatch);

        /// <summary>
        /// Polar and rectangular arrays come as single objects; an implementation either expands
        /// them or writes them natively.
        /// </summary>
        void WritePolarArray(IxtadorPolarArray polarArray);

        void WriteRectangularArray(IxtadorRectangularArray rectangularArray);

        /// <summary>
        /// Logonun yazdırılması
        /// </summary>
        /// <param name="logo">Yazdırılacak logo</param>
        void WriteLogo(IxtadorLogo logo);

        /// <summary>
        ///  çizilecek harici bir raster resim
        /// </summary>
        /// <param name="image">Yazdırılacak resim objesi</param>
        void WriteImage(IxtadorImage image);

        void WriteBarcode(IxtadorBarcode barcode);

        void WritePathText(IxtadorPathText pathText);

        /// <summary>
        /// Basit yazının yazdırılması
        /// </summary>
        /// <param name="simpleText">Yazdırılacak yazı</param>
        void WriteSimpleText(IxtadorSimpleText simpleText);

        void WriteSpiral(IxtadorSpiral spiral);

        /// <summary>
        /// Takes the 3D face type from the DXF ThreeDFace entity.
        /// </summary>
        void WriteThreeDFace(Ixtador3DFace threeDFace);
    }
}
