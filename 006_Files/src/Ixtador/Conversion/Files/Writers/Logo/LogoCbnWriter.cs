namespace Ixtador.Conversion.Files.Writers.Logo
{
	using Ixtador.Conversion.Files.Misc;
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// 部署用ロゴ描画ＣＢＮファイル。Logo drawing CBN writer.
	/// </summary>
    [FileConversionComponent(ConversionType.Write, typeof(LogoCbnWriter), "CBN")]
    public sealed class LogoCbnWriter : LogoWriter
    {
        /// <summary>
        /// Only one of the two lists is filled, chosen by IsFloatArray; the other stays empty.
        /// </summary>
        private List<Single> cbnFloat;
        private List<Int32> cbnInt;

        /// <summary>
        /// Quantization error of total write length in X-direction.
        /// </summary>
        private float accumulatedXerror;

        /// <summary>
        /// Quantization error of total write length in Y-direction.
        /// </summary>
        private float accumulatedYerror;

        /// <summary>
        /// Initializes a new instance of the <see cref="LogoCbnWriter"/> class.
		/// Initialize instance class.
        /// </summary>
        public LogoCbnWriter()
        {
            this.cbnFloat = new List<Single>();
            this.cbnInt = new List<Int32>();
        }

        /// <summary>
        /// Convert Single type List to array and output.
        /// </summary>
        /// <returns>Output result array.戻値配列</returns>
        public float[] GetCbnFloatArray()
        {
            float[] ret;
            // Returns a copy, so callers cannot alter the collected values through the array.
            ret = new Single[ this.cbnFloat.Count];
            this.cbnFloat.CopyTo(ret);

            return ret;
        }

        /// <summary>
        /// Convert Int type List to array and output.
        /// </summary>
        /// <returns>Output result array.戻値配列</returns>
        public int[] GetCbnIntArray()
        {
            int[] ret;
            ret = new Int32[ this.cbnInt.Count];
            this.cbnInt.CopyTo(ret);

            return ret;
        }

        /// <summary>
        /// Character drawing command.
		/// 文字を描画するコマンド。
        /// </summary>
        /// <param name="xDraw">End point of writing in X-direction.X書き込み終点</param>
        /// <param name="yDraw">End point of writing in Y-direction.Y書き込み終点</param>
        protected override void WriteDrawCommand(float xDraw, float yDraw)
        {
            // The float branch leaves the accumulated errors untouched, so they only matter in
            // whole-number mode.
            if (this.IsFloatArray == true)
            {
                // Each record is a code followed by its coordinates: 41 draw, 42 arc, 40 move, 466
                // point. Readers of the array depend on these codes and on the fixed count of
                // values per code.
                this.cbnFloat.Add(41.0f);
                this.cbnFloat.Add(xDraw);
                this.cbnFloat.Add(yDraw);
            }
            else
            {
                // The error left by the previous rounding is subtracted before rounding again, so
                // the running sum of emitted integers stays within half a unit of the running sum
                // of the float inputs. Example: inputs 0.4, 0.4, 0.4 give 0, 1, 0 (errors -0.4,
                // 0.2, -0.2), totalling 1 against 1.2.
                float x = xDraw - this.accumulatedXerror;
                float y = yDraw - this.accumulatedYerror;
                // Math.Round with zero digits rounds halves to even, so 2.5 becomes 2 and 3.5
                // becomes 4; the carried error absorbs the difference. The int cast overflows
                // silently for values beyond the Int32 range.
                int rx = (int)Math.Round(x, 0);
                int ry = (int)Math.Round(y, 0);
                // The error is stored as rounded minus wanted, which is why the next call
                // subtracts it; flipping the sign would double the drift instead of cancelling it.
                this.accumulatedXerror = rx - x;
                this.accumulatedYerror = ry - y;
                this.cbnInt.Add(41);
                this.cbnInt.Add(rx);
                this.cbnInt.Add(ry);
            }
        }

        /// <summary>
        /// Arc drawing command.
		/// 円弧を描画するコマンド。
        /// </summary>
        /// <param name="xMoveStartToEnd">Coordinate in X-direction of arc end point relative to start point.開始点に対する円弧の終了点のＸ座標</param>
        /// <param name="yMoveStartToEnd">Coordinate in Y-direction of arc end point relative to start point.開始点に対する円弧の終了点のＹ座標</param>
        /// <param name="xMoveStartToCenter">Coordinate in X-direction of arc center point relative to start point.開始点に対する円弧の中心点のＸ座標</param>
        /// <param name="yMoveStartToCenter">Coordinate in Y-direction of arc center point relative to start point.開始点に対する円弧の中心点のＹ座標</param>
        protected override void WriteArcCommand(float xMoveStartToEnd, float yMoveStartToEnd, float xMoveStartToCenter, float yMoveStartToCenter)
        {
            if (this.IsFloatArray == true)
            {
                // Arc records hold five values, unlike the three of the other commands, so a
                // reader must branch on the code to know the record length.
                this.cbnFloat.Add(42.0f);
                this.cbnFloat.Add(xMoveStartToEnd);
                this.cbnFloat.Add(yMoveStartToEnd);
                this.cbnFloat.Add(xMoveStartToCenter);
                this.cbnFloat.Add(yMoveStartToCenter);
            }
            else
            {
                float xE = xMoveStartToEnd - this.accumulatedXerror;
                float yE = yMoveStartToEnd - this.accumulatedYerror;
                // The centre offset is corrected with the same carried error as the end point, but
                // only the end-point rounding updates the error, since the centre is not a
                // position the path moves to.
                float xC = xMoveStartToCenter - this.accumulatedXerror;
                float yC = yMoveStartToCenter - this.accumulatedYerror;
                int rxE = (int)Math.Round(xE, 0);
                int ryE = (int)Math.Round(yE, 0);
                int rxC = (int)Math.Round(xC, 0);
                int ryC = (int)Math.Round(yC, 0);
                this.accumulatedXerror = rxE - xE;
                this.accumulatedYerror = ryE - yE;
                this.cbnInt.Add(42);
                this.cbnInt.Add(rxE);
                this.cbnInt.Add(ryE);
                this.cbnInt.Add(rxC);
                this.cbnInt.Add(ryC);
            }
        }

        /// <summary>
        /// Move drawing command.
		/// 移動をする描画コマンド。
        /// </summary>
        /// <param name="xMove">Move distance in X-direction.X移動量</param>
        /// <param name="yMove">Move distance in Y-direction.Y移動量</param>
        protected override void WriteMoveCommand(float xMove, float yMove)
        {
            if (this.IsFloatArray == true)
            {
                this.cbnFloat.Add(40.0f);
                this.cbnFloat.Add(xMove);
                this.cbnFloat.Add(yMove);
            }
            else
            {
                float x = xMove - this.accumulatedXerror;
                float y = yMove - this.accumulatedYerror;
                int rx = (int)Math.Round(x, 0);
                int ry = (int)Math.Round(y, 0);
                this.accumulatedXerror = rx - x;
                this.accumulatedYerror = ry - y;
                this.cbnInt.Add(40);
                this.cbnInt.Add(rx);
                this.cbnInt.Add(ry);
            }
        }

        /// <summary>
        /// Point drawing command.
		/// 点を描くコマンド。
        /// </summary>
        /// <param name="xMove">Coordinate in X-direction of point position.点の位置のＸ座標</param>
        /// <param name="yMove">Coordinate in Y-direction of point position.点の位置のＹ座標</param>
        protected override void WritePointCommand(float xMove, float yMove)
        {
            if (this.IsFloatArray == true)
            {
                this.cbnFloat.Add(466.0f);
                this.cbnFloat.Add(xMove);
                this.cbnFloat.Add(yMove);
            }
            else
            {
                float x = xMove - this.accumulatedXerror;
                float y = yMove - this.accumulatedYerror;
                int rx = (int)Math.Round(x, 0);
                int ry = (int)Math.Round(y, 0);
                this.accumulatedXerror = rx - x;
                this.accumulatedYerror = ry - y;
                this.cbnInt.Add(466);
                this.cbnInt.Add(rx);
                this.cbnInt.Add(ry);
            }
        }

        /// <summary>
        /// At the end of writing.
		/// 全て書込が終わった後。
        /// </summary>
        protected override void OnAfterWrittenShapes()
        {
            // The base call comes first; the arrays are then handed on once all shapes have been
            // written.
            base.OnAfterWrittenShapes();

            if (this.IsFloatArray == true)
            {
                // The array passed to SetFloatArray or SetIntArray is a copy of the list, so later
                // additions to the list do not change it.
                Single[] cbnArrayFloat = new Single[this.cbnFloat.Count];
                this.cbnFloat.CopyTo(cbnArrayFloat);
                this.SetFloatArray(cbnArrayFloat);
            }
            else
            {
                Int32[] cbnArray = new Int32[this.cbnInt.Count];
                this.cbnInt.CopyTo(cbnArray);
                this.SetIntArray(cbnArray);
            }
        }
    }
}
