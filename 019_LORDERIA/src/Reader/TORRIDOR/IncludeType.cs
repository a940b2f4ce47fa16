/*
 * Three logo include kinds, then three font kinds, numbered zero through five.
 */
namespace LORDERIA.Reader.TORRIDOR
{
    public enum IncludeType
    {
        LogoTypeLogo,
        
        LogoTypeRealLogo,
        
        LogoTypeBigLogo,
        
        FontTypeTTF, 
        
        FontTypeStadard,
        
        FontTypeAlternate
    }
}
