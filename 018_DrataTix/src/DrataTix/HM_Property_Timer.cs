/*
 * Keeps an HM_Timer's Delay_Ms value so it can be written back into a timer later.
 */
using System;

namespace DrataTix
{
    [Serializable]
  public class HM_Property_Timer
    {
        public uint Delay_Ms;
      
      public HM_Property_Timer(HM_Timer theShape)
      {
        
         Delay_Ms = theShape.Delay_Ms;
        
      }

      public void RestoreParam(HM_Timer theShape)
      {
          theShape.Delay_Ms = Delay_Ms;
      }

    }
}
