/*
 * Lists file kinds; Unknown comes last, so its implicit value is four.
 */
namespace LORDERIA.Reader.EMF
{
    public enum FileType
    {
        Standard,
        
        Placeable,
        
        Clipboard,
        
        Enhanced,
        
        Unknown
    }
}
