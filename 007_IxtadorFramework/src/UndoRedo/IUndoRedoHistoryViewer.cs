namespace Ixtador.Framework.UndoRedo
{
    /// <summary>Interface for viewing the UndoRedoHistory.</summary>
    public interface IUndoRedoHistoryViewer
    {
        /// <summary>Updated Undo History</summary>
        /// <param name="newUndoHistory">All the undo history as string[]</param>
        void UpdatedUndoHistory(string[] newUndoHistory);

        /// <summary>Updated Redo History</summary>
        /// <param name="newRedoHistory">All the redo history as string[]</param>
        void UpdatedRedoHistory(string[] newRedoHistory);
    }
}
