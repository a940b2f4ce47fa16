/*
 * Indexes shape associations by dependent shape. Each dependent shape has a row of handlers, and
 * each handler links it to one associated shape. Register adds a row or extends one. GetHandlers
 * looks up a row by dependent, and GetHandlersForAssociatedShape scans every row. The two
 * Unregister methods remove matching handlers, drop rows left empty and return one deletion
 * command per handler removed. Serialize writes each row under its dependent's id, and Deserialize
 * rebuilds handlers by type through the factory and registers them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Lorderia.Framework.UndoRedo;
using Lorderia.Framework.Util;
using Lorderia.Framework.Factory;

namespace Lorderia.Framework.Shapes.Associations
{
    [Serializable]
    public sealed class Mediator
    {
        /// <summary>
        /// keys and table are parallel lists: keys[i] is the dependent shape for the handler row
        /// table[i], so every insert or removal must touch both at the same index.
        /// </summary>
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
            // Scans every row because rows are keyed by dependent and not by associated shape; the
            // result is a new list.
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
                // Returns the stored row itself, not a copy, so changes made by the caller change
                // the table.
                return table[index];
            }

            return new List<IShapeAssociationHandler>();
        }

        public void Register(LorderiaShape dependentShape, IShapeAssociationHandler handler)
        {
            // A dependent shape gets one row; later handlers for it are added to that row. A
            // handler is not checked for duplicates.
            int index = keys.IndexOf(dependentShape);

            if (index >= 0)
            {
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

        /// <summary>
        /// Removes every handler whose associated shape matches, in any row. Example: rows
        /// A:[h1,h2] and B:[h3], where h1 and h3 match, leave only A:[h2], and the method returns
        /// two commands.
        /// </summary>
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
                        ICommand command = new ShapeAssociationDeletionCmd(undoRedoDocumentTargetId, handler);
                        commands.Add(command);

                        list.RemoveAt(j);
                        j--; //리스트를 하나 줄였으니 roll back시킨다.
                    }
                }

                // An empty row is removed together with its key so the two lists stay aligned; i--
                // keeps the next row from being skipped.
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

                    // Both shapes must match, so other associations on either shape stay in place.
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
        /// Walks handlers from one shape through their associated shapes recursively and collects
        /// each handler once into traceList. A handler is skipped when its associated shape is
        /// already the dependent of a collected handler, which ends cycles.
        /// </summary>
        private void trace(LorderiaShape associatedShape, List<IShapeAssociationHandler> traceList)
        {
            IEnumerable<IShapeAssociationHandler> handlers = this.GetHandlers(associatedShape);
            bool isAlreadyUpdated = false;

            foreach (IShapeAssociationHandler handler in handlers)
            {
                isAlreadyUpdated = false;

                for (int i = 0; i < traceList.Count; i++)
                {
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
        /// ShapeAssociationMap에 등록된 모든 Association을 삭제한다
        /// </summary>
        public void ClearAssociations()
        {
            // Clears both lists together, so they stay the same length.
            this.table.Clear();
            this.keys.Clear();
        }

        #region Serialization, Deserialization
        public void Serialize(ShapeDocument shapeDocument, BinaryWriter writer, float serializeVersion)
        {
            // Format: key count, then for each key its id, its handler count, and for each handler
            // its type number followed by that handler's own data.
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
                // The key is found by id, so every shape must already be loaded into the document
                // before this runs.
                LorderiaShape shape = shapeDocument.FindShape(shapeId);

                int associationHandlerCount = reader.ReadInt32();

                for (int j = 0; j < associationHandlerCount; j++)
                {
                    LorderiaAssociationHandlerType handlerType = (LorderiaAssociationHandlerType)reader.ReadInt32();
                    // The type number written by Serialize selects which handler class reads the
                    // following bytes.
                    IShapeAssociationHandler handler = ShapeFactory.GetAssociationHandler(handlerType, shapeDocument);
                    handler.Deserialize(shapeDocument, reader, deserializeVersion);

                    // Register rebuilds the row in stored order.
                    Register(shape, handler);
                }
            }
        }
        #endregion
    }
}
