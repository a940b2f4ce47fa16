using System;
using System.Collections;
using System.Text;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using System.IO;

using LORDERIA;
using LORDERIA.ObjectLibrary;
using LORDERIA.TTF;
using LORDERIA.TTF.TTFDataStructures;
using LORDERIA.Text.Shx2Fnt;
using LORDERIA.Writer;
using LORDERIA.Hatching;


namespace LORDERIA.Conversion.Primitive
{
    /// <summary>
    /// Class for converting the data in intermediate data format to less complex LORDERIA Primitives.
    /// </summary>
    public class PrimitiveConverter
    {
        private LORDERIAHeader headerInfo;
        protected IEntityDocumentAccess docAccessInterface = null;
        protected IEntityCreate iEtyCreate = null;
        protected ArrayList layerList = new ArrayList();
        private ArrayList curEntityList;
        private ArrayList newEntityList;

        #region GDI Functions

		[DllImport("gdi32")] 
        private extern static int GetCharABCWidths( IntPtr hDC, 
												    int     uFirstChar, 
												    int     uLastChar,
												    ref     ABC lpabc );

		[DllImport("gdi32")] 
		private extern static IntPtr CreateDC( string lpDriverName,
											string lpDeviceName,
											string lpOutput,
											IntPtr devMode );

		[DllImport("user32.dll")]
		private extern static IntPtr GetDesktopWindow();

		[DllImport("user32.dll")]
		private static extern IntPtr GetDC(IntPtr ptr);

		[DllImport("user32")] 
		private static extern int ReleaseDC(int hwnd, int hdc);

		[DllImport("gdi32")]
		private extern static IntPtr SelectObject( IntPtr hDC,
												   IntPtr hObject);

		[DllImport("gdi32")]
		private extern static IntPtr DeleteObject( IntPtr hObject);

		[DllImport("gdi32")]
		private extern static IntPtr DeleteDC( IntPtr hDC );

		[DllImport("Gdi32.dll", CharSet = CharSet.Auto)]
		private static extern int GetTextMetrics(IntPtr hDC, ref TEXTMETRIC lpMetrics);
		

		[DllImport("gdi32.dll")]
		private static extern uint GetGlyphOutline(   IntPtr hdc, 
													  uint uChar,
													  uint uFormat,
													  out GLYPHMETRICS lpgm,
													  uint cbBuffer,
													  IntPtr lpvBuffer,
													  ref MAT2 lpmat2 );

        #endregion

        /// <summary>
        /// To convert the data in intermediate data format to less complex LORDERIA Primitives.
        /// </summary>
        /// <param name="documentAccess">An object reference of <see cref="IEntityDocumentAccess"/> type.</param> 
        public void ConvertToPrmitives( IEntityDocumentAccess documentAccess )
        {
            iEtyCreate = (IEntityCreate) documentAccess;
            docAccessInterface = documentAccess;
            headerInfo = docAccessInterface.GetHeader();

            layerList = docAccessInterface.GetObjectList(EN_ListType.LAYER);
            ConvertEntityList();
        }

        /// <summary>
        /// For converting the data in layer wise.
        /// </summary>
        private void ConvertEntityList()
        {
            foreach (LORDERIALayer layer in this.layerList)
            {
                this.curEntityList = layer.EntityList;
				newEntityList = new ArrayList();

				foreach (LORDERIAEntity curEntity in curEntityList)
					ConvertEntity(curEntity);

				layer.EntityList = newEntityList;
				foreach ( LORDERIAEntity entity in newEntityList )
					entity.LayerName = layer.Name;
            }
        }

        /// <summary>
        /// For converting the data  entity wise <see cref="LORDERIAEntity"/>
        /// </summary>
		/// <param name="entity">An object reference of <see cref="LORDERIAEntity"/> type.</param> 
		private void ConvertEntity( LORDERIAEntity entity )
		{
			switch (entity.EntityType)
			{
				case EN_EntityType.POINT:			ConvertEntityPoint( entity );		break;
				case EN_EntityType.LINE:			ConvertEntityLine( entity );		break;
				case EN_EntityType.CIRCLE:			ConvertEntityCircle( entity );		break;
				case EN_EntityType.ARC:				ConvertEntityArc( entity );			break;
				case EN_EntityType.ELLIPSE:			ConvertEntityEllipticalArc( entity);break;
				case EN_EntityType.ELLIPTICALARC:	ConvertEntityEllipticalArc( entity );	break;
				case EN_EntityType.INSERT:			ConvertEntityInsert( entity );		break;	

				case EN_EntityType.LAYER:
				case EN_EntityType.BLOCK:
				case EN_EntityType.VERTEX:
				case EN_EntityType.IMAGEEX:
				case EN_EntityType.DUALIMAGE:
				case EN_EntityType.WIPEOUT:
				case EN_EntityType.VIEWPORT:
				case EN_EntityType.HATCHEX:
				case EN_EntityType.OLEFRAME:
				case EN_EntityType.OLE2FRAME:
				case EN_EntityType.ATTDEF:
				case EN_EntityType.ATTRIB:
				case EN_EntityType.GCMTEXT:
					break;	

				case EN_EntityType.UNKNOWN:			ConvertEntityUnKnown( entity );		break;
				case EN_EntityType.LWPOLYLINE:		ConvertEntityLWPolyLine( entity );	break;
				case EN_EntityType.POLYLINE:		ConvertEntityPolyLine( entity );	break;
				case EN_EntityType.MLINE:			ConvertEntityMLine( entity );		break;
				case EN_EntityType.DIMENSION:		
				case EN_EntityType.TOLERANCE:
				case EN_EntityType.SEQEND:
					break;
				case EN_EntityType.RAY:		ConvertEntityRay( entity );		break;
				case EN_EntityType.XLINE:	ConvertEntityXLine( entity );	break;
				case EN_EntityType.TRACE:	ConvertEntityTrace( entity );	break;
				case EN_EntityType.SPLINE:	ConvertEntitySpline( entity );	break;
				case EN_EntityType.HATCH:	ConvertEntityHatch( entity );	break;
				case EN_EntityType.SOLID:	ConvertEntitySolid( entity );	break;
				case EN_EntityType._3DFACE:	ConvertEntity3DFace( entity );	break;
				case EN_EntityType.SHAPE:	ConvertEntityShape( entity );	break;
				case EN_EntityType.MTEXT:	ConvertEntityMText( entity );	break;
				case EN_EntityType.TEXT:	ConvertEntityText( entity );	break;
	
				case EN_EntityType.DEG3BEZIER:
					ConvertEntityDeg3Bezier( entity );
					break;

				case EN_EntityType.POLYDRAW:
					ConvertEntityPolyDraw( entity );
					break;

				case EN_EntityType.COMMENT:
					ConvertEntityComment( entity );
					break;
			}
		}

        /// <summary>
        /// To convert the entity type <see cref="EN_EntityType.POINT"/> to less complex primitives.
        /// </summary>
		/// <param name="entity">An object reference of <see cref="LORDERIAEntity"/> type.</param>
        protected void ConvertEntityPoint( LORDERIAEntity entity )
		{

		}

        /// <summary>
        /// To convert the entity type <see cref="EN_EntityType.LINE"/> to less complex primitives.
        /// </summary>
		/// <param name="entity">An object reference of <see cref="LORDERIAEntity"/> type.</param>
        protected void ConvertEntityLine( LORDERIAEntity entity )
		{
			newEntityList.Add( entity );
		}

        /// <summary>
        /// To convert the entity type <see cref="EN_EntityType.ARC"/> to less complex primitives.
        /// </summary>
		/// <param name="entity">An object reference of <see cref="LORDERIAEntity"/> type.</param>
        protected void ConvertEntityArc( LORDERIAEntity entity )
		{
			newEntityList.Add( entity );
		}

        /// <summary>
        /// To convert the entity type <see cref="EN_EntityType.CIRCLE"/> to less complex primitives.
        /// </summary>
		/// <param name="entity">An object reference of <see cref="LORDERIAEntity"/> type.</param>
        protected void ConvertEntityCircle( LORDERIAEntity entity )
		{
			newEntityList.Add( entity );
		}

        /// <summary>
        /// To convert the entity type <see cref="EN_EntityType.INSERT"/> to less complex primitives by exploding.
        /// </summary>
		/// <param name="entity">An object reference of <see cref="LORDERIAEntity"/> type.</param>
        protected void ConvertEntityInsert( LORDERIAEntity entity )
		{
			ArrayList ainsertArray = new ArrayList();
			LORDERIAInsert insertPtr = (LORDERIAInsert) entity;
			ExtractInsertEntities( ref ainsertArray, ref insertPtr );

			foreach (LORDERIAEntity newEntity in ainsertArray)
				ConvertEntity( newEntity );

			ainsertArray.Clear();
		}

        /// <summary>
        /// For entity type <see cref="EN_EntityType.UNKNOWN"/>. 
        /// Converts.
        /// </summary>
		/// <param name="entity">An object reference of <see cref="LORDERIAEntity"/> type.</param>
        protected void ConvertEntityUnKnown( LORDERIAEntity entity )
		{
		}

        /// <summary>
        /// For converting of the entity type <see cref="EN_EntityType.LWPOLYLINE"/> to less complex primitives by exploding.
        /// </summary>
		/// <param name="entity">An object reference of <see cref="LORDERIAEntity"/> type.</param>
        protected void ConvertEntityLWPolyLine( LORDERIAEntity entity )
		{
			ETLLWPolyLine lwpoly = (ETLLWPolyLine) entity;
			foreach (LORDERIAEntity newEnt in lwpoly.EntityList)
				ConvertEntity( newEnt );
		}

        /// <summary>
        /// To convert the entity type <see cref="EN_EntityType.POLYLINE"/> to less complex primitives by exploding. 
        /// </summary>
		/// <param name="entity">An object reference of <see cref="LORDERIAEntity"/> type.</param>
        protected void ConvertEntityPolyLine( LORDERIAEntity entity )
		{
			newEntityList.Add( entity );
		}

        /// <summary>
        /// To convert the entity type <see cref="EN_EntityType.MLINE"/> to primitive type <see cref="LORDERIAPolyLine"/>.
        /// </summary>
		/// <param name="entity">An object reference of <see cref="LORDERIAEntity"/> type.</param>
        protected void ConvertEntityMLine( LORDERIAEntity entity )
		{
			ETLMLine mline = (ETLMLine) entity;

			int noOfVertices = mline.NoOfVertices;
			int totalLines = 2 * mline.NoOfLines;

			double orgIX = 0.0;
			double orgIY = 0.0;

			for (int k = 0; k <= totalLines-1; k = k + 2)
			{
				LORDERIAPolyLine tpolyline = new LORDERIAPolyLine();

				for (int i = 1; i < noOfVertices; i++)
				{
					double newOoffAngle1;
					double newOoffAngle2;
					double lastVertexAngle;
					double VertexAngle;
					double tipX1;
					double tipY1;
					double tipX2;
					double tipY2;

					//Angle of the previous miter direction.
                    newOoffAngle1 = Math.Atan2( mline[i-1].MiterDirectionY, mline[i-1].MiterDirectionX );

					//Angle of the present miter direction.            
					newOoffAngle2 = Math.Atan2( mline[i].MiterDirectionY, mline[i].MiterDirectionX );
		
					//Angle of the previous segment direction.
					lastVertexAngle = Math.Atan2( mline[i-1].SegmentDirectionY, mline[i-1].SegmentDirectionX );
					
					//Angle of the present segment direction.
					VertexAngle = Math.Atan2( mline[i].SegmentDirectionY, mline[i].SegmentDirectionX );

					//Points of this line, offset from the base points along the miter directions.

					tipX1 = mline[i-1].BaseX + mline[i-1].Offsets[k] * Math.Cos( newOoffAngle1 ); 
					tipY1 = mline[i-1].BaseY + mline[i-1].Offsets[k] * Math.Sin( newOoffAngle1 );
					tipX2 = mline[i].BaseX + mline[i].Offsets[k] * Math.Cos( newOoffAngle2 );
					tipY2 = mline[i].BaseY + mline[i].Offsets[k] * Math.Sin( newOoffAngle2 );

					//Remember the first point for closing the line.
					if ( i == 1 )
					{
						orgIX = tipX1;
						orgIY = tipY1;
					}

					if ( i == noOfVertices-1 )
					{
						double midDist = mline[noOfVertices-1].Offsets[k+1];

						Math.Cos( VertexAngle );

						midDist = mline[noOfVertices-1].Offsets[k+1];

						Math.Sin( VertexAngle );
					}

					//Since we have a connected structure we wouldn't want to point the line while we cant just
					//join all points together. Adding more Points with a polyline would overUtiliz resources
					//if there is not going to be a change. Thus we check if the Recent Calculated Point MidOffset of points is 0
					//that is no change in line direction then do not add point.

					if ( mline[i-1].Offsets[k+1] != 0 || i == 1 )
					{
						tipX1 = tipX1 + mline[i-1].Offsets[k+1] * Math.Cos( lastVertexAngle );
						tipY1 = tipY1 + mline[i-1].Offsets[k+1] * Math.Sin( lastVertexAngle );

						if (noOfVertices > 0)
						{
							LORDERIAVertex newpnt = new LORDERIAVertex();
							newpnt.Vertex.X = tipX1;
							newpnt.Vertex.Y = tipY1;
							tpolyline.AddVertex( ref newpnt );
						}
					}
					            
					LORDERIAVertex pnt = new LORDERIAVertex();
					pnt.Vertex.X = tipX2;
					pnt.Vertex.Y = tipY2;
					tpolyline.AddVertex( ref pnt );
				}

				if ( ( mline.Flags & 2 ) == 2)
				{
					LORDERIAVertex pnt = new LORDERIAVertex();
					pnt.Vertex.X = orgIX;
					pnt.Vertex.Y = orgIY;
					
					tpolyline.AddVertex( ref pnt );
				}

				newEntityList.Add( tpolyline );
			}
		}

        /// <summary>
        /// To convert the entity type <see cref="EN_EntityType.MTEXT"/> to less complex primitives by exploding.
        /// </summary>
		/// <param name="entity">An object reference of <see cref="LORDERIAEntity"/> type.</param>
        protected void ConvertEntityMText( LORDERIAEntity entity )
		{
			ETLMText txt = (ETLMText) entity;

			ArrayList textList = ExplodeMTextString( ref txt );
			ArrayList SHXEntityList = new ArrayList();
        
			if ( textList.Count == 0 )
				return;

			LORDERIAPointEx InsPoint = new LORDERIAPointEx();
			LORDERIAPointEx CmpPoint = (LORDERIAPointEx) txt.InsertPoint.Clone();
			double rotAngle = Math.Atan2( txt.DirectionY, txt.DirectionX ) * 180.0 / Math.PI;

			double lineOffset = 0;


			ArrayList lineEntities = new ArrayList();

			int i = 0;

			// Generate line
			for ( i=0; i<textList.Count; i++ )
			{
				TextInfo info = (TextInfo) textList[i];
				if ( info.IsSHXFont )
				{
					lineEntities = new ArrayList();

					LORDERIA.Text.Shx2Fnt.Shx2FNTConverter conv = info.GetSHXConverter();
					if ( conv == null ) return ;

					double xmax, ymax;
					ExplodeSHXString( info.text, conv, info.height, info.width, ref lineEntities, out xmax, out ymax );

					info.entityList = lineEntities;

					info.tightBound	=	new Boundary( 0, 0, xmax, ymax );
					info.looseBound	=	new Boundary( 0, 0, xmax, ymax );
                }
				else
				{
					TTFText ttfText = new TTFText( info.GetFontFaceName(), info.GetFontStyle(), info.text, info.height );
					ttfText.AutoKerning = false;

					info.entityList		=	ttfText.GetOutlines();
					info.tightBound		=	ttfText.GetTightBoundingBox();
					info.looseBound		=	ttfText.GetLooseBoundingBox();
				}
			}


			double xDist = 0.0;
			double maxYDist = 0.0;
			double maxHeight = 0.0;
			double maxOriginY = 0.0;
			bool isFirstLine = true;


			// Generate text
			int startPos = 0;

			TextInfo firstInfo	=	(TextInfo) textList[0];
			firstInfo.newLine	=	true;
			lineOffset		=	0;
			textList[0]		=	firstInfo;

			for ( i=0; i<textList.Count; i++ )
			{
				TextInfo info	=	(TextInfo) textList[i];
				xDist	+=	info.tightBound.xmax;
				if ( i == textList.Count-1 || ((TextInfo)textList[i+1]).newLine )
				{
					if ( ((TextInfo)textList[startPos]).tightBound.ymax > maxYDist ) maxYDist = ((TextInfo)textList[startPos]).tightBound.ymax;
					if ( ((TextInfo)textList[startPos]).height > maxHeight ) maxHeight = ((TextInfo)textList[startPos]).height;

					if ( isFirstLine )
						lineOffset	-=	(maxHeight - maxYDist);

					xDist = -((TextInfo)textList[startPos]).startOffset;

					if ( txt.SpacingStyle == 1 )
					{
						CmpPoint.X = txt.InsertPoint.X;
						CmpPoint.Y = txt.InsertPoint.Y - lineOffset - maxHeight;
						lineOffset += txt.SpacingFac*maxYDist*5.0/3.0;
					}
					else
					{
						CmpPoint.X = txt.InsertPoint.X;
						CmpPoint.Y = txt.InsertPoint.Y - txt.TextHeight - lineOffset;
						lineOffset += txt.SpacingFac*txt.TextHeight*5.0/3.0;
					}


					for ( int j=startPos; j<=i; j++ )
					{
						InsPoint.X = txt.InsertPoint.X + xDist;
						InsPoint.Y = CmpPoint.Y;

						foreach ( LORDERIAEntity textEntity in ((TextInfo)textList[j]).entityList )
						{
							textEntity.SetNewPos( new LORDERIAPointEx(),	InsPoint );
							if ( textEntity is LORDERIAPolyDraw )
							{
								((LORDERIAPolyDraw)textEntity).SetNewAngle( rotAngle, txt.InsertPoint );
								SHXEntityList.Add( textEntity );

							}
							ConvertEntity( textEntity );
						}

						xDist += ((TextInfo)textList[j]).looseBound.xmax;
					}
					xDist = 0;

					if ( isFirstLine )
					{
						isFirstLine = false;
						lineOffset	-=	(maxHeight - maxYDist);
					}


					maxYDist	=	0;
					maxHeight	=	0;
					
					startPos	=	i+1;
					xDist		=	0;
				}
				else
				{
					if ( ((TextInfo)textList[i]).tightBound.ymax > maxYDist ) maxYDist = ((TextInfo)textList[i]).tightBound.ymax;
					if ( ((TextInfo)textList[i]).height > maxHeight ) maxHeight = ((TextInfo)textList[i]).height;
					if ( ((TextInfo)textList[i]).originY > maxOriginY ) maxOriginY = ((TextInfo)textList[i]).originY;
				}
			}
		}

        /// <summary>
        /// To convert the entity type <see cref="EN_EntityType.TRACE"/> to less complex primitives.
        /// </summary>
		/// <param name="entity">An object reference of <see cref="LORDERIAEntity"/> type.</param>
        protected void ConvertEntityTrace( LORDERIAEntity entity )
		{
			LORDERIATrace trace = (LORDERIATrace) entity;

			LORDERIAPolyLine polyline = new LORDERIAPolyLine();

			LORDERIAVertex newpnt = new LORDERIAVertex();
			newpnt.Vertex	=	(LORDERIAPointEx) trace.FirstCorner.Clone();
			polyline.AddVertex( ref newpnt );

			newpnt = new LORDERIAVertex();
			newpnt.Vertex = (LORDERIAPointEx) trace.SecondCorner.Clone();
			polyline.AddVertex( ref newpnt );

			newpnt = new LORDERIAVertex();
			newpnt.Vertex =	(LORDERIAPointEx) trace.FourthCorner.Clone();
			polyline.AddVertex( ref newpnt );

			newpnt = new LORDERIAVertex();
			newpnt.Vertex	=	(LORDERIAPointEx) trace.ThirdCorner.Clone();
			polyline.AddVertex( ref newpnt );

			polyline.Flag = 1;
		
			newEntityList.Add( polyline );
		}

        /// <summary>
        /// To convert the entity type <see cref="EN_EntityType.SOLID"/> to less complex primitives.
        /// </summary>
		/// <param name="entity">An object reference of <see cref="LORDERIAEntity"/> type.</param>
        protected void ConvertEntitySolid( LORDERIAEntity entity )
		{
			LORDERIASolid solid = (LORDERIASolid) entity;

			LORDERIAPolyLine polyline	=	new LORDERIAPolyLine();

			LORDERIAVertex newpnt	=	new LORDERIAVertex();
			newpnt.Vertex		=	(LORDERIAPointEx) solid.FirstCorner.Clone();
			polyline.AddVertex( ref newpnt );

			newpnt	=	new LORDERIAVertex();
			newpnt.Vertex	=	(LORDERIAPointEx) solid.SecondCorner.Clone();
			polyline.AddVertex( ref newpnt );

			newpnt	=	new LORDERIAVertex();
			newpnt.Vertex	=	(LORDERIAPointEx) solid.FourthCorner.Clone();
			polyline.AddVertex( ref newpnt );

			newpnt	=	new LORDERIAVertex();
			newpnt.Vertex	=	(LORDERIAPointEx) solid.ThirdCorner.Clone();
			polyline.AddVertex( ref newpnt );

			polyline.Flag	=	1;

			newEntityList.Add( polyline );
		}

        /// <summary>
        /// To convert the entity type <see cref="EN_EntityType._3DFACE"/> to less complex primitives.
        /// </summary>
		/// <param name="entity">An object reference of <see cref="LORDERIAEntity"/> type.</param>
        protected void ConvertEntity3DFace( LORDERIAEntity entity )
		{
			LORDERIA3DFace a3DFace = (LORDERIA3DFace) entity;

			if ( (a3DFace.InvisibleEdgeFlag%2) != 1 )
			{
				// 1st and 2nd corners are visible
				LORDERIALine line = new LORDERIALine( a3DFace.FirstCorner.X, a3DFace.FirstCorner.Y, a3DFace.SecondCorner.X, a3DFace.SecondCorner.Y );
				newEntityList.Add( line );
			}

			if ( ((a3DFace.InvisibleEdgeFlag>>1)%2) != 1 )
			{
				// 2nd and 3rd corners are visible
				LORDERIALine line = new LORDERIALine( a3DFace.SecondCorner.X, a3DFace.SecondCorner.Y, a3DFace.ThirdCorner.X, a3DFace.ThirdCorner.Y );
				newEntityList.Add( line );

			}


			if ( ((a3DFace.InvisibleEdgeFlag>>2)%2) != 1 )
			{
				// 3rd and 4th corners are visible
				LORDERIALine line = new LORDERIALine( a3DFace.ThirdCorner.X, a3DFace.ThirdCorner.Y, a3DFace.FourthCorner.X, a3DFace.FourthCorner.Y );
				newEntityList.Add( line );

			}


			if ( ((a3DFace.InvisibleEdgeFlag>>3)%2) != 1 )
			{
				// 4th and 1st corners are visible
				LORDERIALine line = new LORDERIALine( a3DFace.FourthCorner.X, a3DFace.FourthCorner.Y, a3DFace.FirstCorner.X, a3DFace.FirstCorner.Y );
				newEntityList.Add( line );
			}
		
		}

        /// <summary>
        /// To convert the entity type <see cref="EN_EntityType.XLINE"/> to less complex primitives.
        /// </summary>
		/// <param name="entity">An object reference of <see cref="LORDERIAEntity"/> type.</param>
        protected void ConvertEntityXLine( LORDERIAEntity entity )
		{
			LORDERIAPointEx startBorderPoint = null;
			LORDERIAPointEx endBorderPoint = null;
			ETLXLine xline = (ETLXLine) entity;

			double minx = headerInfo.ExtMin.X;
			double maxx = headerInfo.ExtMax.X;
			double miny = headerInfo.ExtMin.Y;
			double maxy = headerInfo.ExtMax.Y;

			double tempx = xline.StartPoint.X;
			double tempy = xline.StartPoint.Y;

			if ( xline.DirectionX == 0 && (minx-tempx)*(maxx-tempx) < 0 )
			{
				// vertical
				startBorderPoint = new LORDERIAPointEx();
				endBorderPoint = new LORDERIAPointEx();
				startBorderPoint.X = tempx;
				startBorderPoint.Y = maxy;
				endBorderPoint.X = tempx;
				endBorderPoint.Y = miny;
			}
			else if ( xline.DirectionY == 0 && (miny-tempy)*(maxy-tempy) < 0 )
			{
				startBorderPoint = new LORDERIAPointEx();
				endBorderPoint = new LORDERIAPointEx();
				startBorderPoint.X = maxx;
				startBorderPoint.Y = tempy;
				endBorderPoint.X = minx;
				endBorderPoint.Y = tempy;
			}
			else
			{
				tempy = (xline.DirectionY/xline.DirectionX) * (maxx - xline.StartPoint.X) + xline.StartPoint.Y;
				if ( ( maxy - tempy ) * ( miny - tempy ) <= 0 )
				{
					endBorderPoint = new LORDERIAPointEx();
					endBorderPoint.X = maxx;
					endBorderPoint.Y = tempy;
				}

				tempy = (xline.DirectionY/xline.DirectionX) * (minx - xline.StartPoint.X) + xline.StartPoint.Y;
				if ( ( maxy - tempy ) * ( miny - tempy ) <= 0 )
				{
					if ( endBorderPoint == null )
					{
						endBorderPoint = new LORDERIAPointEx();
						endBorderPoint.X = minx;
						endBorderPoint.Y = tempy;
					}
					else
					{
						startBorderPoint = new LORDERIAPointEx();
						startBorderPoint.X = minx;
						startBorderPoint.Y = tempy;
					}
				}

				
				tempx = (xline.DirectionX/xline.DirectionY) * ( maxy - xline.StartPoint.Y ) + xline.StartPoint.X;
				if ( ( (maxx-tempx) * (minx - tempx) <= 0 ) )
				{
					if ( endBorderPoint == null )
					{
						endBorderPoint = new LORDERIAPointEx();
						endBorderPoint.X = tempx;
						endBorderPoint.Y = maxy;
					}
					else if ( startBorderPoint == null )
					{
						startBorderPoint = new LORDERIAPointEx();
						startBorderPoint.X = tempx;
						startBorderPoint.Y = maxy;
					}
				}

				
				tempx = (xline.DirectionX/xline.DirectionY) * ( miny - xline.StartPoint.Y ) + xline.StartPoint.X;
				if ( (maxx-tempx)*(minx-tempx) <= 0 && startBorderPoint == null )
				{
					startBorderPoint = new LORDERIAPointEx();
					startBorderPoint.X = tempx;
					startBorderPoint.Y = miny;
				}
			}

			if ( startBorderPoint != null && endBorderPoint != null )
			{
				LORDERIALine line = new LORDERIALine( startBorderPoint.X, startBorderPoint.Y, endBorderPoint.X, endBorderPoint.Y );
				newEntityList.Add( line );
			}
		}

        /// <summary>
        /// To convert the entity type <see cref="EN_EntityType.RAY"/> to less complex primitives.
        /// </summary>
		/// <param name="entity">An object reference of <see cref="LORDERIAEntity"/> type.</param>
        protected void ConvertEntityRay( LORDERIAEntity entity )
		{
			LORDERIARay ray = (LORDERIARay) entity;

			LORDERIAPointEx endBorderPoint;

			double minx = headerInfo.ExtMin.X;
			double maxx = headerInfo.ExtMax.X;
			double miny = headerInfo.ExtMin.Y;
			double maxy = headerInfo.ExtMax.Y;

			double tempx = ray.StartPoint.X;
			double tempy = ray.StartPoint.Y;

			if ( ray.DirectionX == 0 )
			{
				endBorderPoint = new LORDERIAPointEx();
				endBorderPoint.X = ray.StartPoint.X;

				if ( ray.DirectionY > 0 )
					endBorderPoint.Y = maxy;
				else
					endBorderPoint.Y = miny;
			}
			else if ( ray.DirectionY == 0 )
			{
				endBorderPoint = new LORDERIAPointEx();
				if ( ray.DirectionX > 0 )
					endBorderPoint.X = maxx;
				else
					endBorderPoint.X = minx;
				endBorderPoint.Y = ray.StartPoint.Y;
			}
			else
			{
				if ( ray.DirectionX > 0 && ray.DirectionY > 0 )
				{
					tempy = (ray.DirectionY/ray.DirectionX) * ( maxx - ray.StartPoint.X ) + ray.StartPoint.Y;
					if ( ( maxy - tempy ) * ( miny - tempy ) <= 0 )
					{
						endBorderPoint = new LORDERIAPointEx();
						endBorderPoint.X = maxx;
						endBorderPoint.Y = tempy;
					}
					else
					{
						tempx = (ray.DirectionX/ray.DirectionY) * ( maxy - ray.StartPoint.Y ) + ray.StartPoint.X;
						endBorderPoint = new LORDERIAPointEx();
						endBorderPoint.X = tempx;
						endBorderPoint.Y = maxy;
					}
				}
				else if ( ray.DirectionX > 0 && ray.DirectionY < 0 )
				{
					tempy = (ray.DirectionY/ray.DirectionX) * ( maxx - ray.StartPoint.X ) + ray.StartPoint.Y;
					if ( ( maxy - tempy ) * ( miny - tempy ) <= 0 )
					{
						endBorderPoint = new LORDERIAPointEx();
						endBorderPoint.X = maxx;
						endBorderPoint.Y = tempy;
					}
					else
					{
						tempx = (ray.DirectionX/ray.DirectionY) * ( miny - ray.StartPoint.Y ) + ray.StartPoint.X;
						endBorderPoint = new LORDERIAPointEx();
						endBorderPoint.X = tempx;
						endBorderPoint.Y = miny;
					}
				}
				else if ( ray.DirectionX < 0 && ray.DirectionY > 0 )
				{
					tempy = (ray.DirectionY/ray.DirectionX) * ( minx - ray.StartPoint.X ) + ray.StartPoint.Y;
					if ( ( maxy - tempy ) * ( miny - tempy ) <= 0 )
					{
						endBorderPoint = new LORDERIAPointEx();
						endBorderPoint.X = minx;
						endBorderPoint.Y = tempy;
					}
					else
					{
						tempx = (ray.DirectionX/ray.DirectionY) * ( maxy - ray.StartPoint.Y ) + ray.StartPoint.X;
						endBorderPoint = new LORDERIAPointEx();
						endBorderPoint.X = tempx;
						endBorderPoint.Y = maxy;
					}
				}
				else
				{
					tempy = (ray.DirectionY/ray.DirectionX) * ( minx - ray.StartPoint.X ) + ray.StartPoint.Y;
					if ( ( maxy - tempy ) * ( miny - tempy ) <= 0 )
					{
						endBorderPoint = new LORDERIAPointEx();
						endBorderPoint.X = minx;
						endBorderPoint.Y = tempy;
					}
					else
					{
						tempx = (ray.DirectionX/ray.DirectionY) * ( miny - ray.StartPoint.Y ) + ray.StartPoint.X;
						endBorderPoint = new LORDERIAPointEx();
						endBorderPoint.X = tempx;
						endBorderPoint.Y = miny;
					}
				}
			}

			LORDERIALine line = new LORDERIALine( ray.StartPoint.X, ray.StartPoint.Y, endBorderPoint.X, endBorderPoint.Y );
			newEntityList.Add( line );
		}

        /// <summary>
        /// To convert the entity type <see cref="EN_EntityType.ELLIPTICALARC"/> to less complex primitives.
        /// </summary>
		/// <param name="entity">An object reference of <see cref="LORDERIAEntity"/> type.</param>
        protected void ConvertEntityEllipticalArc( LORDERIAEntity entity )
		{
			LORDERIAEllipse ellipticalArc = (LORDERIAEllipse) entity;

			LORDERIAPolyLine polyline = new LORDERIAPolyLine();
	
			double majorAxis = Math.Abs( Math.Sqrt( Math.Pow(ellipticalArc.EndMajorPoint.X, 2.0) +  Math.Pow(ellipticalArc.EndMajorPoint.Y, 2.0)));
			double minorAxis = majorAxis * ellipticalArc.RatioMinorMajor;
			double angle = ( 2*Math.PI + Math.Atan2( ellipticalArc.EndMajorPoint.Y, ellipticalArc.EndMajorPoint.X))%( 2*Math.PI );
			double startParam = ellipticalArc.StartParam;
			double endParam = ellipticalArc.EndParam;
			double x = majorAxis * Math.Cos( startParam ) * Math.Cos( angle ) - minorAxis * Math.Sin( startParam ) * Math.Sin( angle );
			double y = majorAxis * Math.Cos( startParam ) * Math.Sin( angle ) + minorAxis * Math.Sin( startParam ) * Math.Cos( angle );
			double myEndX = majorAxis * Math.Cos( endParam ) * Math.Cos( angle ) - minorAxis * Math.Sin( endParam ) * Math.Sin( angle );
			double myEndY = majorAxis * Math.Cos( endParam ) * Math.Sin( angle ) + minorAxis * Math.Sin( endParam ) * Math.Cos( angle );

			if (Math.Abs(ellipticalArc.EndParam - ellipticalArc.StartParam) >= 2*Math.PI) 
			{
				startParam = ( ellipticalArc.StartParam % ( 2*Math.PI ) ) < 0 ? ( 2*Math.PI + ( ellipticalArc.StartParam%( 2*Math.PI ) ) ) : ( ellipticalArc.StartParam % ( 2*Math.PI ) );
				
				if ( ellipticalArc.EndParam > ellipticalArc.StartParam )
				{
					myEndX = x;
					myEndY = y;

					endParam = startParam + 2*Math.PI;
				}
				else
				{
					endParam = ( ellipticalArc.EndParam % ( 2*Math.PI ) ) < 0 ? ( 2*Math.PI + ( ellipticalArc.EndParam%( 2*Math.PI ) ) ) : ( ellipticalArc.EndParam % ( 2*Math.PI ) );
				}
			}
		
			endParam = endParam < startParam ? 2*Math.PI + endParam : endParam;

			double maxOffset = 2;


			LORDERIAVertex pnt = new LORDERIAVertex();
			pnt.Vertex.X = ellipticalArc.CenterPoint.X + x;
			pnt.Vertex.Y = ellipticalArc.CenterPoint.Y + y;
			polyline.AddVertex( ref pnt );

			while ( startParam < endParam )
			{            
				//Neccessary to avoid for division by 0.

                if (Math.Abs( startParam * 180.0 / Math.PI ) < maxOffset || Math.Abs( Math.Abs( startParam * 180.0 / Math.PI ) - 180.0 ) < maxOffset)
                {
					startParam = startParam + maxOffset*Math.PI/180.0;
                }

				//finds a , such that the derivative at this parameter is perpendicular to the line a,b
                double A = Math.Atan2( minorAxis * Math.Cos( startParam ), -( majorAxis * Math.Sin( startParam ) ) );

                //By subtracting a from the slope m of the Curve at point a we get the theta.
				double theta  = Math.Abs( Math.Tan( A + maxOffset*Math.PI/180.0) - Math.Tan( A ));
                
				double minOffset  = Math.Min( Math.Max( theta * majorAxis * Math.Pow( Math.Sin( startParam ), 2.0) / minorAxis, 0.01 ), 0.30 ); 

                startParam	=	startParam + minOffset >= endParam ? endParam : startParam + minOffset;

				x  = majorAxis * Math.Cos( startParam ) * Math.Cos( angle ) - minorAxis * Math.Sin( startParam ) * Math.Sin( angle );
				y  = majorAxis * Math.Cos( startParam ) * Math.Sin( angle ) + minorAxis * Math.Sin( startParam ) * Math.Cos( angle );

				// Add point
				pnt = new LORDERIAVertex();
				pnt.Vertex.X = ellipticalArc.CenterPoint.X + x;
				pnt.Vertex.Y = ellipticalArc.CenterPoint.Y + y;
				polyline.AddVertex( ref pnt );
			}


			// add end point
			pnt = new LORDERIAVertex();
			pnt.Vertex.X = ellipticalArc.CenterPoint.X + myEndX;
			pnt.Vertex.Y = ellipticalArc.CenterPoint.Y + myEndY;
			polyline.AddVertex( ref pnt );


			newEntityList.Add( polyline );
		}

        /// <summary>
        /// To convert the entity type <see cref="EN_EntityType.SPLINE"/> to less complex primitives.
        /// </summary>
		/// <param name="entity">An object reference of <see cref="LORDERIAEntity"/> type.</param>
        protected void ConvertEntitySpline( LORDERIAEntity entity )
		{
			LORDERIASpline spl = (LORDERIASpline) entity;

			ArrayList beziers = LORDERIAUtility.SplineToBeziers( spl );
			for ( int index = 0; index < beziers.Count; index++ )
			{
				LORDERIAEntity ent = (LORDERIAEntity) beziers[index];
				ConvertEntityDeg3Bezier( ent );	
			}
		}

        /// <summary>
        /// To convert the entity type <see cref="EN_EntityType.SHAPE"/> to less complex primitives.
        /// </summary>
		/// <param name="entity">An object reference of <see cref="LORDERIAEntity"/> type.</param>
        protected void ConvertEntityShape( LORDERIAEntity entity )
		{
			LORDERIAShape shape = (LORDERIAShape) entity;
			foreach ( LORDERIAEntity newEntity in shape.ShapeEntityList )
				ConvertEntity( newEntity );
		}

        /// <summary>
        /// To convert the entity type <see cref="EN_EntityType.TEXT"/> to less complex primitives.
        /// </summary> 
		/// <remarks>
		/// The font is looked up from the text style: TrueType fonts (.ttf) are read from the
		/// <m>%windir%\Fonts<m> directory, Type 1 fonts are used by their face name, and any other
		/// font is read as an SHX file from the Fonts folder of the application.
		/// </remarks> 
		/// <param name="entity">An object reference of <see cref="LORDERIAEntity"/> type.</param>
        protected void ConvertEntityText( LORDERIAEntity entity )
		{

			LORDERIAText text = (LORDERIAText) entity;

			LORDERIAStyle style = null;

			string textstyle = text.TextStyle.ToLower();
			ArrayList arrStyle = docAccessInterface.GetObjectList( EN_ListType.STYLE );

			foreach ( LORDERIAStyle curStyle in arrStyle )
			{
				if ( curStyle.StyleName.ToLower() == textstyle )
				{
					style = curStyle;
					break;
				}
			}

			double textHeight	=	text.TextHeight;
			double xWidthFac	=	text.XWidthFac;
			LORDERIAPointEx StartOfText = new LORDERIAPointEx();

			if ( style != null )
				xWidthFac	=	style.WidthFactor;
			else
				return;

			if ( style.PrimaryFontName.ToLower().IndexOf(".ttf") > 0 )
			{
				// TrueType Font
				string ttfFile			=	System.Environment.GetEnvironmentVariable( "windir" ) + "\\Fonts\\" + style.PrimaryFontName;
				string fnt = TTFUtil.CreateFontFaceNameFromTtfFile( ttfFile );
				System.Drawing.FontStyle	fntStyle	=	TTFUtil.CreateFontStyleFromTtfFile( ttfFile );
			
				TTFText itext = new TTFText( fnt, fntStyle, text.TextString, textHeight );

				ArrayList outlines;
				if ( style.Flag == 4 || style.Flag == 8)
				{
					if ( style.Flag == 4 )
						outlines = itext.GetOutLinesAI();
					else
						outlines = itext.GetOutLinesBackward();
				}
				else
					outlines = itext.GetOutlines();

                if (outlines == null)
                    return;

				foreach ( LORDERIAPolyDraw outline in outlines )
				{
					if ( text.XWidthFac != 1 )
						outline.SetNewScaleFac( text.XWidthFac, 1 );
					outline.SetNewAngle( text.RotAngle );
					StartOfText.X	=	text.FirstAllignPt.X;
					StartOfText.Y	=	text.FirstAllignPt.Y;
					outline.SetNewPos( new LORDERIAPointEx(), StartOfText );
					ConvertEntityPolyDraw( outline );
				}
			}
			else
			{
				int index = style.PrimaryFontName.ToLower().IndexOf( ".type1" );
				if ( index < 0 )
					index = style.PrimaryFontName.ToLower().IndexOf( ".font_" );

				if ( index > 0 )
				{
					// Type 1 Font

					string fontfile			=	style.PrimaryFontName.Remove( index , 6 );
					TTFText itext	=	new TTFText( fontfile, FontStyle.Regular, text.TextString, textHeight );
					
					
					ArrayList outlines;

					if ( style.Flag == 4 || style.Flag == 8 )
					{
						if ( style.Flag == 4 )
							outlines = itext.GetOutLinesAI();
						else
							outlines = itext.GetOutLinesBackward();
					}
					else
						outlines = itext.GetOutlines();

	                if (outlines == null)
	                    return;

					foreach ( LORDERIAPolyDraw outline in outlines )
					{
						if ( text.XWidthFac != 1 )
							outline.SetNewScaleFac( text.XWidthFac, 1 );
						outline.SetNewAngle( text.RotAngle );
						StartOfText.X	=	text.FirstAllignPt.X;
						StartOfText.Y	=	text.FirstAllignPt.Y;
						outline.SetNewPos( new LORDERIAPointEx(), StartOfText );
						ConvertEntityPolyDraw( outline );
					}
				}
				else
				{
					// Otherwise, SHX font
					
					string curAppDir		=	System.Windows.Forms.Application.StartupPath;
					string fontfile			=	curAppDir + "\\Fonts\\" + style.PrimaryFontName;

					if ( !File.Exists( fontfile ) )
					{
						fontfile += ".shx";

						if ( !File.Exists( fontfile ) )
						{
							return;
						}
					}

					// Read SHX file
					LORDERIA.Text.Shx2Fnt.Shx2FNTConverter conv	=	new LORDERIA.Text.Shx2Fnt.Shx2FNTConverter();
					conv.ReadSHXFile(fontfile);

					ArrayList shpList		=	new ArrayList();

					double xmax, ymax;
					ExplodeSHXString( text.TextString, conv, textHeight, xWidthFac, ref shpList, out xmax, out ymax );

					if ( shpList != null )
					{
						foreach ( LORDERIAShape shape in shpList )
						{
							LORDERIAEntity ent = shape;

							shape.SetNewAngle( text.RotAngle );
							StartOfText.X	=	text.FirstAllignPt.X;
							StartOfText.Y	=	text.FirstAllignPt.Y;
							shape.SetNewPos( new LORDERIAPointEx(), StartOfText );
							ConvertEntityShape( ent );
						}
					}
				}
			}
		}
		
        /// <summary>
        /// To convert the entity type <see cref="EN_EntityType.DEG3BEZIER"/> to less complex primitives.
        /// </summary>
		/// <param name="entity">An object reference of <see cref="LORDERIAEntity"/> type.</param>
        protected void ConvertEntityDeg3Bezier( LORDERIAEntity entity )
		{
			LORDERIAPolyLine polyline = new LORDERIAPolyLine();
			LORDERIAPointEx[] controlPoints = ((LORDERIADeg3Bezier)entity).ControlPoints;

			double bLength = 0;
			for ( int i=0; i<3; i++)
			{
				bLength += Math.Sqrt(  (controlPoints[i].X - controlPoints[i+1].X) * (controlPoints[i].X - controlPoints[i+1].X) + (controlPoints[i].Y - controlPoints[i+1].Y) * (controlPoints[i].Y - controlPoints[i+1].Y) );
			}


			double maxOffset = 0.15;
			LORDERIAVertex pnt = new LORDERIAVertex();

			pnt.Vertex.X	=	controlPoints[0].X;
			pnt.Vertex.Y	=	controlPoints[0].Y;
			polyline.AddVertex( ref pnt );

			if ( controlPoints[0].X == controlPoints[1].X && controlPoints[0].Y == controlPoints[1].Y && controlPoints[2].X == controlPoints[3].X && controlPoints[2].Y == controlPoints[3].Y )
			{
				pnt = new LORDERIAVertex();
				pnt.Vertex.X	=	controlPoints[3].X;
				pnt.Vertex.Y	=	controlPoints[3].Y;
				polyline.AddVertex( ref pnt );
			}
			else
			{
				LORDERIAPointEx myPoint = new LORDERIAPointEx();
				double tempX = controlPoints[0].X;
				double tempY = controlPoints[0].Y;
				for (double offset = 0; offset <= 1; offset += maxOffset)
				{
					myPoint = LORDERIAUtility.BezierCurveFunc( controlPoints, offset, 3 );
					pnt = new LORDERIAVertex();
					pnt.Vertex.X = myPoint.X;
					pnt.Vertex.Y = myPoint.Y;
					polyline.AddVertex( ref pnt );

					tempX = myPoint.X;
					tempY = myPoint.Y;
				}

				// add end point
				pnt = new LORDERIAVertex();
				pnt.Vertex.X	=	controlPoints[3].X;
				pnt.Vertex.Y	=	controlPoints[3].Y;
				polyline.AddVertex( ref pnt );
			}

			newEntityList.Add( polyline );
		}

        /// <summary>
        /// To convert the entity type <see cref="EN_EntityType.POLYDRAW"/> to less complex primitives.
        /// </summary>
		/// <param name="entity">An object reference of <see cref="LORDERIAEntity"/> type.</param>
        protected void ConvertEntityPolyDraw( LORDERIAEntity entity )
		{
			LORDERIAPolyDraw poly	=	(LORDERIAPolyDraw) entity;
			if ( poly.PointList.Count == 0 )
				return;
			LORDERIAPointEx CurrentPos = new LORDERIAPointEx();

			LORDERIAPolyLine currentPolyline = null;

			int i = 0;

			LORDERIAPointEx CurBezierPoint = new LORDERIAPointEx();

			while ( i<poly.PointList.Count )
			{
				switch ( poly[i].PointType )
				{
					case EN_PointType.POINT:
						if ( i != 0 )
						{
							LORDERIAVertex newpnt_p1 = new LORDERIAVertex();
							newpnt_p1.Vertex.X = CurrentPos.X;
							newpnt_p1.Vertex.Y = CurrentPos.Y;
							currentPolyline.AddVertex( ref newpnt_p1 );
						}

						currentPolyline = new LORDERIAPolyLine();
						newEntityList.Add( currentPolyline );
						LORDERIAVertex newpnt = new LORDERIAVertex();
						newpnt.Vertex.X = poly[i].X;
						newpnt.Vertex.Y = poly[i].Y;
						currentPolyline.AddVertex( ref newpnt );
						
						CurBezierPoint.X = poly[i].X;
						CurBezierPoint.Y = poly[i].Y;

						CurrentPos.X = poly[i].X;
						CurrentPos.Y = poly[i].Y;
	
						i++;
						break;
		
					case EN_PointType.LINETO:
						ExtractPolyDrawLines( poly, ref i, ref CurBezierPoint, currentPolyline );

						break;

					case EN_PointType.OFFCURVE_QSPLINETO:
						ExtractPolyDrawBezier( poly, ref i, ref CurBezierPoint, currentPolyline );

						break;
					
					default:
						i++;
						break;
				}
			}


			
			LORDERIAVertex newpnt2 = new LORDERIAVertex();
			newpnt2.Vertex.X = CurrentPos.X;
			newpnt2.Vertex.Y = CurrentPos.Y;
			currentPolyline.AddVertex( ref newpnt2 );

			return;
		}


        /// <summary>
        /// To convert the entity type <see cref="EN_EntityType.HATCH"/> to less complex primitives by exploding.
        /// </summary>
		/// <param name="entity">An object reference of <see cref="LORDERIAEntity"/> type.</param>
        protected void ConvertEntityHatch( LORDERIAEntity entity )
		{

			LORDERIAHatch hatch = (LORDERIAHatch) entity;

		    ArrayList entityList = hatch.Explode();
			HatchPatternList patternList = new HatchPatternList();

			if ( hatch.PatternLines.Length != 0 )
			{
				for ( int i=0; i<hatch.PatternLines.Length; i++ )
				{
					HatchPatternLine line = new HatchPatternLine();

					line.Angle		=	hatch.PatternLines[i].Angle;
					line.BaseX		=	hatch.PatternLines[i].BaseX;
					line.BaseY		=	hatch.PatternLines[i].BaseY;
					line.OffsetX	=	hatch.PatternLines[i].OffsetX;
					line.OffsetY	=	hatch.PatternLines[i].OffsetY;
					line.SafetyMargin	=	hatch.PatternLines[i].SafetyMargin;
					line.SafetyMargin	=	Math.Abs( hatch.PatternLines[i].SafetyMargin );

					if ( hatch.PatternLines[i].SafetyMargin > 0 )
						line.BorderGapDirection = EN_BorderGapDirection.OUTWARD;
					else
						line.BorderGapDirection = EN_BorderGapDirection.INWARD;

					line.Dashes			=	hatch.PatternLines[i].Dashes;
					line.NoOfDashes		=	hatch.PatternLines[i].NoOfDashes;

					patternList.PatternList.Add( line );
				}

				LORDERIA.Hatching.Hatch oneHatch = new LORDERIA.Hatching.Hatch( entityList, patternList );
				ArrayList hatchEntities = oneHatch.FillAll();

				for ( int i=0; i<hatchEntities.Count; i++ )
				{
					LORDERIAEntity e =(LORDERIAEntity) hatchEntities[i];
					ConvertEntity( e );
				}
				
			}

			else
			{
				foreach (LORDERIAEntity ent in entityList)
					ConvertEntity( ent );
			}
		}


        /// <summary>
        /// To convert the entity type <see cref="EN_EntityType.COMMENT"/> to less complex primitives.
        /// </summary>
		/// <param name="entity">An object reference of <see cref="LORDERIAEntity"/> type.</param>
        protected void ConvertEntityComment( LORDERIAEntity entity )
		{
		}

        /// <summary>
        /// Creates an arc according to the given parameters.
        /// </summary>
		/// <param name="thisPoint">An object reference of <see cref="LORDERIAPointEx"/> type.</param>
		/// <param name="nextPoint">An object reference of <see cref="LORDERIAPointEx"/> type.</param>
		/// <returns><see cref="LORDERIAArc"/></returns>
		/// <remarks>
		/// Two consecutive points in an entity of type <see cref="EN_EntityType.POLYLINE"/> 
		/// or <see cref="EN_EntityType.LWPOLYLINE"/>. 
		/// The buldge value are a characteristics of the first of them.
		/// If b is the buldge value and p1 and p2 are points then 
		/// b = tan(t/4), where t is the angle of arc between p1 and p2.
		/// <para>
		/// start_angle, end_angle values are calculated according
		/// to the cases p1 &lt; and &gt; p2, following the rule p1 - &gt; p2 counterclockwise.
		/// If b &gt; 0 then the arc are generated counterclockwise, else clockwise
		/// </para>
		/// </remarks>
		private static LORDERIAArc CreateArc( LORDERIAPointEx thisPoint, LORDERIAPointEx nextPoint )
		{
			LORDERIAArc arc = new LORDERIAArc();

			double X1 = thisPoint.X;
			double Y1 = thisPoint.Y;
			double X2 = nextPoint.X;
			double Y2 = nextPoint.Y;

			double m	 = ( Y2 - Y1)/( X2 - X1 );
			double dist	 = Math.Sqrt( Math.Pow( (X1-X2), 2.0 )  + Math.Pow( ( Y1 - Y2), 2.0 ));
			
			if ( dist == 0 ) return null;

			double absb  = Math.Abs( thisPoint.Buldge * dist / 2.0);
			arc.Radius	 = ( absb*absb + dist/2.0 * ( dist/2.0 ) ) / ( 2 * absb );

			if ( double.IsInfinity( m ) )
			{
				double diff_rad = arc.Radius - absb;

				double start_angle = Math.Atan2( (Y1 - ( (Y1 + Y2)/2.0 ) ), ( X1 - ( (X1 + X2)/2.0 ) - diff_rad ) );
				double end_angle   = Math.Atan2( (Y2 - ( (Y1 + Y2)/2.0 ) ), ( X2 - ( (X1 + X2)/2.0 ) - diff_rad ) );

				arc.CenterPoint.Y = (Y1 + Y2)/2.0;

				if ( thisPoint.Buldge > 0.0 )
				{
					if ( Math.Abs( start_angle ) < Math.Abs( end_angle ) )
					{
						arc.CenterPoint.X  = (X1 + X2)/2.0 + diff_rad;
                        arc.StartParam = (start_angle + 2.0 * Math.PI) % (2.0 * Math.PI);
                        arc.EndParam = (end_angle + 2.0 * Math.PI) % (2.0 * Math.PI);
					}
					else
					{
						arc.CenterPoint.X  = (X1 + X2)/2.0 - diff_rad;
                        arc.StartParam = (Math.Atan2((Y1 - ((Y1 + Y2) / 2.0)), (X1 - ((X1 + X2) / 2.0) + diff_rad)) + 2.0 * Math.PI) % (2.0 * Math.PI);
                        arc.EndParam = (Math.Atan2((Y2 - ((Y1 + Y2) / 2.0)), (X2 - ((X1 + X2) / 2.0) + diff_rad)) + 2.0 * Math.PI) % (2.0 * Math.PI);
					}
				}
				else
				{
					if ( Math.Abs( start_angle ) >= Math.Abs( end_angle ) )
					{
						arc.CenterPoint.X  = (X1 + X2)/2.0 + diff_rad;
                        arc.StartParam = (end_angle + 2.0 * Math.PI) % (2.0 * Math.PI);
                        arc.EndParam = (start_angle + 2.0 * Math.PI) % (2.0 * Math.PI);
					}
					else
					{
						arc.CenterPoint.X  = (X1 + X2)/2.0 - diff_rad;
                        arc.StartParam = (Math.Atan2((Y1 - ((Y1 + Y2) / 2.0)), (X1 - ((X1 + X2) / 2.0) + diff_rad)) + 2.0 * Math.PI) % (2.0 * Math.PI);
                        arc.EndParam = (Math.Atan2((Y2 - ((Y1 + Y2) / 2.0)), (X2 - ((X1 + X2) / 2.0) + diff_rad)) + 2.0 * Math.PI) % (2.0 * Math.PI);
					}
				}
			}
			else
			{
				double diff_rad = ( arc.Radius - absb ) / Math.Sqrt( 1 + m*m );

				double start_angle = Math.Atan2( Y1 - ( (Y1 + Y2)/2.0 - diff_rad ), X1 - ( (X1 + X2)/2.0 + m*diff_rad) );
				double end_angle   = Math.Atan2( Y2 - ( (Y1 + Y2)/2.0 - diff_rad ), X2 - ( (X1 + X2)/2.0 + m*diff_rad) );

				if ( thisPoint.Buldge > 0.0 )
				{
					if ( Math.Abs( start_angle ) <= Math.Abs( end_angle ) )
					{
						arc.CenterPoint.X  = (X1 + X2)/2.0 + m*diff_rad;
						arc.CenterPoint.Y  = (Y1 + Y2)/2.0 - diff_rad;

                        arc.StartParam = (start_angle + 2.0 * Math.PI) % (2.0 * Math.PI);
                        arc.EndParam = (end_angle + 2.0 * Math.PI) % (2.0 * Math.PI);
					}
					else
					{
						arc.CenterPoint.X  = (X1 + X2)/2.0 - m*diff_rad;
						arc.CenterPoint.Y  = (Y1 + Y2)/2.0 + diff_rad;

                        arc.StartParam = (Math.Atan2((Y1 - ((Y1 + Y2) / 2.0 + diff_rad)), (X1 - ((X1 + X2) / 2.0 - m * diff_rad))) + 2.0 * Math.PI) % (2.0 * Math.PI);
                        arc.EndParam = (Math.Atan2((Y2 - ((Y1 + Y2) / 2.0 + diff_rad)), (X2 - ((X1 + X2) / 2.0 - m * diff_rad))) + 2.0 * Math.PI) % (2.0 * Math.PI);
					}
				}
				else
				{
					if ( Math.Abs( start_angle ) >= Math.Abs( end_angle ) )
					{
						arc.CenterPoint.X  = (X1 + X2)/2.0 + m*diff_rad;
						arc.CenterPoint.Y  = (Y1 + Y2)/2.0 - diff_rad;

                        arc.StartParam = (end_angle + 2.0 * Math.PI) % (2.0 * Math.PI);
                        arc.EndParam = (start_angle + 2.0 * Math.PI) % (2.0 * Math.PI);
					}
					else
					{
						arc.CenterPoint.X  = (X1 + X2)/2.0 - m*diff_rad;
						arc.CenterPoint.Y  = (Y1 + Y2)/2.0 + diff_rad;

                        arc.StartParam = (Math.Atan2((Y2 - ((Y1 + Y2) / 2.0 + diff_rad)), (X2 - ((X1 + X2) / 2.0 - m * diff_rad))) + 2.0 * Math.PI) % (2.0 * Math.PI);
                        arc.EndParam = (Math.Atan2((Y1 - ((Y1 + Y2) / 2.0 + diff_rad)), (X1 - ((X1 + X2) / 2.0 - m * diff_rad))) + 2.0 * Math.PI) % (2.0 * Math.PI);
					}
				}
			}

			return arc;
		}

        /// <summary>
        /// It is a helper function to convert and formats the shx charecters to
        /// desired style.
        /// </summary>
		/// <param name="text">A string represents a single text as input.</param>
		/// <param name="conv">An object reference of <see cref="LORDERIA.Text.Shx2Fnt.Shx2FNTConverter"/> type.</param>
		/// <param name="height">An double represents the height of the text.</param>
		/// <param name="width">An double represents the width of the text.</param>
		/// <param name="shpList">An array list which stores the objects of shx charecters in an ordered form.</param>
		/// <param name="xmax">Length on the x axis.</param>
		/// <param name="ymax">Length on the y axis.</param>
		/// <returns><b>True</b> or <b>False</b></returns>
        private bool ExplodeSHXString(string text, LORDERIA.Text.Shx2Fnt.Shx2FNTConverter conv, double height, double width, ref ArrayList shpList, out double xmax, out double ymax)
		{
			xmax = 0;
			ymax = 0;

			for ( int i=0; i<text.Length; i++ )
			{
				LORDERIAShape shp			=	conv.GetShape( text[i], height, width );
				LORDERIAPointEx InsPoint		=	new LORDERIAPointEx();
				InsPoint.X				=	xmax;
				shp.SetNewPos( new LORDERIAPointEx(), InsPoint );
				shpList.Add( shp );
				xmax					+=	shp.BoundWidth;
				if ( shp.BoundHeight > ymax )	ymax = shp.BoundHeight;
			}

			return true;
		}

        /// <summary>
        /// To convert the true type fonts to desired structure to form a text.
        /// </summary>
		/// <param name="text">A string represents a single text as input.</param>
		/// <param name="fnt">An object reference <see cref="Font"/> type.</param>
		/// <param name="height">An double represents the height of the text.</param>
		/// <param name="width">An double represents the width of the text.</param>
		/// <param name="polyList">An array list which stores the polyDraw objects as per by the computation.</param>
		/// <param name="upperRightConer">An object reference of <see cref="LORDERIAPointEx"/> type.</param>
		/// <param name="startOffset">A double value represents the starting offset.</param>
		/// <param name="originY">A double value represents the starting point on the y axis</param>
		/// <returns><b>True</b> or <b>False</b></returns>
        private bool ExplodeTtfString(string text, System.Drawing.Font fnt, double height, double width, ref ArrayList polyList, out LORDERIAPointEx upperRightConer, out double startOffset, out double originY)
		{
			bool retValue = false;

			double miny = 0, maxy = 0, minx = 0, maxx = 0;

            startOffset = 0;

			GLYPHMETRICS gm = new GLYPHMETRICS();

			MAT2 mat2 = new MAT2();

			FIXED fxd = new FIXED();
			fxd.fract = 0;
			fxd.val = 1;

			FIXED fxd_0 = new FIXED();
			fxd_0.fract = 0;
			fxd_0.val = 0;

			mat2.eM11 = fxd; mat2.eM22 = fxd; mat2.eM12 = fxd_0; mat2.eM21 = fxd_0;


            upperRightConer = new LORDERIAPointEx();

			double initX = 0;
            originY = 0;
            
			IntPtr hDC = CreateDC( "DISPLAY", null, null, IntPtr.Zero );
			IntPtr fontHandle = fnt.ToHfont();
			IntPtr fontHandle_old = SelectObject( hDC, fontHandle );

			IntPtr glyph = IntPtr.Zero;
			try
			{
				GetGlyphOutline( hDC, 'M', TTFUtil.GGO_NATIVE, out gm, 0, glyph, ref mat2 );

				double factor	=	height/gm.gmBlackBoxY;

				miny = (miny-65536) * factor;
				minx *= factor;
				maxy *= (maxy-65536) * factor;
				maxx *= factor;

                ABC ABCwidth = new ABC();


				for ( int j=0; j<text.Length; j++ )
				{
					LORDERIAEntity ent2			=	new LORDERIAPolyDraw();
					ArrayList ary1			=	new ArrayList();
					int uChar				=	text[j];
					int bufferSize;

					glyph = IntPtr.Zero;
					bufferSize = (int) GetGlyphOutline( hDC, (uint) uChar, TTFUtil.GGO_NATIVE, out gm, 0, glyph , ref mat2);
					glyph = Marshal.AllocHGlobal( bufferSize );
					bufferSize = (int) GetGlyphOutline( hDC, (uint) uChar, TTFUtil.GGO_NATIVE, out gm, (uint) bufferSize, glyph, ref mat2 );

					int offset;
					int pfHeadLength = Marshal.SizeOf( typeof(TTPOLYGONHEADER) );
					int pf2HeadLength = Marshal.SizeOf( typeof(TTPOLYCURVEHEADER) );
					int pointLength = Marshal.SizeOf( typeof(POINTFX) );

                    if (j > 0 && text[j - 1] == 32)
                        initX = initX + ABCwidth.abcA * factor;

					GetCharABCWidths( hDC, uChar, uChar, ref ABCwidth );

                    if (j == 0)
                    {
                        startOffset = ABCwidth.abcA * factor;
                        originY = gm.gmptGlyphOrigin.y.fract * factor;
                    }

                    upperRightConer.X = upperRightConer.X + (gm.gmCellIncX * factor);
                    upperRightConer.Y = upperRightConer.Y < (gm.gmBlackBoxY * factor) ? (gm.gmBlackBoxY * factor) : upperRightConer.Y;

					offset = 0;

					while ( offset < bufferSize )
					{
						TTPOLYGONHEADER pfh = (TTPOLYGONHEADER) Marshal.PtrToStructure( (IntPtr) ( glyph.ToInt64()+offset), typeof(TTPOLYGONHEADER) );
				
						double x  = pfh.pfxStart.x.val;
						double y  = pfh.pfxStart.y.val;

						double outlinesSize;

						ArrayList arrayStore = ary1;

						LORDERIAPointEx temp		=	new LORDERIAPointEx();

						temp.X					=	initX + x * factor;
						temp.Y					=	y * factor;
						temp.PointType			=	EN_PointType.POINT;
						arrayStore.Add( temp );

						outlinesSize = offset + pfh.cb;
						offset = offset + pfHeadLength;

						while ( offset < outlinesSize )
						{
							TTPOLYCURVEHEADER pfh2 =	(TTPOLYCURVEHEADER) Marshal.PtrToStructure( new IntPtr( glyph.ToInt64()+offset ), typeof(TTPOLYCURVEHEADER) );

							offset					=	offset + pf2HeadLength;

							switch ( pfh2.wType )
							{
								case (short)GLYPH_CURVETYPES.TT_PRIM_LINE:
									for ( int z = 0; z < pfh2.cpfx; z++ )
									{
										ArrayList parray	=	ary1;
										LORDERIAPointEx temp1		=	new LORDERIAPointEx();
										temp1.X					=	initX + ((POINTFX) Marshal.PtrToStructure( new IntPtr( glyph.ToInt64()+offset ), typeof(POINTFX) )).x.val * factor;
										temp1.Y					=	((POINTFX) Marshal.PtrToStructure( new IntPtr( glyph.ToInt64()+offset ), typeof(POINTFX) )).y.val * factor;
										temp1.PointType			=	EN_PointType.LINETO;
										parray.Add( temp1 );
										offset += pointLength;
									}
									break;

								case (short)GLYPH_CURVETYPES.TT_PRIM_QSPLINE:
									for ( int z = 0; z < pfh2.cpfx; z++ )
									{
										ArrayList parray	=	ary1;
										LORDERIAPointEx temp1		=	new LORDERIAPointEx();
										temp1.X					=	initX + ((POINTFX) Marshal.PtrToStructure( new IntPtr( glyph.ToInt64()+offset ), typeof(POINTFX) )).x.val * factor;
										temp1.Y					=	((POINTFX) Marshal.PtrToStructure( new IntPtr( glyph.ToInt64()+offset ), typeof(POINTFX) )).y.val * factor;
										temp1.PointType			=	EN_PointType.OFFCURVE_QSPLINETO;
										parray.Add( temp1 );
										offset += pointLength;
									}
									((LORDERIAPointEx)ary1[ary1.Count-1]).PointType = EN_PointType.ONCURVE_QSPLINETO;

									break;


								default:
									Console.WriteLine( " LOGOWriter.WriteEntityText(): curveType = " + pfh2.wType.ToString() );
									break;
							}
						}
					}
				
					((LORDERIAPolyDraw)ent2).PointList = ary1;

					polyList.Add( ent2 );

                    initX += gm.gmCellIncX * factor;
				}


				retValue = true;
			}
			catch (Exception ex)
			{
				Console.WriteLine("LOGOWriter.WriteTtfString() : " + ex.Message);
			}
			finally
			{
				Marshal.FreeHGlobal( glyph );
				SelectObject( hDC, fontHandle_old );
				DeleteDC( hDC );
				DeleteObject( fontHandle );
			}

			return retValue;
		}

        /// <summary>
        /// To create a font style from true type file given its path.
        /// Note that for TrueType fonts the font name will be same as that of file name.
        /// </summary>
		/// <param name="ttfPath">A string value represents the path of the file from which the font style has to be derived.</param>
		/// <returns><see cref="FontStyle"/></returns>
        private static System.Drawing.FontStyle CreateFontStyleFromTtfFile(string ttfPath)
		{
			FontStyle fs;
			try 
			{
				FileStream fsIn = new FileStream( ttfPath, FileMode.Open );
				fsIn.Position = 4;
				int byte1 = fsIn.ReadByte();
				int byte2 = fsIn.ReadByte();
				int numTables = byte1*256 + byte2;
				fsIn.Position = 12;

				while ( numTables > 0 )
				{
					string tTag = "";

					for ( int i = 0; i<4; i++ )
					{
						tTag = tTag + Convert.ToChar( fsIn.ReadByte() );
					}

					if ( tTag == "head" )
						break;

					fsIn.Seek( 12, SeekOrigin.Current );
					numTables--;
				}

				fsIn.Seek( 4, SeekOrigin.Current );
				byte1 = fsIn.ReadByte();
				byte2 = fsIn.ReadByte();
				int byte3 = fsIn.ReadByte();
				int byte4 = fsIn.ReadByte();

				fsIn.Seek( byte1*256*256*256 + byte2*256*256 + byte3*256 + byte4 + 44, SeekOrigin.Begin );

				byte1 = fsIn.ReadByte();
				byte2 = fsIn.ReadByte();
		
				FontStyle fontStyle = (FontStyle) ( byte1*256 + byte2 );

				fsIn.Close();

				fs = fontStyle;
			} 
			catch (Exception ex) 
			{
				Console.WriteLine("LOGOWriter.CreateFontStyleFromTtfFile() : " + ex.Message);
			
				fs = FontStyle.Regular;
			}

			return fs;
		}

        /// <summary>
        /// To create a font from a true type font file.
        /// Note that for True Type Font the font name will be same as the file name.
        /// </summary>
		/// <param name="ttfPath">A string value represents the ttf path.</param>
		/// <returns><see cref="Font"/></returns>
		private static System.Drawing.Font CreateFontFromTtfFile( string ttfPath )
		{
			System.Drawing.Font retFont;

			try
			{
				FontStyle fntStyle = CreateFontStyleFromTtfFile( ttfPath );

				PrivateFontCollection pfc = new PrivateFontCollection();
				pfc.AddFontFile( ttfPath );

				FontFamily family = pfc.Families[0];
				retFont = new Font( family, family.GetEmHeight( fntStyle ), fntStyle );
			}
			catch (Exception ex)
			{
				Console.WriteLine("LOGOWriter.CreateFontFromTtfFile() : " + ex.Message);
				retFont = null;
			}

			return retFont;
		}

        /// <summary>
        /// To create a Font style from a true type font file.
        /// Note that for True Type Fonts the name will be same as the file name.
        /// </summary>
		/// <param name="ttfPath">oA string value represents the ttf path.</param>
		/// <param name="fntStyle">An object reference of <see cref="FontStyle"/> type.</param>
		/// <returns><see cref="Font"/></returns>
		private static System.Drawing.Font CreateFontFromTtfFile( string ttfPath, FontStyle fntStyle )
		{
			System.Drawing.Font retFont;

			try
			{
				PrivateFontCollection pfc = new PrivateFontCollection();
				pfc.AddFontFile( ttfPath );

				FontFamily family = pfc.Families[0];
				retFont = new Font( family, family.GetEmHeight( fntStyle ), fntStyle );
			}
			catch (Exception ex)
			{
				Console.WriteLine("LOGOWriter.CreateFontFromTtfFile() : " + ex.Message);
				retFont = null;
			}

			return retFont;
		}

        /// <summary>
        /// To extract the entities of an insert entity explicitly.
        /// Here the insert entity is resolved into a block, which is the basic added entity for it.
        /// </summary>
		/// <param name="insArray">An array which stores all the entities which has to be inserted.</param>
		/// <param name="entity">An object reference of <see cref="LORDERIAInsert"/> type.</param>
		private void ExtractInsertEntities( ref ArrayList insArray, ref LORDERIAInsert entity )
		{
			try
			{
				if (entity != null)
				{
					LORDERIABlock insBlock = entity.BlockEty;

					if (insBlock != null)
					{
						foreach (LORDERIAEntity ent in insBlock.EntityList)
						{
							LORDERIAEntity ety = (LORDERIAEntity) ent.Clone();

							if (ety.EntityType == EN_EntityType.INSERT)
							{
								LORDERIAInsert insert = (LORDERIAInsert) ety;
								int x = insArray.Count;

								ExtractInsertEntities( ref insArray, ref insert );

								int y = insArray.Count;

								for ( int z=x; z<y; z++ )
								{
									LORDERIAEntity newEnt = (LORDERIAEntity) insArray[z];
									newEnt.SetNewPos( insBlock.BasePoint, new LORDERIAPointEx() );
									newEnt.SetNewScaleFac( entity.ScaleFactorX, entity.ScaleFactorY );
                                    newEnt.SetNewAngle(entity.RotationAngle);
                                    newEnt.SetNewPos(new LORDERIAPointEx(), entity.InsertionPoint);
								}
							}
							else
							{
                                ety.SetNewPos(insBlock.BasePoint, new LORDERIAPointEx());
                                ety.SetNewScaleFac(entity.ScaleFactorX, entity.ScaleFactorY);
                                ety.SetNewAngle(entity.RotationAngle);
								ety.SetNewPos( new LORDERIAPointEx(), entity.InsertionPoint ); 
								insArray.Add( ety );
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("LOGOWriter.ExtractInsertEntities() : " + ex.Message);
			}
		}

        /// <summary>
        /// To extract the entities of an entity of type <see cref="EN_EntityType.POLYDRAW"/> explicitly.
        /// </summary>
		/// <param name="entity">An object reference of <see cref="LORDERIAEntity"/> type.</param>
		/// <param name="currentPos">An object reference of <see cref="LORDERIAPointEx"/> type.</param>
		/// <param name="poly">An object reference of <see cref="LORDERIAPolyLine"/> type.</param>
		protected void ExtractPolyDrawDeg3Bezier( LORDERIAEntity entity, LORDERIAPointEx currentPos, LORDERIAPolyLine poly )
		{
			LORDERIAPointEx[] controlPoints = ((LORDERIADeg3Bezier)entity).ControlPoints;

			double bLength = 0;
			for ( int i=0; i<3; i++)
			{
				bLength += Math.Sqrt( (controlPoints[i].X - controlPoints[i+1].X) * (controlPoints[i].X - controlPoints[i+1].X) + (controlPoints[i].Y - controlPoints[i+1].Y) * (controlPoints[i].Y - controlPoints[i+1].Y) );
			}

			double maxOffset	=	0.15;
			LORDERIAVertex pnt;

			if ( controlPoints[0].X == controlPoints[1].X && controlPoints[0].Y == controlPoints[1].Y && controlPoints[2].X == controlPoints[3].X && controlPoints[2].Y == controlPoints[3].Y )
			{
				pnt = new LORDERIAVertex();
				pnt.Vertex.X	=	 controlPoints[3].X;
				pnt.Vertex.Y	=	 controlPoints[3].Y;
				poly.AddVertex( ref pnt );
			}
			else
			{
				LORDERIAPointEx myPoint = new LORDERIAPointEx();
				double tempX = controlPoints[0].X;
				double tempY = controlPoints[0].Y;
				for (double offset = 0+maxOffset; offset <= 1; offset += maxOffset)
				{
					myPoint	=	LORDERIAUtility.BezierCurveFunc( controlPoints, offset, 3 );
					pnt = new LORDERIAVertex();
					pnt.Vertex.X = myPoint.X;
					pnt.Vertex.Y = myPoint.Y;
					poly.AddVertex( ref pnt );

					tempX = myPoint.X;
					tempY = myPoint.Y;
				}

				// add end point
				pnt = new LORDERIAVertex();
				pnt.Vertex.X	=	controlPoints[3].X;
				pnt.Vertex.Y	=	controlPoints[3].Y;
				poly.AddVertex( ref pnt );
			}

			currentPos.X	=	controlPoints[3].X;
			currentPos.Y	=	controlPoints[3].Y;
		}

        /// <summary>
        /// To extract the entities of an entity of type <see cref="EN_EntityType.POLYDRAW"/> 
        /// with a point type <see cref="EN_PointType.OFFCURVE_QSPLINETO"/> explicitly.
        /// </summary>
		/// <param name="polyEty">An object reference of <see cref="LORDERIAPolyDraw"/> type.</param>
		/// <param name="k">An integer value represents the position of an entity.</param>
		/// <param name="CurrentPos">An object reference of <see cref="LORDERIAPointEx"/> type.</param>
		/// <param name="poly">An object reference of <see cref="LORDERIAPolyLine"/> type.</param>
        private void ExtractPolyDrawBezier(LORDERIAPolyDraw polyEty, ref int k, ref LORDERIAPointEx CurrentPos, LORDERIAPolyLine poly)
        {
            LORDERIAPointEx[] controlPoints				=	new LORDERIAPointEx[3];
            LORDERIAPointEx[] tControlPoints				=	new LORDERIAPointEx[4];

            while (((LORDERIAPointEx)(polyEty.PointList[k + 1])).PointType != EN_PointType.ONCURVE_QSPLINETO)
            {
                controlPoints[0]					=	(LORDERIAPointEx) CurrentPos.Clone();
                controlPoints[1]					=	(LORDERIAPointEx) polyEty.PointList[k]; 
                controlPoints[2]					=	new LORDERIAPointEx();
                controlPoints[2].X					=	( ((LORDERIAPointEx)polyEty.PointList[k]).X + ((LORDERIAPointEx)polyEty.PointList[k + 1]).X ) / 2.0 ;
                controlPoints[2].Y					=	( ((LORDERIAPointEx)polyEty.PointList[k]).Y + ((LORDERIAPointEx)polyEty.PointList[k + 1]).Y ) / 2.0 ;

                LORDERIAUtility.MakeBezierFromQBSpline( controlPoints, tControlPoints );			// split the bezire and get the base points...
                LORDERIAEntity ent						=	new LORDERIADeg3Bezier( tControlPoints );
                ExtractPolyDrawDeg3Bezier( ent, CurrentPos, poly );	// handover the split bezire to the new interface to draw them...
                k++;
            }

            controlPoints[0]						=	(LORDERIAPointEx) CurrentPos.Clone();
            controlPoints[1]						=	(LORDERIAPointEx) polyEty.PointList[k++];
            controlPoints[2]						=	(LORDERIAPointEx) polyEty.PointList[k++];

            LORDERIAUtility.MakeBezierFromQBSpline( controlPoints, tControlPoints );
            {
                LORDERIAEntity ent						=	new LORDERIADeg3Bezier( tControlPoints );
                ExtractPolyDrawDeg3Bezier( ent, CurrentPos, poly );
            }
        }

        /// <summary>
        /// To extract the entities of an entity of type <see cref="EN_EntityType.POLYDRAW"/> 
        /// with a point type <see cref="EN_PointType.LINETO"/> explicitly.
        /// </summary>
		/// <param name="polyEty">An object reference of <see cref="LORDERIAPolyDraw"/> type.</param>
		/// <param name="k">An integer value represents the position of an entity.</param>
		/// <param name="CurrentPos">An object reference of <see cref="LORDERIAPointEx"/> type.</param>
		/// <param name="poly">An object reference of <see cref="LORDERIAPolyLine"/> type.</param>
        private void ExtractPolyDrawLines(LORDERIAPolyDraw polyEty, ref int k, ref LORDERIAPointEx CurrentPos, LORDERIAPolyLine poly)
        {
            LORDERIAVertex newpnt		=	new LORDERIAVertex();
            newpnt.Vertex.X			=	polyEty[k].X;
            newpnt.Vertex.Y			=	polyEty[k].Y;
            poly.AddVertex( ref newpnt );

            CurrentPos.X			=	polyEty[k].X;
            CurrentPos.Y			=	polyEty[k].Y;
            k++;
        }

        /// <summary>
        /// To explode an entity of type <see cref="EN_EntityType.MTEXT"/> into a collection of <see cref="TextInfo"/>.
        /// Each text info will contain the text with a certain style applied to it.
        /// </summary>
		/// <param name="ety">An object reference of <see cref="ETLMText"/> type.</param>
		/// <returns><see cref="ArrayList"/> A collection of <see cref="TextInfo"/>.</returns>
        private ArrayList ExplodeMTextString(ref ETLMText ety)
		{
			LORDERIAStyle style			=	null;

			string textstyle		=	ety.TextStyle.ToLower();
			ArrayList arrStyle		=	docAccessInterface.GetObjectList( EN_ListType.STYLE );

			foreach ( LORDERIAStyle curStyle in arrStyle )
			{
				if ( curStyle.StyleName.ToLower() == textstyle )
				{
					style = curStyle;
					break;
				}
			}

			string mtxt				= ety.TextString;
			ArrayList txt			= new ArrayList();
			if ( style == null )
				return txt;

			FontStyle fntStyle		= FontStyle.Regular;
			string fontname			= System.Environment.GetEnvironmentVariable( "windir" ) + "\\Fonts\\" + style.PrimaryFontName;

			// TrueType Font
			if ( style.PrimaryFontName.ToLower().IndexOf(".ttf") > 0 )
			{
				fntStyle = CreateFontStyleFromTtfFile( fontname );
			}

			double textHeight;

			if ( style.TextHeight == 0 )
				textHeight	=	ety.TextHeight;
			else
				textHeight	=	style.TextHeight;

			string text = "";
			double curHeight	=	ety.TextHeight;
			double curWidth		=	style.WidthFactor;

			bool primState = true;
			bool newLine = false;
			int newLineCount = 1;

			string curFntName = style.PrimaryFontName;
			FontStyle curFntStyle = fntStyle;
			int curCharSet = 0;

			// Generate text
			for ( int i=0; i<mtxt.Length; i++ )
			{
				if ( mtxt[i] == '\\' )
				{
					i++;
					switch ( mtxt[i] )
					{
						case 'F':
							if ( text != "" )
							{
								if (curCharSet != 0)
									text = ConvertToUnicode( text, curCharSet );

								TextInfo tinfo	=	new TextInfo( curFntName, curFntStyle, text, curHeight, curWidth, newLine );
								txt.Add( tinfo );
								text			=	"";
								newLine			=	false;
							}

							i++;
							curFntName		=	"";

							for ( ; mtxt[i] != ';'; i++ )
							{
								curFntName += mtxt[i];
							}
							break;

						
						case 'H':
							if ( text != "" )
							{
								if (curCharSet != 0)
									text = ConvertToUnicode( text, curCharSet );

								TextInfo tinfo	=	new TextInfo( curFntName, curFntStyle, text, curHeight, curWidth, newLine );
								txt.Add( tinfo );

								text			=	"";
								newLine			=	false;
							}

							i++;

							int h = mtxt.IndexOf( ';', i );
							bool relHeight = mtxt[h-1] == 'x';
							string pHeight = mtxt.Substring( i, relHeight ? h-i-1 : h-i );
							if ( relHeight )
								curHeight *= Convert.ToDouble( pHeight );
							else
								curHeight = Convert.ToDouble( pHeight );
							i = h;
							break;
						
						
						case 'L':
							if ( text != "" )
							{
								if (curCharSet != 0)
									text = ConvertToUnicode( text, curCharSet );

								TextInfo tinfo	=	new TextInfo( curFntName, curFntStyle, text, curHeight, curWidth, newLine );
								txt.Add( tinfo );

								text			=	"";
								newLine			=	false;
							}

							curFntStyle |= FontStyle.Underline;
							break;

						
						case 'P':
							newLineCount++;
							if (curCharSet != 0)
								text = ConvertToUnicode( text, curCharSet );

							TextInfo info;

							if ( primState )
							{
								info = new TextInfo( style.PrimaryFontName, fntStyle, text, textHeight, style.WidthFactor, newLine );
							}
							else
							{
								info = new TextInfo( curFntName, curFntStyle, text, curHeight, curWidth, newLine );
							}

							newLine = true;
							txt.Add( info );
							text = "";

							break;						
						
						
						case 'f':
							primState = false;

							if ( text != "" )
							{
								if (curCharSet != 0)
									text = ConvertToUnicode( text, curCharSet );

								TextInfo tinfo	=	new TextInfo( curFntName, curFntStyle, text, curHeight, curWidth, newLine );
								txt.Add( tinfo );
								text			=	"";
								newLine			=	false;
							}

							i++;
							curFntName		=	"";

							for ( ; mtxt[i] != '|'; i++ )
							{
								curFntName += mtxt[i];
							}

							i = i+2;
							if ( mtxt[i] == '1' )		curFntStyle |= FontStyle.Bold;
							else						curFntStyle &= ~FontStyle.Bold;

							i = i+3;
							if ( mtxt[i] == '1' )		curFntStyle |= FontStyle.Italic;
							else						curFntStyle &= ~FontStyle.Italic;

							i = i+3;

							int k = mtxt.IndexOf( '|', i );
							string charSet	=	mtxt.Substring( i, k-i );
							curCharSet		=	Convert.ToInt32( charSet );
							i = k;

							i = i+2;

							int j = mtxt.IndexOf( ';', i );
							i = j;
							break;
						
						
						case 'U':
							if ( curCharSet == 0 )
							{
								text += (char) Convert.ToInt16( mtxt.Substring(i+2,4), 16 );
							}
							else
								text += "\\U+"  + mtxt.Substring(i+2,4);
							i += 5;
							break;
						
						
						case 'l':
							if ( text != "" )
							{
								if (curCharSet != 0)
									text = ConvertToUnicode( text, curCharSet );

								TextInfo tinfo	=	new TextInfo( curFntName, curFntStyle, text, curHeight, curWidth, newLine );
								txt.Add( tinfo );

								text			=	"";
								newLine			=	false;
							}

							curFntStyle &= ~FontStyle.Underline;
							break;

						
						case '{':
							text += "{";
							break;

						
						case '}':
							text += "}";
							break;
					}

				}

				// To look for chamges in font size, font name
				else if ( mtxt[i] == '{' )
				{
					primState = false;
					if ( text != "" )
					{
						if (curCharSet != 0)
							text = ConvertToUnicode( text, curCharSet );

						TextInfo tinfo	=	new TextInfo( style.PrimaryFontName, fntStyle, text, textHeight, style.WidthFactor, newLine );
						txt.Add( tinfo );
						text			=	"";
						newLine			=	false;
					}

					curHeight = textHeight;
				}

				// To look for chamges in font size, font name
				else if ( mtxt[i] == '}' )
				{
					if ( text != "" )
					{
						if (curCharSet != 0)
							text = ConvertToUnicode( text, curCharSet );

						TextInfo tinfo	=	new TextInfo( curFntName, curFntStyle, text, curHeight, curWidth, newLine );
						txt.Add( tinfo );
						text			=	"";
						newLine			=	false;
					}

					primState	=	true;
					curFntStyle	=	fntStyle;
				}
				else
				{
					text += mtxt[i];
				}
			}

			if ( text != "" )
			{
				if ( primState )
				{
					if ( curCharSet != 0 )
						text = ConvertToUnicode( text, curCharSet );

					TextInfo info = new TextInfo( style.PrimaryFontName, fntStyle, text, textHeight, style.WidthFactor, newLine );
					txt.Add( info );
				}
				else
				{
					if ( curCharSet != 0 )
						text = ConvertToUnicode( text, curCharSet );

					TextInfo info = new TextInfo( curFntName, curFntStyle, text, curHeight, curWidth, newLine  );
					txt.Add( info );
				}
			}

			return txt;
		}

        /// <summary>
        /// To convert to a unicode character depending upon the character set.
        /// </summary>
		/// <param name="text">A string represents the text which to be converted.</param>
		/// <param name="charset">An integer value describes the nature of character set.</param>
		/// <returns>char set</returns>
		private string ConvertToUnicode( string text, int charset )
		{
			string retStr = "";
			int startpos = 0;

			int index = text.IndexOf( "\\U+", startpos );
			if ( index < 0 )
			{
				int len = text.Length;
				byte[] bytes = new byte[len];
				for ( int i=0; i<len; i++ )
				{
					bytes[i] = (byte) text[startpos+i];
				}
                
				byte[] newBytes = Encoding.Convert( Encoding.GetEncoding( TTFUtil.CharSet2CodePage( charset ) ), Encoding.Unicode, bytes );
				for ( int i=0; i<newBytes.Length; i+=2 )
				{
					retStr += (char) ( newBytes[i+1]*256 + newBytes[i] );
				}
			}
			else
			{
				for ( ; index >= 0; index = text.IndexOf( "\\U+", index+1 ) )
				{
					int len = index - startpos;
					byte[] bytes = new byte[len];
					for ( int i=0; i<len; i++ )
					{
						bytes[i] = (byte) text[startpos+i];
					}

					byte[] newBytes = Encoding.Convert( Encoding.GetEncoding( TTFUtil.CharSet2CodePage( charset ) ), Encoding.Unicode, bytes );
					for ( int i=0; i<newBytes.Length; i+=2 )
					{
						retStr += (char) ( newBytes[i+1]*256 + newBytes[i] );
					}

					retStr += (char) ( Convert.ToInt16( text.Substring( index+3, 4 ), 16 ) );
					startpos = index + 7;
				}
				retStr += ConvertToUnicode( text.Substring( startpos ), charset );
			}

			return retStr;
		}


	}
}
