namespace LORDERIA.Hatching
{
    public partial class Hatch
    {
        /// <summary>
        /// A logo pattern (HatchPatternLogo) holds only the base pattern parameters and no outline
        /// of its own, so, like a helix pattern, it adds no fill entities.
        /// </summary>
        private void ProcessPatternLogo()
        {
        }
    }
}
