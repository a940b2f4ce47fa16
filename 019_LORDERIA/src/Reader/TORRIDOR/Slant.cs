/*
 * Shears LINE and POLYLINE entities horizontally in place: each point's x becomes x +
 * y·tan(angle), with the angle given in degrees, and y stays unchanged. The list overload applies
 * this to each entity in turn, and any other entity type throws.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using LORDERIA.ObjectLibrary;
using LORDERIA.Reader.IGES;

namespace LORDERIA.Reader.TORRIDOR
{
	public class Slant
	{
		/// <summary>
		/// Entities before an unsupported one are already sheared when the exception is thrown.
		/// </summary>
		public void GetSlantedObject(ArrayList entityList,double ang)
		{
			for(int i=0;i<entityList.Count;i++)
			{
				LORDERIAEntity ety = (LORDERIAEntity)entityList[i];
				GetSlantedObject(ety,ang);
			}
		}
		public void GetSlantedObject(LORDERIAEntity ety,double ang)
		{
			if(ety.EntityType==EN_EntityType.POLYLINE)
			{
				LORDERIAPolyLine pline = (LORDERIAPolyLine)ety;
				GetSlantedPolyline(pline,ang);
			}
			else if(ety.EntityType==EN_EntityType.LINE)
			{
				LORDERIALine line = (LORDERIALine)ety;
				GetSlantedLine(line,ang);
			}
			else throw new Exception("not implemented yet");
		}
		private void GetSlantedPolyline(LORDERIAPolyLine pline,double ang)
		{
			for(int i=0;i<pline.VerticesAray.Count;i++)
			{
				LORDERIAVertex vertex = (LORDERIAVertex)pline.VerticesAray[i];
				GetSlantedPoint(vertex,ang);
			}
		}
		private void GetSlantedLine(LORDERIALine line,double ang)
		{
			GetSlantedPoint(line.StartPoint,ang);
			GetSlantedPoint(line.EndPoint,ang);
		}
		private void GetSlantedPoint(LORDERIAVertex pt,double ang)
		{
			pt.Vertex.X = pt.Vertex.X + pt.Vertex.Y*System.Math.Tan(ang*System.Math.PI/180);
		}
		/// <summary>
		/// At 45° the tangent is 1, so (1,2) becomes (3,2); a negative angle slants the other way.
		/// </summary>
		private void GetSlantedPoint(LORDERIAPointEx pt,double ang)
		{
			pt.X = pt.X + pt.Y*System.Math.Tan(ang*System.Math.PI/180);
		}
	}
}
