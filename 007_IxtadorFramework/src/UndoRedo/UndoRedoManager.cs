/*
 * Keeps several UndoRedoStack instances under integer ids and keeps UI elements in step with the
 * stack chosen as current. Callers register a stack to get its id, attach undo and redo button
 * wrappers and history viewers to that id, then select one id as current. Undo, Redo and their
 * multi-level forms act only on the current stack, then push its CanUndo and CanRedo state to
 * buttons and its history arrays to viewers. When a stack raises ActionTokenReturned, the same
 * refresh runs for that stack's own id, whether or not it is current.
 */
namespace Ixtador.Framework.UndoRedo
{
    using Ixtador.Framework.Factory;
    using System;
    using System.Collections;
    using System.Collections.Generic;

    public class UndoRedoManager
    {
        /// <summary>
        /// Maps each registered id to its UndoRedoStack. Its keys decide which ids Undo, Redo and
        /// RefreshViews act on.
        /// </summary>
        private Hashtable stacks;
        /// <summary>
        /// Stays -1 until SetCurrentUndoRedoStack is called. While it names no key in stacks, the
        /// undo and redo calls and RefreshViews do nothing.
        /// </summary>
        private int currentStackId;
        /// <summary>
        /// Each of these four maps goes from a stack id to a List of listeners. A list is created
        /// on first registration for its id and is never removed, even when the stack is
        /// unregistered.
        /// </summary>
        private Hashtable undoButtons;
        private Hashtable redoButtons;
        private Hashtable undoHistoryViewers;
        private Hashtable redoHistoryViewers;

        public UndoRedoManager()
        {
            stacks = new Hashtable();
            currentStackId = -1;
            undoButtons = new Hashtable();
            redoButtons = new Hashtable();
            undoHistoryViewers = new Hashtable();
            redoHistoryViewers = new Hashtable();
        }

        /// <summary>
        /// Sets every registered undo button for the id from the stack's CanUndo and every redo
        /// button from CanRedo, so each call rewrites all button states. Ids with no button list
        /// are skipped, and the stack is read only when a list exists.
        /// </summary>
        private void UpdateButtons(int stackId)
        {
            if (undoButtons.Contains(stackId))
            {
                bool canUndo = ((UndoRedoStack)stacks[stackId]).CanUndo;
                List<IUndoRedoButtonWrapper> buttons = (List<IUndoRedoButtonWrapper>)undoButtons[stackId];
                foreach (IUndoRedoButtonWrapper button in buttons)
                {
                    if (canUndo)
                    {
                        button.EnableButton();
                    }
                    else
                    {
                        button.DisableButton();
                    }
                }
            }
            if (redoButtons.Contains(stackId))
            {
                bool canRedo = ((UndoRedoStack)stacks[stackId]).CanRedo;
                List<IUndoRedoButtonWrapper> buttons = (List<IUndoRedoButtonWrapper>)redoButtons[stackId];
                foreach (IUndoRedoButtonWrapper button in buttons)
                {
                    if (canRedo)
                    {
                        button.EnableButton();
                    }
                    else
                    {
                        button.DisableButton();
                    }
                }
            }
        }

        /// <summary>
        /// Reads UndoHistory and RedoHistory once per call and hands that same array to every
        /// viewer in the matching list.
        /// </summary>
        private void UpdateHistoryViewers(int stackId)
        {
            if (undoHistoryViewers.Contains(stackId))
            {
                string[] history = ((UndoRedoStack)stacks[stackId]).UndoHistory;
                List<IUndoRedoHistoryViewer> viewers = (List<IUndoRedoHistoryViewer>)undoHistoryViewers[stackId];
                foreach (IUndoRedoHistoryViewer viewer in viewers)
                {
                    viewer.UpdatedUndoHistory(history);
                }
            }
            if (redoHistoryViewers.Contains(stackId))
            {
                string[] history = ((UndoRedoStack)stacks[stackId]).RedoHistory;
                List<IUndoRedoHistoryViewer> viewers = (List<IUndoRedoHistoryViewer>)redoHistoryViewers[stackId];
                foreach (IUndoRedoHistoryViewer viewer in viewers)
                {
                    viewer.UpdatedRedoHistory(history);
                }
            }
        }

        /// <summary>
        /// The stack changes first and the views refresh afterwards, so buttons and viewers show
        /// the state after the redo.
        /// </summary>
        public void Redo()
        {
            if (stacks.Contains(currentStackId))
            {
                UndoRedoStack stack = (UndoRedoStack)stacks[currentStackId];
                stack.Redo();
                UpdateButtons(currentStackId);
                UpdateHistoryViewers(currentStackId);
            }
        }

        public void Undo()
        {
            if (stacks.Contains(currentStackId))
            {
                UndoRedoStack stack = (UndoRedoStack)stacks[currentStackId];
                stack.Undo();
                UpdateButtons(currentStackId);
                UpdateHistoryViewers(currentStackId);
            }
        }

        /// <summary>
        /// The level count is passed to the stack unchecked, and the views are refreshed once
        /// afterwards rather than once per level.
        /// </summary>
        public void UndoMultiple(int numberOfLevels)
        {
            if (stacks.Contains(currentStackId))
            {
                UndoRedoStack stack = (UndoRedoStack)stacks[currentStackId];
                stack.UndoMultiple(numberOfLevels);
                UpdateButtons(currentStackId);
                UpdateHistoryViewers(currentStackId);
            }
        }

        public void RedoMultiple(int numberOfLevels)
        {
            if (stacks.Contains(currentStackId))
            {
                UndoRedoStack stack = (UndoRedoStack)stacks[currentStackId];
                stack.RedoMultiple(numberOfLevels);
                UpdateButtons(currentStackId);
                UpdateHistoryViewers(currentStackId);
            }
        }

        public int RegisterUndoRedoStack(UndoRedoStack undoRedoStack)
        {
            // Hashtable.Add throws ArgumentException if the returned id is already a key, so
            // registration relies on the factory not repeating an id.
            int id = IdFactory.GetUniqueId();
            stacks.Add(id, undoRedoStack);
            // The handler finds the sender's id by scanning stacks for a reference-equal value and
            // refreshes views for the first match. If the stack has been unregistered, nothing
            // matches and the event refreshes nothing.
            undoRedoStack.ActionTokenReturned += (sender, e) =>
            {
                IDictionaryEnumerator enumerator = stacks.GetEnumerator();
                while (enumerator.MoveNext())
                    if (enumerator.Value == sender)
                    {
                        UpdateButtons((int)enumerator.Key);
                        UpdateHistoryViewers((int)enumerator.Key);
                        break;
                    }
            };
            // These calls run only after the stack is stored and its handler is attached, so an
            // ActionTokenReturned raised during them would already resolve to this id.
            undoRedoStack.cor(id);
            undoRedoStack.cos(this);
            return id;
        }

        /// <summary>
        /// Removes only the stack entry, and its button and viewer lists stay. If this id was
        /// current, the undo and redo calls become no-ops until another registered stack is
        /// selected.
        /// </summary>
        public void UnregisterUndoRedoStack(int undoRedoStackId)
        {
            stacks.Remove(undoRedoStackId);
        }

        /// <summary>
        /// Refreshes the selected id's views right away so its buttons and viewers show that
        /// stack's state. Views of the previously current stack keep whatever state they last
        /// received.
        /// </summary>
        public void SetCurrentUndoRedoStack(int currentUndoRedoStackId)
        {
            currentStackId = currentUndoRedoStackId;
            UpdateButtons(currentUndoRedoStackId);
            UpdateHistoryViewers(currentUndoRedoStackId);
        }

        /// <summary>
        /// Registering the same wrapper twice adds it twice, and it is then enabled or disabled
        /// twice per refresh. Registering does not refresh the button, so its state is first set at
        /// the next refresh for this id.
        /// </summary>
        public void RegisterUndoButtons(int undoRedoStackId, IUndoRedoButtonWrapper buttonWrapper)
        {
            if (!undoButtons.ContainsKey(undoRedoStackId))
                undoButtons.Add(undoRedoStackId, new List<IUndoRedoButtonWrapper>());
            List<IUndoRedoButtonWrapper> buttons = (List<IUndoRedoButtonWrapper>)undoButtons[undoRedoStackId];
            buttons.Add(buttonWrapper);
        }

        /// <summary>
        /// List.Remove drops only the first occurrence, so a wrapper registered twice needs two
        /// calls to be fully removed. Unknown ids and wrappers are ignored.
        /// </summary>
        public void UnregisterUndoButtons(int undoRedoStackId, IUndoRedoButtonWrapper buttonWrapper)
        {
            if (undoButtons.ContainsKey(undoRedoStackId))
            {
                List<IUndoRedoButtonWrapper> buttons = (List<IUndoRedoButtonWrapper>)undoButtons[undoRedoStackId];
                if (buttons.Contains(buttonWrapper))
                    buttons.Remove(buttonWrapper);
            }
        }

        public void RegisterRedoButtons(int undoRedoStackId, IUndoRedoButtonWrapper buttonWrapper)
        {
            if (!redoButtons.ContainsKey(undoRedoStackId))
                redoButtons.Add(undoRedoStackId, new List<IUndoRedoButtonWrapper>());
            List<IUndoRedoButtonWrapper> buttons = (List<IUndoRedoButtonWrapper>)redoButtons[undoRedoStackId];
            buttons.Add(buttonWrapper);
        }

        public void UnregisterRedoButtons(int undoRedoStackId, IUndoRedoButtonWrapper buttonWrapper)
        {
            if (redoButtons.ContainsKey(undoRedoStackId))
            {
                List<IUndoRedoButtonWrapper> buttons = (List<IUndoRedoButtonWrapper>)redoButtons[undoRedoStackId];
                if (buttons.Contains(buttonWrapper))
                    buttons.Remove(buttonWrapper);
            }
        }

        /// <summary>
        /// As with buttons, a newly registered viewer gets no history until the next refresh for
        /// this id.
        /// </summary>
        public void RegisterUndoHistoryViewers(int undoRedoStackId, IUndoRedoHistoryViewer historyViewer)
        {
            if (!undoHistoryViewers.ContainsKey(undoRedoStackId))
                undoHistoryViewers.Add(undoRedoStackId, new List<IUndoRedoHistoryViewer>());
            List<IUndoRedoHistoryViewer> viewers = (List<IUndoRedoHistoryViewer>)undoHistoryViewers[undoRedoStackId];
            viewers.Add(historyViewer);
        }

        public void UnregisterUndoHistoryViewers(int undoRedoStackId, IUndoRedoHistoryViewer historyViewer)
        {
            if (undoHistoryViewers.ContainsKey(undoRedoStackId))
            {
                List<IUndoRedoHistoryViewer> viewers = (List<IUndoRedoHistoryViewer>)undoHistoryViewers[undoRedoStackId];
                if (viewers.Contains(historyViewer))
                    viewers.Remove(historyViewer);
            }
        }

        public void RegisterRedoHistoryViewers(int undoRedoStackId, IUndoRedoHistoryViewer historyViewer)
        {
            if (!redoHistoryViewers.ContainsKey(undoRedoStackId))
                redoHistoryViewers.Add(undoRedoStackId, new List<IUndoRedoHistoryViewer>());
            List<IUndoRedoHistoryViewer> viewers = (List<IUndoRedoHistoryViewer>)redoHistoryViewers[undoRedoStackId];
            viewers.Add(historyViewer);
        }

        public void UnregisterRedoHistoryViewers(int undoRedoStackId, IUndoRedoHistoryViewer historyViewer)
        {
            if (redoHistoryViewers.ContainsKey(undoRedoStackId))
            {
                List<IUndoRedoHistoryViewer> viewers = (List<IUndoRedoHistoryViewer>)redoHistoryViewers[undoRedoStackId];
                if (viewers.Contains(historyViewer))
                    viewers.Remove(historyViewer);
            }
        }

        /// <summary>
        /// Re-pushes the current stack's state, for example after new buttons or viewers were
        /// registered, since registration does not refresh them. It does nothing while the current
        /// id is not registered.
        /// </summary>
        public void RefreshViews()
        {
            if (stacks.Contains(currentStackId))
            {
                UpdateButtons(currentStackId);
                UpdateHistoryViewers(currentStackId);
            }
        }
    }
}
