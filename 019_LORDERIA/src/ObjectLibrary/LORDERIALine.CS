using System;
using System.Runtime.Serialization;
using System.Collections;

namespace LORDERIA.ObjectLibrary
{
	[Serializable]
	public class LORDERIALine : LORDERIAEntity
	{
		LORDERIAPointEx startPt;
		LORDERIAPointEx endPt;
		
		/// <summary>
		/// Sets or returns the line starting point
		/// </summary>
		public LORDERIAPointEx StartPoint
		{
			set
			{
				startPt = value;
			}
			get
			{
				return startPt;
			}
		}

		/// <summary>
		/// Sets or returns the line Endpoint
		/// </summary>
		public LORDERIAPointEx EndPoint
		{
			set
			{
				endPt = value;
			}
			get
			{
				return endPt;
			}
		}

		public LORDERIALine()
		{
			this.entityType = EN_EntityType.LINE;
			startPt = new LORDERIAPointEx();
			endPt = new LORDERIAPointEx();
		}

		public LORDERIALine(double x1,double y1,double x2,double y2)
		{
			this.entityType = EN_EntityType.LINE;
			this.startPt = new LORDERIAPointEx(x1,y1);
			this.endPt = new LORDERIAPointEx(x2,y2);
		}
 
		///<summary>
		///Creates a new LORDERIALine object that is a clone of the current instance
		///</summary>
		///<returns></returns>
		public override object Clone()
		{
			LORDERIALine retLine = new LORDERIALine();
			CopyEntityFields(retLine);
			retLine.StartPoint = (LORDERIAPointEx)StartPoint.Clone();
			retLine.EndPoint = (LORDERIAPointEx)EndPoint.Clone();
			return retLine;
		}

		/// <summary>
		/// Transforms the Line to New Position from the Base 
		/// </summary>
		/// <param name="BasePos"> New Base point </param>
		/// <param name="InsertPos"> Old Base point</param>
		public override void SetNewPos(LORDERIAPointEx BasePos,LORDERIAPointEx InsertPos)
		{
			startPt.SetNewPos(BasePos,InsertPos);
			endPt.SetNewPos(BasePos,InsertPos);
		}

		/// <summary>
		/// Transforms the line co ordinates by the scaling factor
		/// </summary>
		/// <param name="ScaleFacX" > Scaling factor in the X direction</param>
		/// <param name="ScaleFacY" > Scaling factor in the Y direction</param>
		public override void SetNewScaleFac(double ScaleFacX,double ScaleFacY)
		{
			startPt.SetNewScaleFac(ScaleFacX,ScaleFacY);
			endPt.SetNewScaleFac(ScaleFacX,ScaleFacY);
		}

		/// <summary>
		/// Applies the given angle to both end points of the line
		/// </summary>
		/// <param name="angle">Angle to apply</param>
		public override void SetNewAngle(double angle)
		{
			startPt.SetNewAngle(angle);
			endPt.SetNewAngle(angle);
		}

		/// <summary>
		/// Function to Find the 2D extents of the line i.e the line point with minimum Xmin,Ymin 
		/// and line point withe the max co ordinates.
		/// </summary>
		/// <param name="entityLowerLeftPt">point with minimum Xmin,Ymin</param>
		/// <param name="entityUpperRightPt">point with max co ordinates</param>
		/// <returns>Always <c>True</c></returns>
		public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
		{
			if(startPt.X < endPt.X)
			{
				entityLowerLeftPt.X = startPt.X;
				entityUpperRightPt.X = endPt.X;
			}
			else
			{
				entityUpperRightPt.X = startPt.X;
				entityLowerLeftPt.X = endPt.X;
			}
			if(startPt.Y < endPt.Y)
			{
				entityLowerLeftPt.Y = startPt.Y;
				entityUpperRightPt.Y = endPt.Y;
			}
			else
			{
				entityUpperRightPt.Y = startPt.Y;
				entityLowerLeftPt.Y = endPt.Y;
			}
			
			return true;
		}

		public override bool FindExtents3D(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
		{
			if(startPt.X < endPt.X)
			{
				entityLowerLeftPt.X = startPt.X;
				entityUpperRightPt.X = endPt.X;
			}
			else
			{
				entityUpperRightPt.X = startPt.X;
				entityLowerLeftPt.X = endPt.X;
			}
			if(startPt.Y < endPt.Y)
			{
				entityLowerLeftPt.Y = startPt.Y;
				entityUpperRightPt.Y = endPt.Y;
			}
			else
			{
				entityUpperRightPt.Y = startPt.Y;
				entityLowerLeftPt.Y = endPt.Y;
			}
			if(startPt.Z < endPt.Z)
			{
				entityLowerLeftPt.Z = startPt.Z;
				entityUpperRightPt.Z = endPt.Z;
			}
			else
			{
				entityUpperRightPt.Z = startPt.Z;
				entityLowerLeftPt.Z = endPt.Z;
			}
			
			return true;
		}

		/// <summary>
		/// Adds the start and end point of this line to the given arraylist.
		/// </summary>
		/// <param name="proximityList"></param>
		/// <returns></returns>
		public override ArrayList ADDProximityPoint(ArrayList proximityList)
		{
			proximityList.Add(startPt);
			proximityList.Add(endPt);
			return proximityList;
		}

		#region ISerializable members

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info,context);
			info.AddValue("linestartpoint",startPt);
			info.AddValue("lineendpoint",endPt);
		}

		protected LORDERIALine(SerializationInfo info, StreamingContext context)
			:base(info,context)
		{
			if(LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
			{
				this.StartPoint = (LORDERIAPointEx)info.GetValue("linestartpoint",typeof(LORDERIAPointEx));
				this.EndPoint = (LORDERIAPointEx)info.GetValue("lineendpoint",typeof(LORDERIAPointEx));
			}
		}
		#endregion
		
	}
}
