namespace Lorderia.Framework.UndoRedo
{
    /// <summary>Provides interface as a provider of the target info</summary>
    public interface IUndoRedoInfoProvider
    {
        /// <summary>Returns the target info given the target id.</summary>
        /// <param name="targetId">Target Id</param>
        /// <returns>Returns the target (usually document)</returns>
        object GetTargetById(int targetId);
    }
}
