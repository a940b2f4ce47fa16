/*
 * Defines the contract that the gray-energy editor and its preset dialog use for a profile. A
 * profile sets up its axes on a PictureBox background, draws itself on the canvas, takes the
 * canvas mouse events and lists its data in a grid. It can also be copied, cloned, written to and
 * read from a binary stream, and turned into energy values or a thumbnail. Implementations raise
 * DataModified when their data changes, and the editor repaints on it. A second interface gives a
 * bar-graph profile's Y range and grid hooks.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace DrataTix.RasterImageEnergyProfileEditor
{
    /// <summary>
    /// 灰度-能量曲线的编辑方式，数值写在预设文件里
    /// </summary>
    public enum EnergyProfileEditMode
    {
        Bezier,
        Bar,
        BarManualEdit,
    }

    /// <summary>
    /// 预设对话框用于打开还是保存
    /// </summary>
    public enum DialogState
    {
        OpenDialog,
        SaveDialog,
    }

    /// <summary>
    /// 灰度-能量曲线：由编辑窗体、预设和工厂通过它使用
    /// </summary>
    public interface IEnergyProfileObject
    {
        event EventHandler DataModified;
        string Description { get; set; }
        EnergyProfileEditMode EditMode { get; }
        void SetBackground(PictureBox pictureBoxBackground, PictureBox pictureBoxCanvas, int[] presentGrayLevels, float minimumX, float maximumX, float minimumY, float maximumY,
            float unitLengthY, string axisXName, string axisYName);
        void Draw(Graphics graphics, PictureBox pictureBoxCanvas);
        void DrawPadMouseDown(PictureBox pictureBoxCanvas, MouseEventArgs e, Point absoluteLocation);
        void DrawPadMouseMove(PictureBox pictureBoxCanvas, MouseEventArgs e);
        void DrawPadMouseUp(PictureBox pictureBoxCanvas, MouseEventArgs e);
        void FillDataGrid(DataGridViewX dataGridView, bool showAll);
        /// <summary>
        /// Copy overwrites this object's data from another profile in place, while Clone returns a
        /// new object; the editor relies on the in-place copy to keep its event subscription.
        /// </summary>
        void Copy(IEnergyProfileObject objectSource);
        IEnergyProfileObject Clone();
        void Serialize(BinaryWriter writer);
        void Deserialize(BinaryReader reader, float version);
        /// <summary>
        /// The caller of the pixel editor reads the first 256 values of this array, one per gray
        /// level.
        /// </summary>
        float[] GetEnergyValues();
        Bitmap GetThumbnail(int width, int height);
    }

    /// <summary>
    /// 柱状图曲线给表格里的灰度值提供的服务
    /// </summary>
    public interface IBarGraphEnergyProfileServices
    {
        bool AcceptUpdate { get; set; }
        float MaximumY { get; }
        float MinimumY { get; }
        void DataGridValueChanged();
    }
}
