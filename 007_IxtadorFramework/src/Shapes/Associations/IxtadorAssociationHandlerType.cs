/*
 * Names the three association handler kinds by fixed integer code.
 */
namespace Ixtador.Framework.Shapes.Associations
{
    public enum IxtadorAssociationHandlerType
    {
        HatchAndShape = 0,
        PathTextAndShape = 1,
        ParallelLine = 2
    }
}
