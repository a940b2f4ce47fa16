namespace Lorderia.Framework.UndoRedo
{
    /// <summary>
    /// An undoable action. Its targets are resolved by id through the provider at call time, rather
    /// than being held directly, so a command can outlive the object it acts on. Undo followed by
    /// Redo must leave the target as it was after Execute.
    /// </summary>
    public interface ICommand
    {
        /// <summary>Executes the command, usually it's not used because this command is created after it has been executed.</summary>
        /// <param name="undoRedoInfoProvider">Provides undo-redo data retrieval</param>
        void Execute(IUndoRedoInfoProvider undoRedoInfoProvider);

        /// <summary>Undos the command.</summary>
        /// <param name="undoRedoInfoProvider">Provides undo-redo data retrieval</param>
        void Undo(IUndoRedoInfoProvider undoRedoInfoProvider);

        /// <summary>Re-does the command by last action.</summary>
        /// <param name="undoRedoInfoProvider">Provides undo-redo data retrieval</param>
        void Redo(IUndoRedoInfoProvider undoRedoInfoProvider);
    }
}
