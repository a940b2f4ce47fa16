/* Stand-in for HM_TordarexScan.dll, the scan library of the marking card (called from 011's
 * HM_CSComm.dllComm and 018's UserControl_ZoomView; 022 declares it whole). The same plain device
 * stand-in as HM_Comm (it links libHM_Comm.so, so both see one card): it keeps the red-light pointer
 * switch, the jump-point offset and the card's outputs, reports a 110 mm mark area (022's default
 * card setting) and no input driven, and reads flash back through HM_Comm. 0 is success. */
#include <stdint.h>

int StreamUploadStart_QSPIFlash(int nIndex, const char* strLocalFilePath, int nStartPage, int nTotalBytes, void* hWnd, uint32_t uMsg);

static struct { int laserPointer, markArea; uint32_t outputs; float jumpOffset[3]; } scan = { .markArea = 110 };

int HM_SetLaserPointer(int bEnable)
{
    scan.laserPointer = bEnable != 0;
    return 0;
}

int HM_GetMarkArea(int nDeviceIndex, int* nMarkArea)
{
    if (nDeviceIndex != 0) return 1;
    *nMarkArea = scan.markArea;
    return 0;
}

int HM_SetJumpPointOffset(float offsetX, float offsetY, float offsetZ)
{
    scan.jumpOffset[0] = offsetX; scan.jumpOffset[1] = offsetY; scan.jumpOffset[2] = offsetZ;
    return 0;
}

/* Input bits; nothing outside drives them. */
int HM_GetCardInPutStatus(int nDeviceIndex, int nChannel) { return 0; }

int HM_SetCardOutPutOn(int nDeviceIndex, int nOutIndex)
{
    if (nDeviceIndex != 0 || nOutIndex < 0 || nOutIndex > 31) return 1;
    scan.outputs |= 1u << nOutIndex;
    return 0;
}

int HM_SetCardOutPutOff(int nDeviceIndex, int nOutIndex)
{
    if (nDeviceIndex != 0 || nOutIndex < 0 || nOutIndex > 31) return 1;
    scan.outputs &= ~(1u << nOutIndex);
    return 0;
}

int HM_UploadStart_QSPIFlash(const char* strLocalFilePath, int nStartPage, int nTotalBytes, void* hWnd, uint32_t uMsg)
{
    return StreamUploadStart_QSPIFlash(0, strLocalFilePath, nStartPage, nTotalBytes, hWnd, uMsg);
}
