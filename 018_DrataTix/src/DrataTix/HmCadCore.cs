/*
 * Keeps a drawing document made of layers, each holding a list of shapes, and turns editing
 * requests into calls on those shapes. New layers take a color from a seven-entry palette, then a
 * random color, and become the current layer. New shapes take the name, ID, color and mark
 * parameters of the current layer or of a layer chosen by ID. Most editing methods walk layers in
 * list order and shapes in each layer's list order, either calling every shape or stopping at the
 * first shape that reports a hit. Only the document and the current layer are written out by the
 * custom serialization.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Shapes;
using AlviRia.Shapes;

namespace DrataTix
{
    [Serializable]
    public class HmCadCore:ISerializable
    {
        /// <summary>
        /// 文档对象
        /// </summary>
        public HM_Document m_doc;

        
        /// <summary>
        /// 获取Entity的Document
        /// </summary>
        public HM_Document GetEntityDocument()
        {
            return m_doc;
        }
        /// <summary>
        /// 默认参数,和工程共享
        /// </summary>
        public GlobalManager.DefaultMarkParemeterStruct mparameter = new GlobalManager.DefaultMarkParemeterStruct();

        /// <summary>
        /// Seven colors, used in order by AddNewLayer while m_nColorIndex is below 7.
        /// </summary>
        private Color[] m_ColorList = new Color[]{Color.Black,Color.Red,Color.Blue,Color.Green,Color.Purple,Color.Brown,Color.Gold};//用于给图层着色的颜色库

        /// <summary>
        /// Advanced by AddNewLayer after each palette color is used. SetColorIndex writes it
        /// directly, so a value of 7 or more switches later layers straight to random colors.
        /// </summary>
        private int m_nColorIndex = 0;//[0,6] 数值等于7以上时随机给层指定颜色

        /// <summary>
        /// Stays null until a layer is added or selected, so AddNewEntity(ref) must not be called
        /// before that.
        /// </summary>
        public LorderiaLayer m_CurrentLayer = null;
        public HmCadCore()
        {
            // Only the empty document is built here. Layers are added by _InitLayers or
            // AddNewLayer.
            m_doc = new HM_Document();
            m_doc.ClearDocument();

        }
       

        public void _InitLayers()
        {
            // Each AddNewLayer call makes its new layer current. With a fresh color index, the
            // three layers get Black, Red and Blue.
            for (int i = 0; i < 3; i++)
            {
                AddNewLayer();
            }
            // The literal 0 resolves to the int overload, so this selects the first layer by list
            // position, not by LayerID. This undoes the switch to the last added layer.
            SetCurrentLayer(0);
        }

        /// <summary>
        /// 新增Entity到当前层
        /// </summary>
        /// <param name="ety">被添加的Entity</param>
        /// <returns>成功与否</returns>
        public bool AddNewEntity(ref LorderiaShape ety)
        {
            // m_CurrentLayer and GetCurrentLayer() return the same field, so every value here
            // comes from one layer.
            ety.LayerName = m_CurrentLayer.LayerName;
            ety.LayerID = m_CurrentLayer.LayerID;
            ety.m_bPlotFinished = true;
            ety.ColorRGB = GetCurrentLayer().ColorRGB;

            ety.setParameters(GetCurrentLayer().MarkParameters);
            // Set after setParameters, so the flag ends up true whatever the copy step left in it.
            ety.MarkParameters.m_bUseParentSetting = true;//当层改变时，这个Entity默认使用层参数
          
            m_CurrentLayer.AddShapes(ety);
            // Returns true in every case. A missing current layer throws instead of returning
            // false.
            return true;
        }
        /// <summary>
        /// 新增Entity到指定层
        /// </summary>
        /// <param name="ety">添加的Entity</param>
        /// <returns>成功与否</returns>
        public bool AddNewEntity(ref LorderiaShape ety, uint uLayerID)
        {
            LorderiaLayer pLayer = null;
            // Linear search by LayerID. The first matching layer is used.
            foreach (LorderiaLayer layer in this.m_doc.GetObjectList(EN_ListType.LAYER))
            {
                if (layer.LayerID == uLayerID)
                {
                    pLayer = layer;
                    break;
                }
            }
            // With no layer of that ID, the shape is left unchanged and false is returned. The
            // current layer is never changed by this overload.
            if (pLayer == null)
            {
                return false;
            }
            ety.LayerName = pLayer.LayerName;
            ety.LayerID = pLayer.LayerID;
            ety.m_bPlotFinished = true;
            ety.ColorRGB = pLayer.ColorRGB;

            ety.setParameters(pLayer.MarkParameters);
            ety.MarkParameters.m_bUseParentSetting = true;//当层改变时，这个Entity默认使用层参数
            pLayer.AddShapes(ety);
            return true;
        }


        /// <summary>
        /// 增加新层
        /// </summary>
        public bool AddNewLayer()
        {
            LorderiaLayer newLayer = null;
            newLayer = (LorderiaLayer)m_doc.CreateEntity(EN_OtherObjectType.LAYER);//创建layer对象
            newLayer.LayerName = ZoomCtrlResource._40;//layer name的后缀


            bool bRet = false;
            // Example: with m_nColorIndex at 6, the layer gets Gold and the index becomes 7. Each
            // later layer takes the random branch.
            if (m_nColorIndex < 7)
            {
                newLayer.ColorRGB = m_ColorList[m_nColorIndex];
                m_nColorIndex++;
            }
            else
            {
                System.Random random=new Random();
                // Random.Next(255) returns 0 to 254, so each channel stays below 255.
                newLayer.ColorRGB = Color.FromArgb(random.Next(255), random.Next(255), random.Next(255));
            }

            newLayer.setParameters(mparameter);//设置默认层参数
            newLayer.MarkParameters.m_bUseParentSetting = true;
            // Only a layer that the document accepts becomes current and makes the method return
            // true.
            if (m_doc.AddToList(ref newLayer))
            {
                SetCurrentLayer(newLayer.LayerID);
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// 获取当前层
        /// </summary>
        public LorderiaLayer GetCurrentLayer()
        {
            return m_CurrentLayer;
        }
        public void SetCurrentLayer(int nIndex)
        {
            // nIndex is a position in the document's layer list, not a LayerID.
            m_CurrentLayer = m_doc.GetObjectList(EN_ListType.LAYER)[nIndex];
        }


        public void SetCurrentLayer(uint uLayerID)
        {
            //更新当前的层
            foreach (LorderiaLayer layer in this.m_doc.GetObjectList(EN_ListType.LAYER))
            {
                // The loop has no break. If several layers share the ID, the last one becomes
                // current. If none match, the current layer stays as it was.
                if (layer.LayerID == uLayerID)
                {
                    m_CurrentLayer = layer;
                }
            }
        }
        /// <summary>
        /// Replaces the contents of the caller's list with every shape in layer order, including
        /// shapes whose EnableMarking is false.
        /// </summary>
        public void GetAllEntities(ref List<LorderiaShape> lstEntity)
        {
            //清除数据
            lstEntity.Clear();
     
            //获取各个层上的entities
            IList<LorderiaLayer> lstLayer = m_doc.GetObjectList(EN_ListType.LAYER);
            foreach (LorderiaLayer layer in lstLayer)
            {
                IList<LorderiaShape> lstShape = layer.ShapeList;

                foreach (LorderiaShape shape in lstShape)
                {
                    lstEntity.Add(shape);
                }
                
            }
        }
        /// <summary>
        /// 切换所有Shape所用单位
        /// </summary>
        /// <param name="eNewUnit">新的单位</param>
        public void SwitchShapeUnit_All(RalriDor eNewUnit)
        {
            //获取各个层上的entities
            IList<LorderiaLayer> lstLayer = m_doc.GetObjectList(EN_ListType.LAYER);
            foreach (LorderiaLayer layer in lstLayer)
            {
                IList<LorderiaShape> lstShape = layer.ShapeList;

                foreach (LorderiaShape shape in lstShape)
                {
                    // Every shape on every layer is switched, whatever its marking or edit state.
                    shape.SwitchShapeUnit(eNewUnit);
                }
            }
        }
        /// <summary>
        /// 绘制所有图层上的描述对象
        /// </summary>
        public void DrawAll(Graphics g)
        {
            long timespan = System.DateTime.Now.Ticks;

            int count = 0;
            //获取各个层上的entities
            
            IList<LorderiaLayer> lstLayer = m_doc.GetObjectList(EN_ListType.LAYER);

            foreach (LorderiaLayer layer in lstLayer)
            {
                IList<LorderiaShape> lstShape = layer.ShapeList;

                foreach (LorderiaShape shape in lstShape)
                {
                    // Shapes with EnableMarking false are neither drawn nor counted. Later layers
                    // and later shapes paint over earlier ones.
                    if (shape.EnableMarking)
                    {
                        shape.Draw(g);

                        count++;
                    }
    
                }
            }

            // Example: 10,001 drawn shapes force a full garbage collection after the frame.
            // Exactly 10,000 do not.
            if (count>10000)
            {
                System.GC.Collect();
            }
        }
        /// <summary>
        /// 判断鼠标是否在所有可编辑的实体上
        /// </summary>
        /// <param name="ptVal">测试点</param>
        /// <returns>鼠标所在的对象，不在任何对象上时为null</returns>
        public LorderiaShape IsCursorOnEntity(PointVal_t ptVal)
        {
            IList<LorderiaLayer> lstLayer = m_doc.GetObjectList(EN_ListType.LAYER);
            // Walks layers and shapes backwards, the reverse of DrawAll's order, so the shape
            // painted on top is the one returned.
            for (int i = lstLayer.Count - 1; i >= 0; --i)
            {
                for (int j = lstLayer[i].ShapeList.Count - 1; j >= 0; --j)
                {
                    // Skipped for the same reason DrawAll leaves such shapes out: a hidden shape
                    // cannot be hit.
                    if (!lstLayer[i].ShapeList[j].EnableMarking)
                    {
                        continue;
                    }
                    if (lstLayer[i].ShapeList[j].IsCursorOnEntity(ptVal))
                    {
                        return lstLayer[i].ShapeList[j];
                    }

                }
            }
            return null;
        } 
        /// <summary>
        /// 清除所有图层上所有对象的节点编辑状态
        /// </summary>
        public void ClearControlPointEdit()
        {
            IList<LorderiaLayer> lstLayer = m_doc.GetObjectList(EN_ListType.LAYER);

            foreach (LorderiaLayer layer in lstLayer)
            {
                foreach (LorderiaShape entity in layer.ShapeList)
                {
                    // Called on every shape, including shapes that are not in node editing.
                    entity.ClearControlPointEdit();
                }

            }
        }
        /// <summary>
        /// 在所有图层的对象中添加一个图元顶点，进入顶点编辑状态。
        /// </summary>
        /// <param name="mousePos">添加图形顶点的位置</param>
        public void AddPointEdit(PointF mousePos)
        {
            IList<LorderiaLayer> lstLayer = m_doc.GetObjectList(EN_ListType.LAYER);

            foreach (LorderiaLayer layer in lstLayer)
            {
                foreach (LorderiaShape entity in layer.ShapeList)
                {
                    // Stops at the first shape that accepts the point, so one call adds at most
                    // one vertex.
                    if (entity.AddPointEdit(mousePos))
                    {
                            return;
                    }
                }
            }
        }
        /// <summary>
        /// 删除节点编辑状态中选中的节点
        /// </summary>
        public void DeleteControlPointEdit()
        {
            IList<LorderiaLayer> lstLayer = m_doc.GetObjectList(EN_ListType.LAYER);

            foreach (LorderiaLayer layer in lstLayer)
            {
                foreach (LorderiaShape entity in layer.ShapeList)
                {
                    // Each shape removes only its own selected nodes. Shapes with no selection are
                    // still called.
                    entity.DeleteControlPoints();
                }

            }
        }
        /// <summary>
        /// 在所有的顶点编辑中的对象上，选中矩形框内的顶点
        /// </summary>
        /// <param name="leftUp">矩形框左上角坐标</param>
        /// <param name="rightDown">矩形框右下角坐标</param>
        /// <returns>返回时是否选择了指定的顶点</returns>
        public bool SelectEditControlPoints(PointF leftUp, PointF rightDown)
        {
            bool bSelected = false;
            IList<LorderiaLayer> lstLayer = m_doc.GetObjectList(EN_ListType.LAYER);

            foreach (LorderiaLayer layer in lstLayer)
            {
                foreach (LorderiaShape shape in layer.ShapeList)
                {
                    // There is no early exit. Every shape gets the rectangle, so nodes can be
                    // selected on several shapes at once. The result is true if any shape selected
                    // one.
                    if( shape.AddSelectControlPoints(leftUp, rightDown))
                        bSelected = true;
                }
            }
            return bSelected;
        }
        /// <summary>
        /// 在所有的顶点编辑中的对象上，选择鼠标点如果距离线的距离小于一定值，则把该线段设为编辑对象
        /// </summary>
        public LorderiaLineNode SetEditControlLineNode(PointF mouseUp)
        {
            IList<LorderiaLayer> lstLayer = m_doc.GetObjectList(EN_ListType.LAYER);
            foreach (LorderiaLayer layer in lstLayer)
            {
                foreach (LorderiaShape shape in layer.ShapeList)
                {
                    LorderiaLineNode editLineNode = shape.SetEditControlPoints(mouseUp);
                    if (editLineNode != null)
                    {
                        // Clears the flag on all shapes before setting it on the hit shape, so
                        // only that shape shows its control points. Reversing these two steps
                        // would clear the flag just set.
                        SetDonotDrawControlPoint();
                        shape.m_bDrawControlPoint = true;

                        return editLineNode;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 在所有编辑中的对象上，把m_bDrawControlPoint属性设为false。
        /// </summary>
        public void SetDonotDrawControlPoint()
        {
            IList<LorderiaLayer> lstLayer = m_doc.GetObjectList(EN_ListType.LAYER);


            foreach (LorderiaLayer layer in lstLayer)
            {
                foreach (LorderiaShape shape in layer.ShapeList)
                {
                    shape.m_bDrawControlPoint = false;
                }
            }
        }
        /// <summary>
        /// 节点编辑中判断鼠标是否在某一节点上，如果是返回真
        /// </summary>
        /// <returns>bool</returns>
        public bool MouseOnControlPoint(PointF mouseDownPos)
        {
            IList<LorderiaLayer> lstLayer = m_doc.GetObjectList(EN_ListType.LAYER);

            foreach (LorderiaLayer layer in lstLayer)
            {
                foreach (LorderiaShape shape in layer.ShapeList)
                {
                    // Walks forward, the reverse of IsCursorOnEntity's order, and returns on the
                    // first shape that reports a node under the point.
                    if (shape.MouseOnControlPoint(mouseDownPos))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 节点编辑中判断鼠标是否在某一线段上，如果是返回该线段，否则返回null
        /// </summary>
        /// <returns>线段</returns>
        public LorderiaLineNode MouseOnControlLine(PointF mouseDownPos)
        {
            IList<LorderiaLayer> lstLayer = m_doc.GetObjectList(EN_ListType.LAYER);
            foreach (LorderiaLayer layer in lstLayer)
            {
                foreach (LorderiaShape shape in layer.ShapeList)
                {
                    // Unlike SetEditControlLineNode, this only reports the line and leaves every
                    // shape's m_bDrawControlPoint as it was.
                    LorderiaLineNode editLineNode = shape.MouseOnControlLine(mouseDownPos);
                    if (editLineNode != null)
                    {
                        return editLineNode;
                    }
                }

            }
            return null;
        }

        public void PointEditStepMove(double fStepX, double fStepY)
        {
            IList<LorderiaLayer> lstLayer = m_doc.GetObjectList(EN_ListType.LAYER);

            foreach (LorderiaLayer layer in lstLayer)
            {
                foreach (LorderiaShape shape in layer.ShapeList)
                {
                    // Runs the full start, pan and end cycle on every shape for one fixed step.
                    // The double offsets are narrowed to float.
                    shape.PointEditStart();
                    shape.PointEditPan((float)fStepX, (float)fStepY);
                    shape.PointEditEnd();
                }
            }
        }
        //参见EtlShape中相应的函数
        public void PointEditStart()
        {
            // Start of the three-step move used by PointEditPan and PointEditEnd: call this once,
            // then any number of pans, then PointEditEnd.
            IList<LorderiaLayer> lstLayer = m_doc.GetObjectList(EN_ListType.LAYER);

            foreach (LorderiaLayer layer in lstLayer)
            {
                foreach (LorderiaShape entity in layer.ShapeList)
                {
                    entity.PointEditStart();
                }
            }
        }

        public void PointEditPan(float fDeltaX, float fDeltaY)
        {
            IList<LorderiaLayer> lstLayer = m_doc.GetObjectList(EN_ListType.LAYER);

            foreach (LorderiaLayer layer in lstLayer)
            {
                foreach (LorderiaShape entity in layer.ShapeList)
                {
                    // Forwarded unchanged to every shape. Each shape decides whether it has nodes
                    // to move.
                    entity.PointEditPan(fDeltaX, fDeltaY);
                }
            }
        }
        public void PointEditEnd()
        {
            IList<LorderiaLayer> lstLayer = m_doc.GetObjectList(EN_ListType.LAYER);

            foreach (LorderiaLayer layer in lstLayer)
            {
                foreach (LorderiaShape entity in layer.ShapeList)
                {
                    entity.PointEditEnd();
                }
            }
        }
        public void PointEditClosed()
        {
            IList<LorderiaLayer> lstLayer = m_doc.GetObjectList(EN_ListType.LAYER);

            foreach (LorderiaLayer layer in lstLayer)
            {
                foreach (LorderiaShape entity in layer.ShapeList)
                {
                    // Broadcast to every shape. The same goes for PointEditConnectTwoNodes and
                    // PointEditSplit below.
                    entity.EditPointsClose();
                }

            }
        }

        public void PointEditConnectTwoNodes()
        {
            IList<LorderiaLayer> lstLayer = m_doc.GetObjectList(EN_ListType.LAYER);

            foreach (LorderiaLayer layer in lstLayer)
            {
                foreach (LorderiaShape entity in layer.ShapeList)
                {
                    entity.EditConnectTwoPoint();
                }

            }
        }
        public void PointEditSplit()
        {
            IList<LorderiaLayer> lstLayer = m_doc.GetObjectList(EN_ListType.LAYER);

            foreach (LorderiaLayer layer in lstLayer)
            {
                foreach (LorderiaShape entity in layer.ShapeList)
                {
                    entity.EditPointsSplit();
                }

            }
        }
        public void SetFirstPoint()
        {
            IList<LorderiaLayer> lstLayer = m_doc.GetObjectList(EN_ListType.LAYER);

            foreach (LorderiaLayer layer in lstLayer)
            {
                foreach (LorderiaShape entity in layer.ShapeList)
                {
                     // Stops at the first shape that reports it set a first point, so at most one
                     // shape is changed.
                     if(entity.EditSetFirstPoint())
                         return;
                }

            }
        }
        /// <summary>
        /// 从打开曲线图形中挑选选中的图形，将第1个图形与第2个图形连接,修改第1个图形的编辑线段,并返回第2个图形.
        /// 原来的顺序是：先绘制第1个图形，再绘制第2个图形。
        /// </summary>
        /// <returns>被连接的第2个图形，未连接时为null。</returns>
        public LorderiaShape ConnectPolylines()
        {
            //获取各个层上的entities
            List<LorderiaShape> lstEntity = new List<LorderiaShape>();
            // Kept at the same positions as lstEntity. Entry k is the selected point type of shape
            // k.
            List<int> lstEditPointType = new List<int>();


            IList<LorderiaLayer> lstLayer = m_doc.GetObjectList(EN_ListType.LAYER);

            foreach (LorderiaLayer layer in lstLayer)
            {
                foreach (LorderiaShape shape in layer.ShapeList)
                {
                    int nCPType = shape.GetEditPointsType();//获取选中点类型
                    // Only shapes that report a positive type take part. The pair order follows
                    // layer order, then shape order.
                    if (nCPType > 0)
                    {
                        lstEntity.Add(shape);
                        lstEditPointType.Add(nCPType);
                    }
                }
            }

            //顶点只能是一个开始,一个结束 ,没有分割点
            if (lstEntity.Count == 2)
            {
                //绘制图形的连接顺序问题
                List<LorderiaPoint> vs0 = lstEntity[0].GetVertices();
                List<LorderiaPoint> vs1 = lstEntity[1].GetVertices();
                // Example with shape 0 = [A0,A1,A2] and shape 1 = [B0,B1]. Type 1 on shape 0
                // prepends. Type 1 on both gives [B1,B0,A0,A1,A2], so B0 meets A0. Any other type
                // on shape 1 gives [B0,B1,A0,A1,A2].
                if (lstEditPointType[0] == 1)//如果选中第一个图形的开始顶点
                {
                    if (lstEditPointType[1] == 1) //连接后是否是直接的连接顺序问题
                    {
                        vs1.Reverse();
                    }
                    //vs[i]不能与vs1[i]引用同一对象，必须new一个出来
                    List<LorderiaPoint> tempVs = new List<LorderiaPoint>();
                    foreach (LorderiaPoint vs in vs1)
                    {
                        LorderiaPoint temp = vs;
                        // New point objects, so shape 0 never holds the same point instances as
                        // shape 1.
                        tempVs.Add(new LorderiaPoint(temp.X, temp.Y));
                    }


                    vs0.InsertRange(0, tempVs);//将图形2插在图形1的前面
                }
                else
                {
                    // Shape 0's point type is not 1 here, so shape 1 is appended. Type 2 on shape
                    // 1 gives [A0,A1,A2,B1,B0], so B1 meets A2. Any other type gives
                    // [A0,A1,A2,B0,B1].
                    if (lstEditPointType[1] == 2) //连接后是否是直接的连接顺序问题
                    {
                        vs1.Reverse();
                    }
                    //vs[i]不能与vs1[i]引用同一对象，必须new一个出来
                    List<LorderiaPoint> tempVs = new List<LorderiaPoint>();
                    foreach (LorderiaPoint vs in vs1)
                    {
                        LorderiaPoint temp = vs;
                        tempVs.Add(new LorderiaPoint(temp.X, temp.Y));
                    }
                    vs0.AddRange(tempVs );//将图形2接在图形1的后面
                }

                // Only shape 0 gets new vertices. Shape 1 is returned and left in its layer for
                // the caller to remove.
                lstEntity[0].SetVertices(vs0);
                return lstEntity[1];
            }
           
            
        
            // Reached when zero, one or more than two shapes have selected points. Nothing is
            // changed in that case.
            return null;
        } 



/// <summary>
///  序列化
/// </summary>
        private HmCadCore(SerializationInfo info, StreamingContext context)
        {
            // The key strings must match those written in GetObjectData, including the
            // "Currect_Layer" spelling.
            this.m_doc = (HM_Document)info.GetValue("Document", typeof(HM_Document));
            // Only these two fields are restored. Field initializers still run, so mparameter is a
            // new default and m_nColorIndex restarts at 0.
            this.m_CurrentLayer = (LorderiaLayer)info.GetValue("Currect_Layer", typeof(LorderiaLayer));
        }
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {

            // An exception while adding values is shown in a message box and not rethrown, so the
            // caller's serialization carries on.
            try
            {
                //序列化document
                info.AddValue("Document", this.m_doc);
                //序列化当前层
                info.AddValue("Currect_Layer", this.m_CurrentLayer);
            }
            catch (System.Exception exc)
            {

                MessageBox.Show(exc.ToString());
            }
        }


        public void SetColorIndex(int nIndex)
        {
            // Assigned as given. Values of 7 or more make AddNewLayer pick random colors.
            m_nColorIndex = nIndex;
        }

        /// <summary>
        /// 获取图层
        /// </summary>
        public List<LorderiaLayer> Get_Layers()
        {
            // Passed straight to the document, unlike the other methods, which read
            // GetObjectList(EN_ListType.LAYER).
            return m_doc.Get_Layers();
        }
    }
}
