namespace LORDERIA.ObjectLibrary
{
}
