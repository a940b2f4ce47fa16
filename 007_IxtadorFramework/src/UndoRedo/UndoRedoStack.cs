using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using System.Runtime.Serialization;
using Ixtador.Framework.Factory;

namespace Ixtador.Framework.UndoRedo
{
    /// <summary>
    /// 
    /// This class maintains a Undo/Redo stack. The client
    /// program, when supporting undo-redo and activating an ActionToken
    /// fills the ActionToken with a command and a reference to the target
    /// object. When ActionToken is complete, it is put on the undo stack
    /// of a UndoRedoStack. 
    /// To Undo(), the last ActionToken is taken off and its Undo
    /// method is invoked. The token is then moved to the redo stack, where
    /// Redo() takes it off and invokes its Redo method.
    /// Undo/Redo behave like a stack. Also, when there is an action
    /// on the redo stack left and a new ActionToken completes, clear the
    /// redo stack.
    /// 
    /// </summary>
    public sealed class UndoRedoStack : IDisposable, IUndoRedoInfoProvider
    {
        /// <summary>
        /// Event and event handler to notify that ActionToken has been issued.
        /// </summary>
        public event EventHandler<ActionTokenIssueEventArgs> ActionTokenIssued;
        /// <summary>
        /// Event and event handler to notify that ActionToken has been returned.
        /// </summary>
        public event EventHandler<ActionTokenIssueEventArgs> ActionTokenReturned;
        /// <summary>
        /// Event and event handler to notify that ActionToken has been canceled.
        /// </summary>
        public event EventHandler<ActionTokenIssueEventArgs> ActionTokenDisposed;
        /// <summary>
        /// Event and event handler to notify that Grouping of Undo/Redo Actions has just started.
        /// </summary>
        public event EventHandler<UndoRedoGroupEventArgs> UndoRedoGroupingStart;
        /// <summary>
        /// Event and event handler to notify that Grouping of Undo/Redo Actions has just ended.
        /// </summary>
        public event EventHandler<UndoRedoGroupEventArgs> UndoRedoGroupingStopped;
        /// <summary>
        /// Event and event handler to notify that Undo/Redo Action has been canceled.
        /// </summary>
        public event EventHandler<UndoRedoGroupEventArgs> UndoRedoGroupingDisposed;
        /// <summary>
        /// Event and event handler to notify before an Undo Action is about to occur.
        /// </summary>
        public event EventHandler<UndoRedoEventArgs> BeforeUndoAction;
        /// <summary>
        /// Event and event handler to notify after an Undo Action has finished.
        /// </summary>
        public event EventHandler<UndoRedoEventArgs> AfterUndoAction;
        /// <summary>
        /// Event and event handler to notify before a Redo Action is about to occur.
        /// </summary>
        public event EventHandler<UndoRedoEventArgs> BeforeRedoAction;
        /// <summary>
        /// Event and event handler to notify after a Redo Action has finished.
        /// </summary>
        public event EventHandler<UndoRedoEventArgs> AfterRedoAction;

        int maximumUndoEntriesInMemory;
        int numberOfUndoEntriesSaveToDiskAtOnce;
        Hashtable targets;
        Stack<ActionToken> undoTokenStack;
        Stack<ActionToken> redoTokenStack;
        ActionToken nextActionToken;
        Stack<string> undoFileNames;
        Stack<string> redoFileNames;
        /// <summary>
        /// True if currently under Undo operation
        /// </summary>
        bool isUndoRun;
        /// <summary>
        /// True if currently under Redo operation
        /// </summary>
        bool isRedoRun;
        /// <summary>
        /// ActionToken currently in Undo operation
        /// </summary>
        ActionToken undoActionToken;
        /// <summary>
        /// ActionToken currently in Redo operation
        /// </summary>
        ActionToken redoCAtionToken;
        int uid;
        UndoRedoManager undoRedoManager;
        /// <summary>
        /// Grouping names during Undo/Redo grouping operations
        /// </summary>
        List<string> groupNames;
        /// <summary>
        /// Parent to Children ActionTokens during Undo/Redo grouping operations
        /// </summary>
        Stack<ActionToken> tokenGroupParentChildrenStack;

        string undoFilePath;
        FileStream undoSerializationStream;
        long undoPointer;
        int numberOfUndoObjectSerializeBatch;

        string redoFilePath;
        FileStream redoSerializationStream;
        long redoPointer;

        public UndoRedoStack()
        {
            //create containers
            undoTokenStack = new Stack<ActionToken>();
            redoTokenStack = new Stack<ActionToken>();
            tokenGroupParentChildrenStack = new Stack<ActionToken>();
            groupNames = new List<string>();

            targets = new Hashtable();
            maximumUndoEntriesInMemory = 0;
            numberOfUndoEntriesSaveToDiskAtOnce = 1;
            // This copy is taken only here, so later changes to
            // NumberOfUndoEntriesSaveToDiskAtOnce affect the bound on how many entries stay in
            // memory, but not the size of each record.
            numberOfUndoObjectSerializeBatch = numberOfUndoEntriesSaveToDiskAtOnce;
            undoFileNames = new Stack<string>();
            redoFileNames = new Stack<string>();
            uid = Ixtador.Framework.Factory.IdFactory.GetUniqueId();

            // Each stack owns two temp files for the whole of its life. The streams stay open
            // until Dispose, which removes the files.
            undoFilePath = Path.GetTempFileName();
            undoSerializationStream = new FileStream(undoFilePath, FileMode.Create, FileAccess.ReadWrite);
            undoPointer = 0;

            redoFilePath = Path.GetTempFileName();
            redoSerializationStream = new FileStream(redoFilePath, FileMode.Create, FileAccess.ReadWrite);
            redoPointer = 0;
        }

        /// <summary>
        /// Gets the unique id of the undo-redo stack
        /// </summary>
        public int UID
        {
            get { return uid; }
        }

        /// <summary>
        /// Gets the parent undo redo manager
        /// </summary>
        public UndoRedoManager UndoRedoManager
        {
            get { return undoRedoManager; }
        }

        /// <summary>
        /// Returns true if the stack can undo any action
        /// </summary>
        public bool CanUndo
        {
            get
            {
                if (undoTokenStack.Count > 0)
                    return true;
                return undoFileNames.Count > 0;
            }
        }

        /// <summary>
        /// Returns true if the stack can redo any action
        /// </summary>
        public bool CanRedo
        {
            get
            {
                if (redoTokenStack.Count > 0) 
                    return true;

                return redoFileNames.Count > 0;
            }
        }

        /// <summary>
        /// Returns names of undoable commands in strings (from the top)
        /// </summary>
        public string[] UndoHistory
        {
            get
            {
                IEnumerator<ActionToken> satoken = undoTokenStack.GetEnumerator();
                // Memory entries come first, then the names of entries on disk. Together they run
                // from the most recent to the oldest.
                string[] history = new string[undoTokenStack.Count + undoFileNames.Count];
                int index = 0;
                while (satoken.MoveNext())
                {
                    history[index] = satoken.Current.ActionName;
                    index++;
                }
                IEnumerator<string> stfile = undoFileNames.GetEnumerator();
                while (stfile.MoveNext())
                {
                    history[index] = stfile.Current;
                    index++;
                }
                return history;
            }
        }

        /// <summary>
        /// Return names of redoable commands in strings (from the top)
        /// </summary>
        public string[] RedoHistory
        {
            get
            {
                IEnumerator<ActionToken> satoken = redoTokenStack.GetEnumerator();
                string[] history = new string[redoTokenStack.Count + redoFileNames.Count];
                int index = 0;
                while (satoken.MoveNext())
                {
                    history[index] = satoken.Current.ActionName;
                    index++;
                }
                IEnumerator<string> stfile = redoFileNames.GetEnumerator();
                while (stfile.MoveNext())
                {
                    history[index] = stfile.Current;
                    index++;
                }
                return history;
            }
        }
        /// <summary>
        /// Gets or sets maximum commands on an Undo or Redo stack in memory.
        /// If the number is exceeded, the bottom undo/redo entry is serialized and put to
        /// disk. 
        /// Default value is 0.
        /// </summary>
        public int MaximumUndoEntriesInMemory
        {
            get { return maximumUndoEntriesInMemory; }
            set { maximumUndoEntriesInMemory = value; }
        }

        /// <summary>
        /// Gets or sets the number of undo entries saved to disk at one time.
        /// </summary>
        public int NumberOfUndoEntriesSaveToDiskAtOnce
        {
            get { return numberOfUndoEntriesSaveToDiskAtOnce; }
            set { numberOfUndoEntriesSaveToDiskAtOnce = value; }
        }

        /// <summary>
        /// Moves the oldest undo entries to the temp file once the in-memory count exceeds
        /// maximumUndoEntriesInMemory, leaving maximumUndoEntriesInMemory -
        /// numberOfUndoEntriesSaveToDiskAtOnce + 1 entries in memory. For example, with max 3,
        /// batch 1 and 4 entries, only the bottom one is written. With the default max 0 and batch
        /// 1, every entry is written and memory is emptied.
        /// </summary>
        private void SaveIfExceededMaximumUndoEntriesInMemory()
        {
            if (undoTokenStack.Count > maximumUndoEntriesInMemory)
            {
                //Create array from the stack to ease the indexing
                //Why this trick? Because without serializing, this ActionToken holds reference to the target causing duplication

                ActionToken[] tokensToMove = undoTokenStack.ToArray();

                IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                //Find the top which boundary for serializing to disk file
                int indexBoundary = undoTokenStack.Count - 1;

                // Entries with an index above this bound go to disk. It can be negative, which
                // sends everything to disk.
                int indexUpperLevelToSave = Math.Max(maximumUndoEntriesInMemory - numberOfUndoEntriesSaveToDiskAtOnce, -1);

                //Serialize on when out of the memory limit (in a batch)
                while (indexBoundary > indexUpperLevelToSave)
                {
                    //Serialize back pointer
                    long currentPointer = undoSerializationStream.Position;
                    formatter.Serialize(undoSerializationStream, undoPointer);
                    undoPointer = currentPointer;

                    // Batch size comes from numberOfUndoObjectSerializeBatch, which is set once in
                    // the constructor. The last record of a pass is cut short so no entry at or
                    // below the bound is written.
                    int count = indexBoundary - numberOfUndoObjectSerializeBatch > indexUpperLevelToSave ? 
                                    numberOfUndoObjectSerializeBatch : indexBoundary - indexUpperLevelToSave;
                    
                    //Serialize bundle count
                    formatter.Serialize(undoSerializationStream, count);

                    //Serialize each token
                    for (int i = count-1; i >= 0; i--)
                    {
                        ActionToken token = tokensToMove[indexBoundary-i];

                        try
                        {
                            formatter.Serialize(undoSerializationStream, token);
                        }
                        catch (Exception e)
                        {
                            throw new UndoRedoCommandSerializingException("Failed to serialize undo-redo stack", e, token.ActionName);
                        }
                    }

                    // Records are written oldest first, so the newest record ends up last in the
                    // file, where undoPointer points.
                    indexBoundary -= count;            
                }

                //Then put the right name to the folder stack
                for (int i = undoTokenStack.Count - 1; i > indexUpperLevelToSave; i--)
                {
                    ActionToken token = tokensToMove[i];

                    undoFileNames.Push(token.ActionName);
                }

                //Recall the garbage collector
                //Just to make it certain, not forcibly
                GC.Collect();

                //Now, make the Undo stack consistent with what is left in the disk
                undoTokenStack.Clear();
                // Rebuilds the stack in memory from the entries that were kept, top first as
                // before.
                for (int i = indexUpperLevelToSave; i >= 0; i--)
                {
                    undoTokenStack.Push(tokensToMove[i]);
                }
                undoSerializationStream.Flush();
            }
        }

        /// <summary>
        /// Reloads only the newest record on disk (the one undoPointer points to), so each call
        /// brings back at most one batch. Emptiness is tested by file length, not by the pointer,
        /// because the first record sits at offset 0 and its back pointer is also 0.
        /// </summary>
        private void CompleteUndoStackFromDisk()
        {
            if (File.Exists(undoFilePath) && undoSerializationStream != null && undoSerializationStream.Length > 0)
            {
                List<ActionToken> tokensToMove = new List<ActionToken>(undoTokenStack.ToArray());

                IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                //Read back pointer
                long currentPointer = undoPointer;
                // The record layout is back pointer, count, then count tokens, matching what
                // SaveIfExceededMaximumUndoEntriesInMemory writes.
                undoSerializationStream.Seek(undoPointer, SeekOrigin.Begin);
                undoPointer = (long)formatter.Deserialize(undoSerializationStream);

                //Get bundle count
                int count = (int)formatter.Deserialize(undoSerializationStream);

                //Deserialize each token
                for (int i = 0; i < count; i++)
                {
                    // Tokens in a record were written nearest-to-top first, so adding them in read
                    // order after the in-memory tokens keeps list index 0 as the top.
                    ActionToken token = (ActionToken)formatter.Deserialize(undoSerializationStream);

                    // One name was pushed per token written, so popping one per token read keeps
                    // undoFileNames in step with the file.
                    undoFileNames.Pop();

                    tokensToMove.Add(token);

                }

                undoTokenStack.Clear();
                // Pushing in reverse leaves tokensToMove[0] on top again.
                for (int i = tokensToMove.Count - 1; i >= 0; i--)
                {
                    undoTokenStack.Push(tokensToMove[i]);
                }

                // Truncating at the start of the record just read turns the file into a stack of
                // records. The next save appends from here, and undoPointer already links to the
                // record below.
                undoSerializationStream.SetLength(currentPointer);
            }
        }

        /// <summary>
        /// This mirrors the undo save, using the redo file, redoPointer and redoFileNames, under
        /// the same memory limit.
        /// </summary>
        private void SaveIfExceededMaximumRedoEntriesInMemory()
        {
            if (redoTokenStack.Count > maximumUndoEntriesInMemory)
            {
                //Create array from the stack to ease the indexing
                //Why this trick? Because without serializing, this ActionToken holds reference to the target causing duplication

                ActionToken[] tokensToMove = redoTokenStack.ToArray();

                IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                //Find the top which boundary for serializing to disk file
                int indexBoundary = redoTokenStack.Count - 1;

                int indexUpperLevelToSave = Math.Max(maximumUndoEntriesInMemory - numberOfUndoEntriesSaveToDiskAtOnce, -1);

                //Serialize on when out of the memory limit (in a batch)
                while (indexBoundary > indexUpperLevelToSave)
                {
                    //Serialize back pointer
                    long currentPointer = redoSerializationStream.Position;
                    formatter.Serialize(redoSerializationStream, redoPointer);
                    redoPointer = currentPointer;

                    int count = indexBoundary - numberOfUndoObjectSerializeBatch > indexUpperLevelToSave ? 
                                numberOfUndoObjectSerializeBatch : indexBoundary - indexUpperLevelToSave;

                    //Serialize bundle count
                    formatter.Serialize(redoSerializationStream, count);

                    //Serialize each token
                    for (int i = count-1; i >= 0; i--)
                    {
                        ActionToken token = tokensToMove[indexBoundary-i];

                        try
                        {
                            formatter.Serialize(redoSerializationStream, token);
                        }
                        catch (Exception e)
                        {
                            throw new UndoRedoCommandSerializingException("Failed to serialize undo-redo stack", e, token.ActionName);
                        }
                    }

                    indexBoundary -= count;
                }

                //Then put the right name to the folder stack
                for (int i = redoTokenStack.Count - 1; i > indexUpperLevelToSave; i--)
                {
                    ActionToken token = tokensToMove[i];

                    redoFileNames.Push(token.ActionName);
                }

                //Recall the garbage collector
                //Just to make it certain, not forcibly
                GC.Collect();

                //Now, make the Redo stack consistent with what is left in the disk
                redoTokenStack.Clear();
                for (int i = indexUpperLevelToSave; i >= 0; i--)
                {
                    redoTokenStack.Push(tokensToMove[i]);
                }
                redoSerializationStream.Flush();
            }
        }

        /// <summary>
        /// This mirrors CompleteUndoStackFromDisk for the redo file.
        /// </summary>
        private void CompleteRedoStackFromDisk()
        {
            if (File.Exists(redoFilePath) && redoSerializationStream != null && redoSerializationStream.Length>0)
            {
                List<ActionToken> tokensToMove = new List<ActionToken>(redoTokenStack.ToArray());

                IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                //Read back pointer
                long currentPointer = redoPointer;
                redoSerializationStream.Seek(redoPointer, SeekOrigin.Begin);
                redoPointer = (long)formatter.Deserialize(redoSerializationStream);

                //Get bundle count
                int count = (int)formatter.Deserialize(redoSerializationStream);

                //Deserialize each token
                for (int i = 0; i < count; i++)
                {
                    ActionToken token = (ActionToken)formatter.Deserialize(redoSerializationStream);

                    redoFileNames.Pop();

                    tokensToMove.Add(token);

                }

                redoTokenStack.Clear();
                for (int i = tokensToMove.Count-1; i >= 0; i--)
                {
                    redoTokenStack.Push(tokensToMove[i]);
                }

                redoSerializationStream.SetLength(currentPointer);
            }
        }

        private void RemoveAndStopAllStreams()
        {
            if (undoSerializationStream != null)
                undoSerializationStream.Close();
            if (File.Exists(undoFilePath))
                File.Delete(undoFilePath);

            if (redoSerializationStream != null)
                redoSerializationStream.Close();
            if (File.Exists(redoFilePath))
                File.Delete(redoFilePath);
            
        }

        /// <summary>
        /// Called whenever a new entry reaches the undo stack, because a new action invalidates
        /// every redoable step, both in memory and on disk.
        /// </summary>
        private void CleanUpRedoStacks()
        {
            redoTokenStack.Clear();
            redoFileNames.Clear();
            redoPointer = 0;
            if (File.Exists(redoFilePath))
            {
                //Empty the file, do not clear it as it will stop the stream
                if (redoSerializationStream != null)
                    redoSerializationStream.SetLength(redoPointer);
            }
        }

        #region Public methods

        /// <summary>
        /// Asks the stack to issue an ActionToken.
        /// </summary>
        public ActionToken IssueNewToken(int componentId, string actionName)
        {
            if (nextActionToken != null)
            {
                string message = "Token issue can not start";
                message += " while the token issue for " + nextActionToken.ActionName;
                message += " is in progress; requested: " + actionName;

                throw new UndoTokenIssueException(message);
            }
            if (isUndoRun)
            {
                string message = "Token issue can not start while Undo action";
                if (undoActionToken != null)
                {
                    message += " of " + undoActionToken.ActionName;
                    message += " is in progress; requested: " + actionName;
                }
                throw new UndoTokenIssueException(message);
            }
            if (isRedoRun)
            {
                string message = "Token issue can not start while Redo action";
                if (redoCAtionToken != null)
                {
                    message += " of " + redoCAtionToken.ActionName;
                    message += " is in progress; requested: " + actionName;
                }
                throw new UndoTokenIssueException(message);
            }

            // Group names that are still pending become parent tokens only when the first real
            // action is issued. A group that records nothing therefore leaves no entry.
            for(int index=0; index<groupNames.Count; index++)
            {
                ActionToken token = new ActionToken(componentId, groupNames[index]);
                if(token!=null)
                    tokenGroupParentChildrenStack.Push(token);
            }
            groupNames.Clear();

            // Only one token may be open at a time. The checks above reject nesting, as well as
            // issuing while a step is being undone or redone.
            nextActionToken = new ActionToken(componentId, actionName);
            if (ActionTokenIssued != null)
                ActionTokenIssued(this, new ActionTokenIssueEventArgs(nextActionToken));
            return nextActionToken;

        }
        /// <summary>
        /// Returns an ActionToken. Do not do this if you invoke ActionToken.Dispose.
        /// </summary>
        public void ReturnToken(ActionToken token)
        {
            if (nextActionToken == null)
            {
                throw new UndoTokenIssueException("There is no open ActionToken.");
            }
            if (isUndoRun)
            {
                string message = "Token issue can not start while Undo action";
                if (undoActionToken != null)
                {
                    message += " of " + undoActionToken.ActionName;
                    message += " is in progress; requested: " + token.ActionName;
                }
                throw new UndoTokenIssueException(message);
            }
            if (isRedoRun)
            {
                string message = "Token issue can not start while Redo action";
                if (redoCAtionToken != null)
                {
                    message += " of " + redoCAtionToken.ActionName;
                    message += " is in progress; requested: " + token.ActionName;
                }
                throw new UndoTokenIssueException(message);
            }

            // Inside a group the action is folded into the innermost parent token rather than
            // becoming its own undo level.
            if(tokenGroupParentChildrenStack.Count>0)
            {
                ActionToken parent = tokenGroupParentChildrenStack.Peek();
                parent.AddCommand(token.GetContainer());
            }
            else
            {
                // Saving before clearing redo means the redo file is emptied only after the undo
                // entry has been recorded.
                undoTokenStack.Push(token);
                SaveIfExceededMaximumUndoEntriesInMemory();
                CleanUpRedoStacks();
            }

            nextActionToken = null;

            if (ActionTokenReturned != null)
                ActionTokenReturned(this, new ActionTokenIssueEventArgs(token));


        }


        /// <summary>
        /// Cancels an ActionToken
        /// </summary>
        /// <param name="token">active token</param>
        public void DisposeToken(ActionToken token)
        {
            if (nextActionToken == null)
            {
                throw new UndoTokenIssueException("There is no open ActionToken.");
            }

            // Cancelling reverts whatever the token has recorded so far, and then drops it without
            // adding it to the history.
            token.Undo(this);

            nextActionToken = null;

            if (ActionTokenDisposed != null)
                ActionTokenDisposed(this, new ActionTokenIssueEventArgs(token));

        }

        /// <summary>
        /// Starts grouping of Undo/Redo actions. Group action encloses a group of actions that are to be processed at the same time.
        /// </summary>
        public void StartUndoRedoGrouping(string groupName)
        {
            groupNames.Add(groupName);

            if(UndoRedoGroupingStart!=null)
                UndoRedoGroupingStart(this, new UndoRedoGroupEventArgs());
        }
            
        /// <summary>
        /// Ends grouping of Undo/Redo actions.
        /// </summary>
        public void StopUndoRedoGrouping()
        {
            if (tokenGroupParentChildrenStack.Count > 0 || groupNames.Count>0)
            {
                // Pending names are dropped first, innermost first. An empty group disappears
                // without firing anything other than the stopped event.
                if (groupNames.Count > 0)
                    groupNames.RemoveAt(groupNames.Count - 1);
                else
                {
                    // A finished nested group becomes one command of its parent. Only the
                    // outermost group becomes a single undo level.
                    ActionToken top = tokenGroupParentChildrenStack.Pop();
                    if (tokenGroupParentChildrenStack.Count > 0)
                    {
                        ActionToken parent = tokenGroupParentChildrenStack.Peek();
                        parent.AddCommand(top.GetContainer());
                    }
                    else
                    {
                        undoTokenStack.Push(top);
                        SaveIfExceededMaximumUndoEntriesInMemory();
                        CleanUpRedoStacks();
                    }
                }

                if(UndoRedoGroupingStopped!=null)
                    UndoRedoGroupingStopped(this, new UndoRedoGroupEventArgs());
            }
            else
                throw new UndoTokenIssueException("There is no open Undo-Redo Grouping");
        }

        /// <summary>
        /// Cancels Undo/Redo Grouping.
        /// </summary>
        public void DisposeUndoRedoGrouping()
        {
            if (tokenGroupParentChildrenStack.Count > 0 || groupNames.Count>0)
            {
                if (groupNames.Count > 0)
                    groupNames.RemoveAt(groupNames.Count - 1);
                else
                {
                    ActionToken top = tokenGroupParentChildrenStack.Pop();
                    // Cancelling a group that has started reverts all of the actions recorded in
                    // it.
                    top.Undo(this);
                }
                
                if(UndoRedoGroupingDisposed!=null)
                    UndoRedoGroupingDisposed(this, new UndoRedoGroupEventArgs());
            }
            else
                throw new UndoTokenIssueException("There is no open Undo-Redo Grouping");
            
        }

        /// <summary>
        /// Restore undo level to the state just before the previous ActionToken was issued (Targets back to previous state).
        /// </summary>
        public void Undo()
        {
            // Disk entries are reloaded only once memory is empty, so the newest entries are
            // always undone from memory first.
            if (undoTokenStack.Count == 0)
                CompleteUndoStackFromDisk();

            if (undoTokenStack.Count > 0)
            {
                if (BeforeUndoAction != null)
                    BeforeUndoAction(this, new UndoRedoEventArgs());

                if(nextActionToken != null)
                    throw new UndoRedoException("Can not Undo while an Action Token is open.");

                if (tokenGroupParentChildrenStack.Count > 0 || groupNames.Count>0)
                    throw new UndoRedoException("Can not Undo while an Undo-Redo Group is open.");

                // isUndoRun stays set while the target is being reverted, so IssueNewToken and
                // ReturnToken called from inside Undo are rejected.
                isUndoRun = true;
                try
                {
                    undoActionToken = undoTokenStack.Peek();
                    undoActionToken.Undo(this);
                    undoTokenStack.Pop();
                    redoTokenStack.Push(undoActionToken);
                }
                finally
                {
                    isUndoRun = false;
                }

                // An undone entry moves to the redo stack, which has the same memory limit and may
                // spill to the redo file.
                SaveIfExceededMaximumRedoEntriesInMemory();

                if (AfterUndoAction != null)
                    AfterUndoAction(this, new UndoRedoEventArgs());
            }
        }
        /// <summary>
        /// Restore redo level to the state whatever there was when the Undo was issued.
        /// </summary>
        public void Redo()
        {
            if (redoTokenStack.Count == 0)
                CompleteRedoStackFromDisk();

            if (redoTokenStack.Count > 0)
            {
                if (BeforeRedoAction != null)
                    BeforeRedoAction(this, new UndoRedoEventArgs());

                if(nextActionToken != null)
                    throw new UndoRedoException("Can not Redo while an Action Token is open.");
                if (tokenGroupParentChildrenStack.Count > 0 || groupNames.Count>0)
                    throw new UndoRedoException("Can not Redo while an Undo-Redo Group is open.");

                isRedoRun = true;
                try
                {
                    redoCAtionToken = redoTokenStack.Peek();
                    redoCAtionToken.Redo(this);
                    redoTokenStack.Pop();
                    undoTokenStack.Push(redoCAtionToken);
                }
                finally
                {
                    isRedoRun = false;
                }

                // A redone entry goes back to the undo stack without clearing redo, so later redos
                // are kept.
                SaveIfExceededMaximumUndoEntriesInMemory();

                if (AfterRedoAction != null)
                    AfterRedoAction(this, new UndoRedoEventArgs());
            }

        }

        /// <summary>
        /// Invokes Undo method several times. The number is the parameter.
        /// </summary>
        public void UndoMultiple(int numberOfLevels)
        {
            // Each call stops doing anything once both memory and disk are empty, so asking for
            // more levels than exist is harmless.
            for (int i = 0; i < numberOfLevels; i++)
                Undo();

        }
        /// <summary>
        /// Invokes Redo method several times. The number is the parameter.
        /// </summary>
        public void RedoMultiple(int numberOfLevels)
        {
            for (int i = 0; i < numberOfLevels; i++)
                Redo();
        }

        /// <summary>
        /// Registers new target and returns the value of the object
        /// </summary>
        /// <param name="target">Target to be registered</param>
        /// <returns>Id of the registered target</returns>
        public int RegisterTarget(object target)
        {
            int id=0;
            bool alreadyExists = false;
            // This is a linear search by reference. Registering the same object twice returns the
            // id it already has.
            foreach (DictionaryEntry entry in targets)
            {
                if (entry.Value == target)
                {
                    id = (int)entry.Key;
                    alreadyExists = true;
                    break;
                }
            }
            if (!alreadyExists)
            {
                id = Ixtador.Framework.Factory.IdFactory.GetUniqueId();
                targets.Add(id, target);
            }
            return id;
        }
        /// <summary>
        /// Unregisters target.
        /// </summary>
        /// <param name="targetId">Id of the target to be unregistered</param>
        public void UnregisterTarget(object targetId)
        {
            // The key must be the int id returned by RegisterTarget. An unknown id does nothing.
            targets.Remove(targetId);
        }

        /// <summary>
        /// For internal use only. Sets the unique id of the stack
        /// </summary>
        /// <param name="value">the unique id</param>
        internal void SetId(int value)
        {
            uid = value;
        }

        /// <summary>
        /// For internal use only. Sets the parent undo-redo manager
        /// </summary>
        internal void SetUndoRedoManager(UndoRedoManager manager)
        {
            undoRedoManager = manager;
        }


        /// <summary>
        /// Clears stacks. All undo-able operations are discarded.
        /// </summary>
        public void ClearUndoRedoStack()
        {
            undoTokenStack.Clear();
            undoFileNames.Clear();
            undoPointer = 0;
            if (File.Exists(undoFilePath) && undoSerializationStream != null)
                undoSerializationStream.SetLength(undoPointer);
            //Clear the serialized lists, when the file exists
            CleanUpRedoStacks();
        }

        #endregion

        object IUndoRedoInfoProvider.GetTargetById(int targetId)
        {
            // Tokens look up their target by id here, so a target unregistered before an undo or
            // redo makes this throw.
            if (targets.ContainsKey(targetId))
                return targets[targetId];
            throw new ArgumentException("Target not found in the registry.");
        }

        #region IDisposable Members
        /// <summary>
        /// Call this method to dispose UndoRedoStack
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        bool disposePerformed = false;
        void Dispose(bool disposing)
        {
            // The temp files are closed and deleted only once, even if Dispose is called more than
            // once.
            if (!disposePerformed)
                RemoveAndStopAllStreams();
            disposePerformed = true;
        }
        #endregion
    }
}
