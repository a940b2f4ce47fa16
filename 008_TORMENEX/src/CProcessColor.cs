/*
 * Keeps a list of named laser parameters (process colors), each identified by its NamedParaIndex
 * rather than by its position in the list. Lookups go from a named index to the laser, from a
 * named index to a list position, and back again. AddTemporaryColor reuses an existing entry whose
 * effective settings match, and otherwise adds a temporary entry under the lowest free index.
 * CleanTemporaryColors later removes the temporary entries.
 */
using System;
using System.Collections;


namespace TORMENEX
{
    public class CProcessColor
    {
		/// <summary>
		/// Every entry is expected to be a CLaserEx, because the foreach loops and casts below
		/// assume that type.
		/// </summary>
		private ArrayList	m_ArProcessColor	= new ArrayList();
		
        public CProcessColor()
        {
		}

		/// <summary>
		/// Returns the named index of the first entry marked as default, or 1 when there is none,
		/// including when the list is empty.
		/// </summary>
		public int	GetDefaultIndex()
		{
			int			nRetIdx			= 1;
			
			foreach(CLaserEx laser in m_ArProcessColor)
			{
				if(laser.IsDefault)
				{
					nRetIdx				= laser.NamedParaIndex;
					break;
				}
			}
			
			return		nRetIdx;
		}

		/// <summary>
		/// Returns the smallest positive index that no entry uses. For existing indexes {1, 2, 4},
		/// it tries 1 and 2, finds both taken, and returns 3.
		/// </summary>
		private	int		GetUniqueColorIndex()
		{
			int			nIdx			= 0;
			bool		bDuplicateFound	= false;

			do
			{
				nIdx ++;
				bDuplicateFound	= false;
				
			    foreach (CLaserEx param in m_ArProcessColor)
			    {
			        if (nIdx != param.NamedParaIndex) continue;
			        bDuplicateFound = true;
			        break;
			    }
			} while(bDuplicateFound);

			return nIdx;
		}
		
		/// <summary>
		/// Appends without checking for a duplicate named index and returns the index the laser
		/// already carries.
		/// </summary>
		public int	Add(CLaserEx LaserClr)
        {
			m_ArProcessColor.Add(LaserClr);
			return LaserClr.NamedParaIndex;
		}
		
		/// <summary>
		/// Compares the effective settings from the GetActual methods of every entry in
		/// CBase.NamedParams.List with those of param. HatchSpot and LoopSpot are passed by
		/// reference into every call, so whatever one call sets is what the next call sees.
		/// </summary>
		public int	AddTemporaryColor(CLaserEx param)
		{
			int					nMatchedIndex	= -1;
			bool				HatchSpot		= false;
			bool				LoopSpot		= false;
			bool				bColorAdded		= false;

		    foreach (CLaserEx existLaserClr in CBase.NamedParams.List)
		    {
		        if (existLaserClr.GetActualAperture(ref HatchSpot, ref LoopSpot) != param.GetActualAperture(ref HatchSpot, ref LoopSpot) ||
		            existLaserClr.GetActualBeamMode(ref HatchSpot, ref LoopSpot) != param.GetActualBeamMode(ref HatchSpot, ref LoopSpot) ||
		            existLaserClr.GetActualCurrent(ref HatchSpot, ref LoopSpot) != param.GetActualCurrent(ref HatchSpot, ref LoopSpot) ||
		            existLaserClr.GetActualCwSppress(ref HatchSpot, ref LoopSpot) != param.GetActualCwSppress(ref HatchSpot, ref LoopSpot) ||
		            existLaserClr.GetActualDutyCycle(ref HatchSpot, ref LoopSpot) != param.GetActualDutyCycle(ref HatchSpot, ref LoopSpot) ||
		            existLaserClr.GetActualGST0(ref HatchSpot, ref LoopSpot) != param.GetActualGST0(ref HatchSpot, ref LoopSpot) ||
		            existLaserClr.GetActualGST1(ref HatchSpot, ref LoopSpot) != param.GetActualGST1(ref HatchSpot, ref LoopSpot) ||
		            existLaserClr.GetActualGST2(ref HatchSpot, ref LoopSpot) != param.GetActualGST2(ref HatchSpot, ref LoopSpot) ||
		            existLaserClr.GetActualGST3(ref HatchSpot, ref LoopSpot) != param.GetActualGST3(ref HatchSpot, ref LoopSpot) ||
		            existLaserClr.GetActualGST4(ref HatchSpot, ref LoopSpot) != param.GetActualGST4(ref HatchSpot, ref LoopSpot) ||
		            existLaserClr.GetActualGST5(ref HatchSpot, ref LoopSpot) != param.GetActualGST5(ref HatchSpot, ref LoopSpot) ||
		            existLaserClr.GetActualGST6(ref HatchSpot, ref LoopSpot) != param.GetActualGST6(ref HatchSpot, ref LoopSpot) ||
		            existLaserClr.GetActualGST7(ref HatchSpot, ref LoopSpot) != param.GetActualGST7(ref HatchSpot, ref LoopSpot) ||
		            existLaserClr.GetActualGST8(ref HatchSpot, ref LoopSpot) != param.GetActualGST8(ref HatchSpot, ref LoopSpot) ||
		            existLaserClr.GetActualLineWidth(ref HatchSpot, ref LoopSpot) != param.GetActualLineWidth(ref HatchSpot, ref LoopSpot) ||
		            existLaserClr.GetActualLoopCount(ref HatchSpot, ref LoopSpot) != param.GetActualLoopCount(ref HatchSpot, ref LoopSpot) ||
		            existLaserClr.GetActualNumberOfRepetitions(ref HatchSpot, ref LoopSpot) != param.GetActualNumberOfRepetitions(ref HatchSpot, ref LoopSpot) ||
		            existLaserClr.GetActualQSwitch(ref HatchSpot, ref LoopSpot) != param.GetActualQSwitch(ref HatchSpot, ref LoopSpot) ||
		            existLaserClr.GetActualQsync(ref HatchSpot, ref LoopSpot) != param.GetActualQsync(ref HatchSpot, ref LoopSpot) ||
		            existLaserClr.GetActualSkipSpeed(ref HatchSpot, ref LoopSpot) != param.GetActualSkipSpeed(ref HatchSpot, ref LoopSpot) ||
		            existLaserClr.GetActualSpeed(ref HatchSpot, ref LoopSpot) != param.GetActualSpeed(ref HatchSpot, ref LoopSpot))
		            continue;
		        // On the first entry whose settings all match, the existing named index is
		        // returned and nothing is added.
		        nMatchedIndex = existLaserClr.NamedParaIndex;
		        bColorAdded = true;
		        break;
		    }

		    // With no match, param is marked Temporary, given the lowest free index and named
		    // after it; for example, index 3 gives "TempColor3".
		    if(! bColorAdded)
				{
					param.Temporary			= true;
					param.NamedParaIndex	= GetUniqueColorIndex();
					Add						( param );
					param.ColorName			= "TempColor" + param.NamedParaIndex.ToString();
					
					nMatchedIndex			= param.NamedParaIndex;
				}

			return nMatchedIndex;
		}
		
		/// <summary>
		/// Removes temporary entries from CBase.NamedParams.List one at a time. After each
		/// RemoveAt, the foreach is abandoned and the scan starts again, because removing from an
		/// ArrayList during enumeration would make the enumerator throw. The loop ends once a full
		/// scan finds no temporary entry.
		/// </summary>
		public void		CleanTemporaryColors()
		{
			bool			bNoMoreTarget	= false;
			while(! bNoMoreTarget)
			{
				int				idx			= 0;
				bNoMoreTarget				= true;
				
				foreach(CLaserEx clr in CBase.NamedParams.List)
				{
					if(clr.Temporary )
					{
						CBase.NamedParams.List.RemoveAt(idx); 
						bNoMoreTarget		= false;
						break;
					}
					idx ++;
				}
			}
		}

		/// <summary>
		/// Returns an empty new CLaserEx when no entry has the index, so callers never receive
		/// null. GetByNamedParaIndexEx below does the same search but returns null instead, which
		/// lets a caller detect that the index is unknown.
		/// </summary>
		public CLaserEx GetByNamedParaIndex(int nIndex)
		{
			CLaserEx ret	= new CLaserEx();
			
			for(int idx=0; idx< m_ArProcessColor.Count; idx++)
			{
				if(nIndex== ((CLaserEx)m_ArProcessColor[idx]).NamedParaIndex)
				{
					ret		= (CLaserEx)m_ArProcessColor[idx];
					break;
				}
			}
			return ret;
		}
		
		public CLaserEx GetByNamedParaIndexEx(int nIndex)
		{
			CLaserEx ret		= null;
			
			for(int idx=0; idx< m_ArProcessColor.Count; idx++)
			{
				if(nIndex== ((CLaserEx)m_ArProcessColor[idx]).NamedParaIndex)
				{
					ret		= (CLaserEx)m_ArProcessColor[idx];
					break;
				}
			}
			return ret;
		}
		
		/// <summary>
		/// Converts a named index to its list position and returns 0 when no entry has it.
		/// </summary>
		public int GetArrayIndexByNPIndex(int nIdx)
		{
			int			nRet	= 0;
			
			for(int idx=0; idx< m_ArProcessColor.Count; idx++)
			{
				if(nIdx == ((CLaser)m_ArProcessColor[idx]).NamedParaIndex)
				{
					nRet		= idx;
					break;
				}
			}
			return nRet;
		}
		
		/// <summary>
		/// Converts a list position to its named index; a position outside the list gives 0.
		/// </summary>
		public int GetNPIndexByArrayIndex(int nIdx)
		{
			int		nRet			= 0;
			
			if(nIdx >=0 && nIdx <m_ArProcessColor.Count)
				nRet				= ((CLaser)m_ArProcessColor[nIdx]).NamedParaIndex ;
				
			return nRet;
		}
		
		public CLaserEx Get(string nName)
		{
			return (CLaserEx)m_ArProcessColor[0];
		}

		/// <summary>
		/// Matches on the visual color's name, ignoring case, and returns the list position, or -1
		/// when nothing matches.
		/// </summary>
		public int		GetIndexByName(string color)
		{
			int				nRet		= -1;
			
			for(int idx=0; idx < m_ArProcessColor.Count; idx ++)
			{
				if(color.ToUpper() == ((CLaser)m_ArProcessColor[idx]).VisualColor.Name.ToUpper())
				{
					nRet				= idx;
					break;
				}
			}
			
			return		nRet;
		}
		
		public void CreateFile(string zFileName)
		{
		}

		public ArrayList List
		{
			get{ return m_ArProcessColor; }
		}

		/// <summary>
		/// The first entry in the list; reading it when the list is empty throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public CLaserEx Default
		{
			get{ return (CLaserEx)m_ArProcessColor[0]; }
		}
    }
}
