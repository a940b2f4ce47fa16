/* Stand-in for HM_ConfigData.dll: the two conversions 011's HM_CSComm.dllComm calls to pass a float
 * through the marking card's 32-bit registers. They are plain bit casts (IEEE-754 single). */
#include <stdint.h>
#include <string.h>

uint32_t HM_DataConfig_fp32_to_u32(float fData)
{
    uint32_t u;
    memcpy(&u, &fData, sizeof u);
    return u;
}

float HM_DataConfig_u32_to_fp32(uint32_t uData)
{
    float f;
    memcpy(&f, &uData, sizeof f);
    return f;
}
