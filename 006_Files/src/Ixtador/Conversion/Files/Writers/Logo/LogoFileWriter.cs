namespace Ixtador.Conversion.Files.Writers.Logo
{
	using Ixtador.Conversion.Files.Misc;
	using System.Globalization;

	/// <summary>
	/// 部署用ロゴ描画テキストファイル。Logo drawing text file writer.
	/// </summary>
    [FileConversionComponent(ConversionType.Write, typeof(LogoFileWriter), "LOGO")]
    [FileConversionComponent(ConversionType.Write, typeof(LogoFileWriter), "LOG")]
    public sealed class LogoFileWriter : LogoWriter
    {
		/// <summary>
		/// 文字を描画するコマンド。Character drawing command.
		/// </summary>
		/// <param name="xDraw">横方向の書き込み終点End point of writing in X-direction.</param>
		/// <param name="yDraw">縦方向の書き込み終点End point of writing in Y-direction.</param>
        protected override void WriteDrawCommand(float xDraw, float yDraw)
        {
            // DRAW, MOVE, ARC and POINT all format with the invariant culture, so the file uses
            // one decimal separator whatever the current culture.
            this.Writer.WriteLine("DRAW {0} {1}", xDraw.ToString(this.NumberFormat, CultureInfo.InvariantCulture), yDraw.ToString(this.NumberFormat, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// 円弧を描画するコマンド。
		/// Arc drawing command.
        /// </summary>
        /// <param name="xMoveStartToEnd">始点に対する円弧の終点の水平座標Horizontal start point arc end point relative coordinates</param>
        /// <param name="yMoveStartToEnd">始点に対する円弧の終点の垂直座標Vertical end point of the arc with respect to the start point coordinates</param>
        /// <param name="xMoveStartToCenter">始点に対する円弧の中心の横方向の座標Horizontal center coordinate of the arc with respect to the start point</param>
        /// <param name="yMoveStartToCenter">始点に対する円弧の中心の縦方向の座標Vertical center of the arc coordinates for the beginning point</param>
        protected override void WriteArcCommand(float xMoveStartToEnd, float yMoveStartToEnd, float xMoveStartToCenter, float yMoveStartToCenter)
        {
            // Arc lines carry four numbers, end point then centre, both relative to the start of
            // the arc.
            this.Writer.WriteLine(
                "ARC {0} {1} {2} {3}",
                xMoveStartToEnd.ToString(this.NumberFormat, CultureInfo.InvariantCulture),
                yMoveStartToEnd.ToString(this.NumberFormat, CultureInfo.InvariantCulture),
                xMoveStartToCenter.ToString(this.NumberFormat, CultureInfo.InvariantCulture),
                yMoveStartToCenter.ToString(this.NumberFormat, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Move drawing command.
		/// 移動をする描画コマンド。
        /// </summary>
        /// <param name="xMove">Move distance in X-direction.X移動量</param>
        /// <param name="yMove">Move distance in Y-direction.Y移動量</param>
        protected override void WriteMoveCommand(float xMove, float yMove)
        {
            this.Writer.WriteLine("MOVE {0} {1}", xMove.ToString(this.NumberFormat, CultureInfo.InvariantCulture), yMove.ToString(this.NumberFormat, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Point drawing command.
		/// 点を描くコマンド。
        /// </summary>
        /// <param name="xMove">Coordinate in X-direction of point position.点の位置のＸ座標</param>
        /// <param name="yMove">Coordinate in Y-direction of point position.点の位置のＹ座標</param>
        protected override void WritePointCommand(float xMove, float yMove)
        {
            // Values are written as floats formatted by NumberFormat, without the carried rounding
            // used by the CBN writer.
            this.Writer.WriteLine("POINT {0} {1}", xMove.ToString(this.NumberFormat, CultureInfo.InvariantCulture), yMove.ToString(this.NumberFormat, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// At the end of writing.
        /// </summary>
        protected override void OnAfterWrittenShapes()
        {
            base.OnAfterWrittenShapes();

            // The writer is closed here after the base call, so no command can be written after
            // the shapes are finished.
            if (this.Writer != null)
            {
                this.Writer.Close();
            }
        }
    }
}
