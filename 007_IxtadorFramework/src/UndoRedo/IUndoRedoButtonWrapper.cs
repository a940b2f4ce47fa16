namespace Ixtador.Framework.UndoRedo
{
    /// <summary>
    /// Interface for handling undo/redo button. This is required so that a dependency that
    /// exists between a WinForms toolbar button and the UIServices assembly is hidden
    /// in a naked interface. The WinForms app will implement this interface for a specific
    /// toolbar button.
    /// </summary>
    public interface IUndoRedoButtonWrapper
    {
        /// <summary>Enables button.</summary>
        void EnableButton();
       
        /// <summary>Disables button.</summary>
        void DisableButton();
    }
}
