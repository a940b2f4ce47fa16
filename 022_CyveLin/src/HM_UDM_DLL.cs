/*
 * Declares P/Invoke entry points into HM_TordarexScan.dll, plus one register read from
 * HM_Comm.dll, and adds two helpers that switch individual digital outputs through those entry
 * points. OutputOn and OutputOff keep three static bit masks, one per output group, and change a
 * single bit in the right one. They then push that whole mask through three native calls:
 * UDM_Irmov of a fixed constant with register argument 128, UDM_Irmov of the mask into register 1,
 * and UDM_Rmmov of register 1 with address 0 and length 4. Each call rewrites the entire group, so
 * the masks must match every output switched through these two helpers. Outputs changed by any
 * other route are not reflected in them.
 */
using System;
using System.Runtime.InteropServices;

namespace CyveLin
{
    public class HM_UDM_DLL{
        
	/// <summary>
	/// Each import binds by exported name and calling convention. These use Cdecl, so the caller
	/// pops the arguments, and a convention that differs from the export's unbalances the stack on
	/// return. Every function here returns an int status that the caller must check itself.
	/// </summary>
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_NewFile();
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_SaveToFile(string strFilePath);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_GetUDMBuffer(ref IntPtr pUdmBuffer, ref int nBytesCount);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Main();
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_EndMain();
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Func(ref int nName);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_EndFunc();
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_RecycleStart(int nCycCont, byte reg, ref int noffset);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_RecycleEnd(byte reg, int noffset);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Halt();
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Call(int noffset);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Ret();
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Next(byte nBlockIndex);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Rrmov(byte rA, byte rB);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Irmov(uint Vec, byte reg);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Rmmov(byte rA, uint addr, byte len);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Mrmov(uint addr, byte rA, byte len);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Rpmov(byte rA, byte rP, byte len);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Prmov(byte rP, byte rA, byte len);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Immov(uint Vec, short  uMemAddr);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Add(byte rA, byte rB);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Sub(byte rA, byte rB);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Mul(byte rA, byte rB);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_And(byte rA, byte rB);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Or(byte rA, byte rB);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Not(byte rA);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Xor(byte rA, byte rB);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Shl(byte rA, byte left);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Shr(byte rA, byte right);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Div(byte rA, byte rB);
    
    [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Jmp(int noffset);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Jle(byte rA,int noffset);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Jl(byte rA,int noffset);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Je(byte rA, int noffset);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Jne(byte rA, int noffset);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Jge(byte rA, int noffset);
	[DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Jg(byte rA, int noffset);
    
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Mark(float x, float y, float z);
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Jump(float x, float y, float z);
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Raster();
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Fire(uint _10usTime);
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Setp(float x, float y, float z);
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Gstop();
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Waitt(uint _10usTime);
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Waitc(Int16 IOLevel, uint IOinput);
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
    public static extern int UDM_Point2D(float x, float y, float z, uint _10usTime);
    [DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Polygon2D(ref structUdmPos nPos, int nCount);
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Line2D(structUdmPos stStart , structUdmPos stEnd); 
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Polyline2D(structUdmPos[] nPos, int nCount);
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Circle2D(structUdmPos stCenter,float radius, float startAngle,int direction, float zDestination=0);
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Arc2D(structUdmPos stCenter,float radius, float startAngle, float sweepAngle, float zDestination=0);
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Ellipse2D(structUdmPos stCenter,float startAngle,float ra, float rb, int direction, float rotAngle, float zDestination=0);
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_BSpline2D(structUdmPos[] nPos, int nCount);
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Bezier2D(structUdmPos[] nPos, int nCount);
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_Raster2D(structUdmPos stStart, structUdmPos stEnd, int row, byte[] pData,int nCount);
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_SetMarkPara(ref STMarkSetting pMarkPara);
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_SetSingleMarkPara(ref STMarkSetting pMarkPara, int nSetType);
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_SetLaserPara(ref STLaserSetting pLaserPara);
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_SetSingleLaserPara(ref STLaserSetting pLaserPara,int nSetType);
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_SetInput(uint uInIndex);
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_SetOutPutAll(uint uData);
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_SetOutPutOn(uint nOutIndex);
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_SetOutPutOff(uint nOutIndex);
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_SetDA(byte nChan, uint uData, byte rB);
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_WaitFootTrgUp();
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_WaitFootTrgDown();
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_FootTrigger(uint nDelayTime, int nTriggerType);
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_UnEnableFlyMark();
	[DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
	public static extern int UDM_SetTreaty(int nTreaty, int nStatus, float lineLength, int accept_error, int nMode);
    /// <summary>
    /// This import comes from a different library and uses StdCall rather than Cdecl. Its
    /// convention must stay in step with that export, not with the rest of this class.
    /// </summary>
    [DllImport("HM_Comm.dll",  CallingConvention = CallingConvention.StdCall)]
    public static extern int HM_RegRead_Single(int nIndex, uint uAddr, ref uint udData, Int16 eDataType);
    [DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
    public static extern int UDM_SkyWriting();
    [DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
    public static extern int UDM_SetPulseWidth(uint uPulseWidth, uint uDelay);    
    [DllImport("HM_TordarexScan.dll",  CallingConvention = CallingConvention.Cdecl)]
    public static extern int UDM_SetBump(uint uBump, uint uDelay);
    
    /// <summary>
    /// These are the last written mask for each output group: bits of outputStatus0 are set by
    /// indexes 1 to 3, outputStatus1 by indexes 4 to 7, and outputStatus2 by indexes 8 and above.
    /// They are private and changed only by OutputOn and OutputOff. They start at 0 and are shared
    /// by every caller in the process.
    /// </summary>
    static int outputStatus0 = 0;
    static int outputStatus1 = 0;
    static int outputStatus2 = 0;
    /// <summary>
    /// Sets the bit for one output in its group mask and then writes the full mask, so outputs
    /// already switched on in that group stay on.
    /// </summary>
    public static void OutputOn(int index)
    {
        // The first group does not map index to bit in order. Index 2 maps to 0x1, 3 to 0x2 and 1
        // to 0x4. Index 0 and negative indexes also land in this branch, change no bit, and still
        // rewrite the current mask.
        if (index <= 3)
        {
            if (index == 2)
                outputStatus0 |= 0x1;
            else if (index == 3)
                outputStatus0 |= 0x2;
            else if (index == 1)
                outputStatus0 |= 0x4;
            // The three calls always run in this order, each with the same constant and register
            // arguments for the group. Only the register-1 value changes between calls, so the
            // mask must be updated before these calls are made.
            HM_UDM_DLL.UDM_Irmov(2086797316U, 128);
            HM_UDM_DLL.UDM_Irmov((uint)outputStatus0, 1);
            HM_UDM_DLL.UDM_Rmmov(1, 0U, 4);
        }
        else if (index >= 4 && index <= 7)
        {
            // This rebases to a bit number within the second group. For example, index 6 becomes 2
            // and sets 0x4, so outputStatus1 goes from 0x1 to 0x5 if output 4 was already on.
            index -= 4;
            outputStatus1 |= (0x1 << index);
            HM_UDM_DLL.UDM_Irmov(2086666240U, 128);
            HM_UDM_DLL.UDM_Irmov((uint)outputStatus1, 1);
            HM_UDM_DLL.UDM_Rmmov(1, 0U, 4);
        }
        else
        {
            // Everything from 8 up is rebased into the third group, so index 9 sets 0x2. C# uses
            // only the low five bits of an int shift count, so index 40 gives a shift of 32 and
            // sets 0x1 again.
            index -= 8;
            outputStatus2 |= (0x1 << index);
            HM_UDM_DLL.UDM_Irmov(2086666244U, 128);
            HM_UDM_DLL.UDM_Irmov((uint)outputStatus2, 1);
            HM_UDM_DLL.UDM_Rmmov(1, 0U, 4);
        }
    }
    /// <summary>
    /// Mirrors OutputOn. It clears one bit in the matching group mask and rewrites the whole mask
    /// through the same three native calls.
    /// </summary>
    public static void OutputOff(int index)
    {
        if (index <= 3)
        {
            // This uses the same out-of-order mapping as OutputOn. Index 3 clears 0x2, so a mask
            // of 0x7 becomes 0x5, and index 0 or below clears nothing but still writes.
            if (index == 2)
                outputStatus0 &= ~0x1;
            else if (index == 3)
                outputStatus0 &= ~0x2;
            else if (index == 1)
                outputStatus0 &= ~0x4;
            HM_UDM_DLL.UDM_Irmov(2086797316U, 128);
            HM_UDM_DLL.UDM_Irmov((uint)outputStatus0, 1);
            HM_UDM_DLL.UDM_Rmmov(1, 0U, 4);
        }
        else if (index >= 4 && index <= 7)
        {
            index -= 4;
            // ~(1 << index) clears one bit and keeps the rest. Index 5 gives a shift of 1, so 0x3
            // becomes 0x1.
            outputStatus1 &= ~(0x1 << index);
            HM_UDM_DLL.UDM_Irmov(2086666240U, 128);
            HM_UDM_DLL.UDM_Irmov((uint)outputStatus1, 1);
            HM_UDM_DLL.UDM_Rmmov(1, 0U, 4);
        }
        else
        {
            index -= 8;
            // The shift count here is masked the same way as in OutputOn, so an index clears the
            // same bit that it sets there.
            outputStatus2 &= ~(0x1 << index);
            HM_UDM_DLL.UDM_Irmov(2086666244U, 128);
            HM_UDM_DLL.UDM_Irmov((uint)outputStatus2, 1);
            HM_UDM_DLL.UDM_Rmmov(1, 0U, 4);
        }
    }
    }
}
