namespace Lorderia.Framework.Shapes
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using Lorderia.Framework.Factory;
    using Lorderia.Framework.Serialize;
    using Lorderia.Framework.Shapes;
    using Lorderia.Framework.Util;


    /// <summary>
    /// A shape that repeats a list of basic shapes over rows and columns.
    /// </summary>
    public class LorderiaRectangularArray : LorderiaShape, IBinarySerializable
    {
        /// <summary>Represents the member <c>ArrayAngle</c>.</summary>
        private float arrayAngle;
        
        /// <summary>Represents the member <c>RowCount</c>.</summary>
        private int rowCount;

        /// <summary>Represents the member <c>RowOffset</c>.</summary>
        private float rowOffset;

        /// <summary>Represents the member <c>ColumnCount</c>.</summary>
        private int columnCount;

        /// <summary>Represents the member <c>ColumnOffset</c>.</summary>
        private float columnOffset;

        /// <summary>Represents the member <c>BasicShapeList</c>.</summary>
        private IList<LorderiaShape> basicShapeList;

        /// <summary>Represents the member <c>ArrayScanDirection</c>.</summary>
        private RectangularArrayScanningDirection arrayScanDirection;

        /// <summary>Represents the member <c>CellScanDirection</c>.</summary>
        private RectangularArrayCellScanningDirection cellScanDirection;

        /// <summary>
        /// Creates a new instance of class LorderiaRectangularArray.
        /// </summary>
        public LorderiaRectangularArray()
        {
            //set the default values
            this.basicShapeList = new List<LorderiaShape>();
            this.ArrayScanDirection = RectangularArrayScanningDirection.RowWiseBottomToTop;
            this.CellScanDirection = RectangularArrayCellScanningDirection.Forward;
        }

        /// <summary>
        /// Gets or sets the property ArrayAngle.
        /// </summary>
        public float ArrayAngle
        {
            get { return this.arrayAngle; }
            set { this.arrayAngle = value; }
        }

        /// <summary>
        /// Gets or sets the property RowCount.
        /// </summary>
        public int RowCount
        {
            get { return this.rowCount; }
            set { this.rowCount = value; }
        }

        /// <summary>
        /// Gets or sets the property RowOffset.
        /// </summary>
        public float RowOffset
        {
            get { return this.rowOffset; }
            set { this.rowOffset = value; }
        }

        /// <summary>
        /// Gets or sets the property ColumnCount.
        /// </summary>
        public int ColumnCount
        {
            get { return this.columnCount; }
            set { this.columnCount = value; }
        }

        /// <summary>
        /// Gets or sets the property ColumnOffset.
        /// </summary>
        public float ColumnOffset
        {
            get { return this.columnOffset; }
            set { this.columnOffset = value; }
        }

        /// <summary>
        /// Gets the property BasicShapeList.
        /// </summary>
        public IList<LorderiaShape> BasicShapeList
        {
            get { return this.basicShapeList; }
        }

        /// <summary>
        /// Gets the copies of the basic shapes placed at each cell of the array, in scan order.
        /// </summary>
        public IEnumerable<LorderiaShape> ExplodedArrayShapes
        {
            get
            {
                List<LorderiaShape> arrangedShapes = new List<LorderiaShape>();
                
                //initial indices for row and column
                int i = 0;
                int rowFinalIndex = this.rowCount;
                int j = 0;
                int columnFinalIndex = this.columnCount;

                //set the initial indices for row and column
                switch(this.ArrayScanDirection)
                {
                    case RectangularArrayScanningDirection.ColumnWiseLeftToRight:
                        j = 0;
                        columnFinalIndex = this.columnCount;
                        //perform the action for that order setting
                        this.ArrangeColumnWise(j, columnFinalIndex, arrangedShapes);
                        break;
                    case RectangularArrayScanningDirection.ColumnWiseRightToLeft:
                        j = this.columnCount - 1;
                        columnFinalIndex = 0;
                        //perform the action for that order setting
                        this.ArrangeColumnWise(j, columnFinalIndex, arrangedShapes);
                        break;
                    case RectangularArrayScanningDirection.RowWiseBottomToTop:
                        i = 0;
                        rowFinalIndex = this.rowCount;
                        this.ArrangeRowWise(i, rowFinalIndex, arrangedShapes);
                        break;
                    case RectangularArrayScanningDirection.RowWiseTopToBottom:
                        i = this.rowCount - 1;
                        rowFinalIndex = 0;
                        this.ArrangeRowWise(i, rowFinalIndex, arrangedShapes);
                        break;
                    default: break;
                }
                
                return arrangedShapes;
            }
        }

        /// <summary>
        /// Places copies of the basic shapes row by row, from the given start row to the final row index.
        /// </summary>
        private void ArrangeRowWise(int row, int rowFinalIndex, List<LorderiaShape> arrangedShapes)
        {
            double x;
            double y;
            double xPrime;
            double yPrime;


            //first get where to go
            //setup initial indees for column wise movement
            int j = 0;
            int columnFinalIdx = 0;
            //also setup a flag for serpentine order
            bool isSerpentine = false;
            this.SetStartEndIndexForCellIndex(ref j, ref columnFinalIdx, ref isSerpentine, this.columnCount);

            bool isColumnwiseMoveForward = (j < columnFinalIdx);            
            bool isRowMoveForward = (row < rowFinalIndex);
            //check for serpentine order
            if (isSerpentine)
            {
                isColumnwiseMoveForward = false;
                isColumnwiseMoveForward = ( this.CellScanDirection == RectangularArrayCellScanningDirection.SerpentineBackward);
            }

            for (int i = row; (isRowMoveForward ? i < rowFinalIndex : i >= rowFinalIndex); i = (isRowMoveForward ? i + 1 : i - 1))
            {

                x = i * this.rowOffset;

                //check if serpentine order is set!!
                if( isSerpentine)
                {
                    //change direction
                    isColumnwiseMoveForward = !isColumnwiseMoveForward;
                    //update index values for column move
                    SetIndexForCellMove(ref j, ref columnFinalIdx, this.columnCount, isColumnwiseMoveForward);
                }

                for (int j2 = j; (isColumnwiseMoveForward ? j2 < columnFinalIdx : j2 >= columnFinalIdx); j2 = (isColumnwiseMoveForward ? j2 + 1 : j2 - 1))
                {
                    y = (double)j2 * this.columnOffset;

                    //rotation
                    xPrime = x * Math.Sin( (double)-this.arrayAngle) + y * Math.Cos((double)-this.arrayAngle);
                    yPrime = x * Math.Cos((double)-this.arrayAngle) - y * Math.Sin((double)-this.arrayAngle);

                    //From each of the base shape create a new shape and add to new shape list 
                    //For each basic shapes
                    for (int k = 0; k < this.basicShapeList.Count; k++)
                    {
                        LorderiaShape newShape = this.basicShapeList[k].Clone();
                        newShape.Move((float)xPrime, (float)yPrime);

                        //add the shape object to the list
                        arrangedShapes.Add(newShape);
                    }
                }
            }
        }

        /// <summary>
        /// Places copies of the basic shapes column by column, from the given start column to the final column index.
        /// </summary>
        private void ArrangeColumnWise(int column, int columnFinalIndex, List<LorderiaShape> arrangedShapes)
        {
            double x;
            double y;
            double xPrime;
            double yPrime;


            //first get where to go
            int i = 0;
            int rowFinalIdx = 0;
            //also setup a flag for serpentine order
            bool isSerpentine = false;
            this.SetStartEndIndexForCellIndex(ref i, ref rowFinalIdx, ref isSerpentine, this.rowCount);

            bool isRowMoveForward = (i < rowFinalIdx);
            bool isColumnwiseMoveForward = (column < columnFinalIndex);
            //check for serpentine order
            if (isSerpentine)
            {
                isRowMoveForward = false;
                isRowMoveForward = (this.CellScanDirection == RectangularArrayCellScanningDirection.SerpentineBackward);
            }

            for (int j = column; (isColumnwiseMoveForward ? j < columnFinalIndex : j >= columnFinalIndex); j = (isColumnwiseMoveForward ? j + 1 : j - 1))
            {

                y = j * this.columnOffset;

                //check if serpentine order is set!!
                if (isSerpentine)
                {
                    //change direction
                    isRowMoveForward = !isRowMoveForward;
                    //update index values for row move
                    SetIndexForCellMove(ref i, ref rowFinalIdx, this.rowCount, isRowMoveForward);
                }

                for (int i2 = i; (isRowMoveForward ? i2 < rowFinalIdx : i2 >= rowFinalIdx); i2 = (isRowMoveForward ? i2 + 1 : i2 - 1))
                {
                    x = (double)i2 * this.rowOffset;

                    //rotation
                    xPrime = x * Math.Sin((double)-this.arrayAngle) + y * Math.Cos((double)-this.arrayAngle);
                    yPrime = x * Math.Cos((double)-this.arrayAngle) - y * Math.Sin((double)-this.arrayAngle);

                    //From each of the base shape create a new shape and add to new shape list 
                    //For each basic shapes
                    for (int k = 0; k < this.basicShapeList.Count; k++)
                    {
                        LorderiaShape newShape = this.basicShapeList[k].Clone();
                        newShape.Move((float)xPrime, (float)yPrime);

                        //add the shape object to the list
                        arrangedShapes.Add(newShape);
                    }
                }
            }
        }


        private static void SetIndexForCellMove(ref int startIndex, ref int endIndex, int cellCount, bool isFwd)
        {
            if (isFwd)
            {
                startIndex = 0;
                endIndex = cellCount;
            }
            else
            {
                startIndex = cellCount - 1;
                endIndex = 0; 
            }
        }


        private void SetStartEndIndexForCellIndex(ref int startIndex, ref int endIndex, ref bool isSerpentine, int cellCount)
        {
            switch (this.CellScanDirection)
            {
                case RectangularArrayCellScanningDirection.Forward:
                    {
                        startIndex = 0;      //from first cell
                        endIndex = cellCount;   //to last cell
                        break;
                    }
                case RectangularArrayCellScanningDirection.SerpentineForward:
                    {
                        //set the cell scan direction forward cell index wise
                        startIndex = 0;      //from first cell
                        endIndex = cellCount;   //to last cell
                        //set the serpentine flag to true this will change the direction forward backward for next row or column
                        isSerpentine = true;
                        break;
                    }
                case RectangularArrayCellScanningDirection.SerpentineBackward:
                    {
                        //set the cell scan direction backward cell index wise
                        startIndex = cellCount - 1;      //from last cell
                        endIndex = 0;      //to first cell
                        //set the serpentine flag to true this will change the direction forward backward for next row or column
                        isSerpentine = true;
                        break;
                    }
                case RectangularArrayCellScanningDirection.Backward:
                    {
                        startIndex = cellCount - 1;      //from last cell
                        endIndex = 0;      //to first cell
                        break;
                    }
                default: break;
            }
        }

        /// <summary>
        /// Gets or sets the order in which rows or columns are scanned.
        /// </summary>
        public RectangularArrayScanningDirection ArrayScanDirection
        {
            get { return this.arrayScanDirection; }
            set { this.arrayScanDirection = value; }
        }

        public RectangularArrayCellScanningDirection CellScanDirection
        {
            get { return this.cellScanDirection; }
            set { this.cellScanDirection = value; }
        }

        public void AddBasicShapes(IEnumerable<LorderiaShape> shapes)
        {
            LorderiaShape lorderiaShape;
            foreach (LorderiaShape shape in shapes)
            {
                lorderiaShape = shape;
                this.basicShapeList.Add(lorderiaShape);
            }
        }
        /// <summary>
        /// Gets the property BasePoint.
        /// </summary>
        private bool m_EqualFlag;

        public override LorderiaPointReadOnly BasePoint
        {
            get
            {
                LorderiaPoint basePoint = new LorderiaPoint();
                this.BoundaryLowerLeftCorner(basePoint);
                return new LorderiaPointReadOnly(basePoint);
            }
        }

        /// <summary>
        /// Gets the property ShapeType.
        /// </summary>
        public override LorderiaShapeType ShapeType
        {
            get
            {
                return LorderiaShapeType.RectangularArray;
            }
            set
            {
                entityType = value;
            }
        }

        public override bool EqualFlag
        {
            get { return m_EqualFlag; }
            set { m_EqualFlag = value; }
        }

        /// <summary>
        /// Copies the specified source shape to this
        /// </summary>
        /// <param name="sourceShape">The source shape.</param>
        protected override void CopyShape(LorderiaShape sourceShape)
        {
            LorderiaRectangularArray sourceReactangularArray = (LorderiaRectangularArray)sourceShape;
            this.arrayAngle = sourceReactangularArray.ArrayAngle;
            this.columnCount = sourceReactangularArray.ColumnCount;
            this.columnOffset = sourceReactangularArray.ColumnOffset;
            this.rowCount = sourceReactangularArray.RowCount;
            this.rowOffset = sourceReactangularArray.RowOffset;
            this.basicShapeList = ShapeUtil.CreateDeepClone(sourceReactangularArray.BasicShapeList);          
            this.ArrayScanDirection = sourceReactangularArray.ArrayScanDirection;
            this.CellScanDirection = sourceReactangularArray.CellScanDirection;
        }

        /// <summary>
        /// See <see cref="IBinarySerializable"/> for details.
        /// </summary>
        public override void Serialize(BinaryWriter writer, float serializeVersion)
        {
            base.Serialize(writer, serializeVersion);

            if (this.basicShapeList == null)
            {
                writer.Write(false);
            }
            else
            {
                writer.Write(true);
                writer.Write(this.basicShapeList.Count);
                for (int i = 0; i < this.basicShapeList.Count; i++)
                {
                    if (this.basicShapeList[i] == null)
                    {
                        writer.Write(0);
                    }
                    else
                    {
                        writer.Write((Int32)this.basicShapeList[i].ShapeType);
                        this.basicShapeList[i].Serialize(writer, serializeVersion);
                    }
                }
            }

            writer.Write(this.arrayAngle);
            writer.Write(this.rowCount);
            writer.Write(this.rowOffset);
            writer.Write(this.columnCount);
            writer.Write(this.columnOffset);

            //V21.2
            if (serializeVersion >= LorderiaVersion.Version2102)
            {
                writer.Write((int)this.CellScanDirection);
                writer.Write((int)this.ArrayScanDirection);
            }
        }

        /// <summary>
        /// Converts a specified series of binary data to it's original form
        /// </summary>
        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            base.Deserialize(reader, deserializeVersion);
            
            if (reader.ReadBoolean()) 
            {
                int basicShapeCount = reader.ReadInt32();
                for (int i = 0; i < basicShapeCount; i++)
                {
                    LorderiaShapeType shapeType = (LorderiaShapeType)reader.ReadInt32();
                    LorderiaShape basicShape = ShapeFactory.CreateShape(shapeType);
                    if (basicShape == null)
                    {
                        this.basicShapeList.Add(null);
                    }
                    else
                    {
                        basicShape.Deserialize(reader, deserializeVersion);
                        this.basicShapeList.Add(basicShape);
                    }
                }
            }
            else
            {
                this.basicShapeList = null;
            }
            
            this.arrayAngle = reader.ReadSingle();
            this.rowCount = reader.ReadInt32();
            this.rowOffset = reader.ReadSingle();
            this.columnCount = reader.ReadInt32();
            this.columnOffset = reader.ReadSingle();

            //V21.2
            if (deserializeVersion >= LorderiaVersion.Version2102)
            {
                this.CellScanDirection = (RectangularArrayCellScanningDirection)reader.ReadInt32();
                this.ArrayScanDirection = (RectangularArrayScanningDirection)reader.ReadInt32();
            }
        }
    }
}
