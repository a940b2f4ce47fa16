using System;
using System.Collections.Generic;

using Ixtador.Framework.UndoRedo;
using Ixtador.Framework.Algorithms;

namespace Ixtador.Framework.UndoRedo
{
    /// <summary> A token for holding series of commands.</summary>
    [Serializable]
    public sealed class ActionToken
    {
        private int componentId;
        /// <summary>Collection of commands</summary>
        private PagedGrowOnlyCollection<ICommand> commandList;
        /// <summary>Name of action, such as Draw Line.</summary>
        private string actionName;
        /// <summary> Creates instance.</summary>
        /// <param name="id">ID of Component that have registered ActionUndoRedoDetector.</param>
        /// <param name="actionName">Name of action</param>
        internal ActionToken(int id, string actionName)
        {
            // The id lets handlers match this token to the component whose detector issued it.
            this.componentId = id;
            this.commandList = new PagedGrowOnlyCollection<ICommand>();
            this.actionName = actionName;
        }
        #region Property
        /// <summary> Gets or sets the action name.</summary>
        public string ActionName
        {
            get
            {
                return this.actionName;
            }
            set
            {
                this.actionName = value;
            }
        }
        /// <summary> Returns ID of component associated to this token.</summary>
        public int ComponentId
        {
            get
            {
                return this.componentId;
            }
        }
        #endregion
        #region Method
        /// <summary> Adds new command to end of command list.</summary>
        public void AddCommand(ICommand command)
        {
            commandList.Add(command);
        }

        /// <summary> Adds new commands to end of command list.</summary>
        public void AddCommand(IEnumerable<ICommand> commands)
        {
            foreach (ICommand com in commands)
            {
                commandList.Add(com);
            }
        }

        /// <summary> Take out collection of ICommands.</summary>
        internal IEnumerable<ICommand> TakeOutCommands()
        {
            // Returns the live collection, not a copy, so commands added later show up to the
            // caller.
            return this.commandList;
        }

        /// <summary>Undo actions</summary>
        /// <param name="undoRedoInfoProvider">Source of objects related to undo/redo.</param>
        public void Undo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            // Commands are undone last to first, so each undo sees the state its own command left
            // behind.
            for (int i = commandList.Count - 1; i >= 0; --i)
            {
                ICommand command = commandList[i];
                command.Undo(undoRedoInfoProvider);
            }
        }

        /// <summary>Redo actions</summary>
        /// <param name="undoRedoInfoProvider">Source of objects related to undo/redo.</param>
        public void Redo(IUndoRedoInfoProvider undoRedoInfoProvider)
        {
            // Redo replays in the original order, mirroring Undo.
            for (int i = 0; i < this.commandList.Count; ++i)
            {
                ICommand command = commandList[i];
                command.Redo(undoRedoInfoProvider);
            }
        }

        /// <summary>Returns name of action.</summary>
        public override string ToString()
        {
            return this.ActionName;
        }

        /// <summary> Gets whether the ActionToken has command list or not.</summary>
        public bool IsEmpty()
        {
            return this.commandList.Count == 0;
        }
        #endregion
    }

}
