/*
 * Chart channel settings type that adds nothing to the data-model class it extends.
 */
using Maticsoft.Model.HM;
namespace HM_Common
{
    public class clsChartInfo : DaqChannelSettings
    {
    }
}
