using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Lorderia.Framework.UndoRedo;
using Lorderia.Framework.Util;
using Lorderia.Framework.Factory;

namespace Lorderia.Framework.Shapes.Associations
{
    /// <summary>
    /// Maps each dependent shape to the handlers that keep other shapes linked to it; keys and
    /// table are parallel lists and must stay the same length with matching indices.
    /// </summary>
    [Serializable]
    public sealed class Mediator
    {
        private List<LorderiaShape> keys;
        private List<List<IShapeAssociationHandler>> table;

        //Constructors
        /// <summary>
        /// Mediator Constructor
        /// </summary>
        internal Mediator()
        {
            this.table = new List<List<IShapeAssociationHandler>>();
            this.keys = new List<LorderiaShape>();
        }

        /// <summary>
        /// 주어진 Shape을 Associated Shape으로 가지고 있는 IShapeAssociationHandler List를 리턴한다.
        /// </summary>
        /// <param name="associatedShape"></param>
        /// <returns></returns>
        public IEnumerable<IShapeAssociationHandler> GetHandlersForAssociatedShape(LorderiaShape associatedShape)
        {
            // Scans every handler list, so the cost grows with the total number of associations.
            List<IShapeAssociationHandler> associationHandlers = new List<IShapeAssociationHandler>();

            for (int i = 0; i < this.table.Count; i++)
            {
                List<IShapeAssociationHandler> list = this.table[i];

                for (int j = 0; j < list.Count; j++)
                {
                    IShapeAssociationHandler handler = list[j];

                    if (handler.AssociatedShape == associatedShape)
                    {
                        associationHandlers.Add(handler);
                    }
                }
            }

            return associationHandlers;
        }

        public IEnumerable<IShapeAssociationHandler> GetHandlers(LorderiaShape dependentShape)
        {
            int index = keys.IndexOf(dependentShape);

            if (index >= 0)
            {
                return table[index];
            }

            // An unregistered shape yields an empty list, never null.
            return new List<IShapeAssociationHandler>();
        }

        public void Register(LorderiaShape dependentShape, IShapeAssociationHandler handler)
        {
            int index = keys.IndexOf(dependentShape);

            if (index >= 0)
            {
                // No duplicate check; registering the same handler twice makes it run twice.
                table[index].Add(handler);
            }
            else
            {
                keys.Add(dependentShape);
                List<IShapeAssociationHandler> newList = new List<IShapeAssociationHandler>();
                newList.Add(handler);
                table.Add(newList);
            }
        }

        public IList<ICommand> UnregisterAssociatedShape(LorderiaShape associatedShape, int undoRedoDocumentTargetId)
        {
            List<ICommand> commands = new List<ICommand>();

            for (int i = 0; i < table.Count; i ++)
            {
                List<IShapeAssociationHandler> list = table[i];

                for (int j = 0; j < list.Count; j++)
                {
                    IShapeAssociationHandler handler = list[j];

                    if (handler.AssociatedShape == associatedShape)
                    {
                        // A deletion command is recorded for each removed handler so undo can
                        // restore the association.
                        ICommand command = new ShapeAssociationDeletionCmd(undoRedoDocumentTargetId, handler);
                        commands.Add(command);

                        list.RemoveAt(j);
                        // Stepping j back keeps the element shifted into slot j from being
                        // skipped.
                        j--; //리스트를 하나 줄였으니 roll back시킨다.
                    }
                }

                // A dependent with no handlers left is dropped from both keys and table together
                // to keep their indices aligned; i steps back for the same reason as j.
                if (list.Count == 0)
                {
                    table.RemoveAt(i);
                    keys.RemoveAt(i);
                    i--;
                }
            }

            return commands;
        }

        /// <summary>
        /// Dependent 형상과 Associated 형상 사이의 Association을 해제한다.
        /// </summary>
        /// <param name="associatedShape"></param>
        /// <param name="dependentShape"></param>
        /// <param name="undoRedoDocumentTargetId"></param>
        /// <returns></returns>
        public IList<ICommand> UnregisterAssociation(LorderiaShape associatedShape, LorderiaShape dependentShape, int undoRedoDocumentTargetId)
        {
            List<ICommand> commands = new List<ICommand>();

            for (int i = 0; i < table.Count; i++)
            {
                List<IShapeAssociationHandler> associationHandlers = table[i];

                for (int j = 0; j < associationHandlers.Count; j++)
                {
                    IShapeAssociationHandler handler = associationHandlers[j];

                    if (handler.DependentShape == dependentShape && handler.AssociatedShape == associatedShape)
                    {
                        ICommand command = new ShapeAssociationDeletionCmd(undoRedoDocumentTargetId, handler);
                        commands.Add(command);

                        associationHandlers.RemoveAt(j);
                        j--; //리스트를 하나 줄였으니 roll back시킨다.
                    }
                }

                if (associationHandlers.Count == 0)
                {
                    table.RemoveAt(i);
                    keys.RemoveAt(i);
                    i--;
                }
            }

            return commands;
        }

        /// <summary>
        /// 주어진 Shape으로부터 Associated 또는 Dependent Association된 Shape List를 검색한다.
        /// </summary>
        /// <param name="shape"></param>
        public IList<ICommand> ShapePropertyChanged(LorderiaShape shape, int undoRedoDocumentTargetId)
        {
            List<ICommand> commands = new List<ICommand>();
            List<IShapeAssociationHandler> traceList = new List<IShapeAssociationHandler>();
            // Collects handlers transitively: shapes linked to the changed shape are followed in
            // turn, so chains of associations are all updated in one call.
            trace(shape, traceList);

            foreach (IShapeAssociationHandler handler in traceList)
            {
                commands.AddRange(handler.ShapePropertyChanged(undoRedoDocumentTargetId));
            }

            return commands;
        }

        private void trace(LorderiaShape associatedShape, List<IShapeAssociationHandler> traceList)
        {
            IEnumerable<IShapeAssociationHandler> handlers = this.GetHandlers(associatedShape);
            bool isAlreadyUpdated = false;

            foreach (IShapeAssociationHandler handler in handlers)
            {
                isAlreadyUpdated = false;

                for (int i = 0; i < traceList.Count; i++)
                {
                    // A handler is skipped when its associated shape was already reached as a
                    // dependent in this trace, which stops cycles from recursing forever.
                    if (handler.AssociatedShape == traceList[i].DependentShape)
                    {
                        isAlreadyUpdated = true;
                        break;
                    }
                }

                if (!isAlreadyUpdated)
                {
                    traceList.Add(handler);
                    trace(handler.AssociatedShape, traceList);
                }
            }
        }

        /// <summary>
        /// 형상 리스트의 일부 형상들 중에서  Associated 또는 Dependent Association된 Shape 리스트를 검색한다.
        /// </summary>
        /// <param name="shapeList"></param>
        /// <returns></returns>
        public IList<ICommand> ShapePropertyChanged(IEnumerable<LorderiaShape> shapeList, int undoRedoDocumentTargetId)
        {
            List<ICommand> commands = new List<ICommand>();
            foreach (LorderiaShape shape in shapeList)
            {
                // Each shape gets its own trace list, so a handler reachable from two changed
                // shapes runs once per shape.
                List<IShapeAssociationHandler> traceList = new List<IShapeAssociationHandler>();
                trace(shape, traceList);

                foreach (IShapeAssociationHandler handler in traceList)
                {
                    commands.AddRange(handler.ShapePropertyChanged(undoRedoDocumentTargetId));
                }
            }

            return commands;
        }

        /// <summary>
        /// 인수로 받은 Shape에 대한 Association을 제거한다.
        /// </summary>
        /// <param name="shape"></param>
        public IList<ICommand> ShapeDeleted(LorderiaShape shape, int undoRedoDocumentTargetId)
        {
            List<ICommand> commands = new List<ICommand>();

            int index = keys.IndexOf(shape);
            List<IShapeAssociationHandler> handarList;

            if (index >= 0)
            {
                handarList = table[index];
            }
            else
            {
                handarList = new List<IShapeAssociationHandler>();
            }

            for (int i = 0; i < handarList.Count; i++)
            {
                IShapeAssociationHandler handler = handarList[i];
                // The handler may unregister itself from this list while running, so the index is
                // looked up again afterwards rather than trusting i.
                commands.AddRange(handler.ShapeDeleted(undoRedoDocumentTargetId));

                int index2 = handarList.IndexOf(handler);

                if (index2 >= 0)
                {
                    ICommand deleteCommand = new ShapeAssociationDeletionCmd(undoRedoDocumentTargetId, handler);
                    commands.Add(deleteCommand);
                    handarList.RemoveAt(index2);
                }

                // i steps back every pass on the assumption the list shrank by one; if a handler
                // stays in the list, the loop repeats it.
                i--; //리스트가 하나 줄었으니 roll back시킨다.
            }

            // The index is read again because handler callbacks may have changed keys and table
            // during the loop.
            index = keys.IndexOf(shape);

            if (index >= 0)
            {
                table.RemoveAt(index);
                keys.RemoveAt(index);
            }

            return commands;
        }

        /// <summary>
        /// 인수로 받은 Shape 리스트들에 대한 association을 제거한다
        /// </summary>
        /// <param name="shapeList"></param>
        public IList<ICommand> ShapeDeleted(IEnumerable<LorderiaShape> shapeList, int undoRedoDocumentTargetId)
        {
            List<ICommand> commands = new List<ICommand>();

            foreach (LorderiaShape shape in shapeList)
            {
                // Unlike the single-shape overload, this only notifies handlers; associations stay
                // registered and no deletion commands are added.
                IEnumerable<IShapeAssociationHandler> associationHandlers = this.GetHandlers(shape);

                foreach (IShapeAssociationHandler handler in associationHandlers)
                {
                    commands.AddRange(handler.ShapeDeleted(undoRedoDocumentTargetId));
                }
            }

            return commands;
        }

        /// <summary>
        /// ShapeAssociationMap에 등록된 모든 Association을 삭제한다
        /// </summary>
        public void ClearAssociations()
        {
            this.table.Clear();
            this.keys.Clear();
        }

        #region Serialization, Deserialization
        public void Serialize(ShapeDocument shapeDocument, BinaryWriter writer, float serializeVersion)
        {
            // Layout: key count, then per key its shape id, handler count, and for each handler
            // its type as an int followed by the handler's own data.
            writer.Write(this.keys.Count);

            for (int i = 0; i < keys.Count; i++)
            {
                writer.Write(keys[i].Id);

                List<IShapeAssociationHandler> associationHandlerList = table[i];
                writer.Write(associationHandlerList.Count);

                foreach (IShapeAssociationHandler handler in associationHandlerList)
                {
                    writer.Write((int)handler.HandlerType);
                    handler.Serialize(shapeDocument, writer, serializeVersion);
                }
            }
        }

        public void Deserialize(ShapeDocument shapeDocument, BinaryReader reader, float deserializeVersion)
        {
            int keyCount = reader.ReadInt32();

            for (int i = 0; i < keyCount; i++)
            {
                int shapeId = reader.ReadInt32();
                LorderiaShape shape = shapeDocument.FindShape(shapeId);

                int associationHandlerCount = reader.ReadInt32();

                for (int j = 0; j < associationHandlerCount; j++)
                {
                    LorderiaAssociationHandlerType handlerType = (LorderiaAssociationHandlerType)reader.ReadInt32();
                    // The type tag written first decides which handler class reads the rest, so
                    // both sides must keep the same order.
                    IShapeAssociationHandler handler = ShapeFactory.GetAssociationHandler(handlerType, shapeDocument);
                    handler.Deserialize(shapeDocument, reader, deserializeVersion);

                    Register(shape, handler);
                }
            }
        }
        #endregion
    }
}
