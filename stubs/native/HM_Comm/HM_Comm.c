/* Stand-in for HM_Comm.dll, the marking card's communication library (called through 011's
 * HM_CSComm.dllComm and clsDeviceManager; 015 and 022 declare the same calls). The card is a device
 * and is not rebuilt: this plain stand-in reports one card (index 0, IP 127.0.0.1), connected from
 * HM_CommInit on, keeps what it is sent (jobs by block index, the correction table, the firmware
 * image, flash pages, register words, the gray table and switches) so that it can be read back, and
 * answers 0 (HM_OK) where the callers take 0 as success; an unknown device index, or any call before
 * HM_CommInit, answers 1 (HM_FAILED).
 *
 * The card reports through window messages with fixed numbers (HM_Common.clsEnumMessageDef): 5991
 * device status (wParam the IP, lParam the index; sent with the number HM_CommInit was given), 6011
 * stream progress and 6037 execution progress (wParam a percentage), 6012 stream end and 6035 job
 * halted (lParam the device index). They are posted as Mono's X11 Windows Forms driver posts its own
 * messages, an X ClientMessage of type _SWF_PostMessageAtom to the window whose handle the caller
 * gave, so that they reach the form's DefWndProc; with no X display nothing is posted. A job that
 * HM_DebugEnterExecMode starts runs for a moment (RUN_MS) and then posts its halt; while it runs, a
 * second exec call does not start it again, and a reset or a new download ends it with no halt. The
 * card stays on that job until a new one is downloaded, so after its halt exec runs it again. */
#include <X11/Xlib.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

enum { MSG_STREAM_PROGRESS = 6011, MSG_STREAM_END = 6012, MSG_DEBUG_HALT = 6035, MSG_EXEC_PROGRESS = 6037 };
enum { FLASH_PAGE = 256, CRT_KEY = 0xFFFFFFFFu, PL_KEY = 0xFFFFFFFEu, RUN_MS = 100 };
/* The card's firmware version, held in its register space: five decimal digits, the first the board
 * type (2 here). */
enum { VERSION_REG = 0x1FE10004u, VERSION = 21000 };

/* Sparse byte memory: the card's address space, and its flash. */
typedef struct Page { uint32_t base; unsigned char b[4096]; struct Page* next; } Page;
typedef struct Blob { uint32_t key; unsigned char* data; long len; struct Blob* next; } Blob;

static struct {
    int inited, status;                 /* status: 0 connected, 1 disconnected */
    void* statusWnd; uint32_t statusMsg;
    void* streamWnd;                    /* window of the last download, told when the job halts */
    int progress;                       /* percent of the current job executed */
    int executing;                      /* the current job was started by HM_DebugEnterExecMode */
    int run;                            /* jobs started or ended: a run that is no longer current posts no halt */
    uint32_t ip;                        /* low byte first, as the callers print it */
    Page *ram, *flash;
    Blob* blobs;                        /* jobs by block index, the correction table and the firmware */
    uint16_t grayTable[256];
    uint32_t coordinateMode;
    int laserPointer, udmToFlash;
} card = { .status = 1, .ip = 0x0100007Fu };

static Display* display;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* A window that is gone by now is no error of the caller's. */
static int ignore_error(Display* d, XErrorEvent* e) { return 0; }

static void post(void* hWnd, uint32_t msg, intptr_t wParam, intptr_t lParam)
{
    XEvent e;
    XErrorHandler previous;
    if (!hWnd) return;
    pthread_mutex_lock(&lock);
    if (!display) display = XOpenDisplay(NULL);
    if (display) {
        memset(&e, 0, sizeof e);
        e.xclient.type = ClientMessage;
        e.xclient.window = (Window)(uintptr_t)hWnd;
        e.xclient.message_type = XInternAtom(display, "_SWF_PostMessageAtom", False);
        e.xclient.format = 32;
        e.xclient.data.l[0] = (long)(intptr_t)hWnd;
        e.xclient.data.l[1] = (long)msg;
        e.xclient.data.l[2] = (long)wParam;
        e.xclient.data.l[3] = (long)lParam;
        previous = XSetErrorHandler(ignore_error);
        XSendEvent(display, e.xclient.window, False, NoEventMask, &e);
        XSync(display, False);
        XSetErrorHandler(previous);
    }
    pthread_mutex_unlock(&lock);
}

static unsigned char* at(Page** pages, uint32_t addr)
{
    Page* p;
    uint32_t base = addr & ~4095u;
    for (p = *pages; p; p = p->next)
        if (p->base == base) return p->b + (addr - base);
    p = (Page*)calloc(1, sizeof *p);
    p->base = base; p->next = *pages; *pages = p;
    return p->b + (addr - base);
}

static void mem_write(Page** pages, uint32_t addr, const unsigned char* src, long n)
{
    for (long i = 0; i < n; i++) *at(pages, addr + (uint32_t)i) = src[i];
}

static void mem_read(Page** pages, uint32_t addr, unsigned char* dst, long n)
{
    for (long i = 0; i < n; i++) dst[i] = *at(pages, addr + (uint32_t)i);
}

static Blob* blob(uint32_t key)
{
    Blob* b;
    for (b = card.blobs; b; b = b->next) if (b->key == key) return b;
    b = (Blob*)calloc(1, sizeof *b);
    b->key = key; b->next = card.blobs; card.blobs = b;
    return b;
}

/* The callers build paths with backslashes; the card reads and writes them as Unix paths. */
static FILE* open_path(const char* path, const char* mode)
{
    char p[4096];
    size_t i;
    if (!path) return NULL;
    for (i = 0; path[i] && i < sizeof p - 1; i++) p[i] = path[i] == '\\' ? '/' : path[i];
    p[i] = 0;
    return fopen(p, mode);
}

static unsigned char* read_file(const char* path, long* len)
{
    unsigned char* data;
    FILE* f = open_path(path, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    *len = ftell(f);
    fseek(f, 0, SEEK_SET);
    data = (unsigned char*)malloc(*len > 0 ? *len : 1);
    if (fread(data, 1, *len, f) != (size_t)*len) { free(data); data = NULL; }
    fclose(f);
    return data;
}

static int write_file(const char* path, const unsigned char* data, long len)
{
    FILE* f = open_path(path, "wb");
    int ok;
    if (!f) return 1;
    ok = fwrite(data, 1, len, f) == (size_t)len;
    return fclose(f) == 0 && ok ? 0 : 1;
}

static int present(int nIndex) { return card.inited && nIndex == 0; }

/* A transfer is over as soon as it is made: progress 100, then the stream end. */
static void stream_done(int nIndex, void* hWnd)
{
    post(hWnd, MSG_STREAM_PROGRESS, 100, nIndex);
    post(hWnd, MSG_STREAM_END, 0, nIndex);
}

static int keep_file(uint32_t key, const char* path)
{
    long len = 0;
    unsigned char* data = read_file(path, &len);
    Blob* b;
    if (!data) return 1;
    b = blob(key);
    free(b->data);
    b->data = data; b->len = len;
    return 0;
}

int HM_CommInit(void* hWnd_DeviceStatusUpdate, uint32_t uMsg_DeviceStatusUpdate)
{
    unsigned char version[4] = { VERSION & 255, VERSION >> 8 & 255, VERSION >> 16 & 255, VERSION >> 24 & 255 };
    card.inited = 1; card.status = 0;
    mem_write(&card.ram, VERSION_REG, version, 4);
    card.statusWnd = hWnd_DeviceStatusUpdate; card.statusMsg = uMsg_DeviceStatusUpdate;
    post(card.statusWnd, card.statusMsg, (intptr_t)card.ip, 0);
    return 0;
}

int HM_CommDeInit(void)
{
    card.inited = 0; card.status = 1;
    return 0;
}

int HM_CommGetDeviceCount(uint32_t* nCount)
{
    *nCount = card.inited ? 1 : 0;
    return 0;
}

/* 0 connected, 1 disconnected, 2 offline (no such card). */
int HM_GetDeviceStatusByIndex(int nIndex) { return present(nIndex) ? card.status : 2; }

int HM_ScanDevice(const char* pIP)
{
    if (!card.inited) return 1;
    post(card.statusWnd, card.statusMsg, (intptr_t)card.ip, 0);
    return 0;
}

int HM_Connect(int nIndex)
{
    if (!present(nIndex)) return 1;
    card.status = 0;
    post(card.statusWnd, card.statusMsg, (intptr_t)card.ip, nIndex);
    return 0;
}

int HM_DisConnect(int nIndex)
{
    if (!present(nIndex)) return 1;
    card.status = 1;
    post(card.statusWnd, card.statusMsg, (intptr_t)card.ip, nIndex);
    return 0;
}

int HM_SendSoftwareShutDown(int nIndex) { return present(nIndex) ? 0 : 1; }

int HM_SetDeviceIPMaskGatewayMac(int nIndex, const unsigned char* ip, const unsigned char* mask, const unsigned char* gateway)
{
    if (!present(nIndex)) return 1;
    card.ip = ip[0] | ip[1] << 8 | ip[2] << 16 | (uint32_t)ip[3] << 24;
    return 0;
}

/* Registers are words of the card's address space; eDataType gives the width (0, 1 and 6: 32 bits,
 * 2 and 3: 16 bits, 4 and 5: 8 bits) and, for 2 and 4, a signed read. Stored little-endian. */
static int width(int16_t eDataType) { return eDataType == 2 || eDataType == 3 ? 2 : eDataType == 4 || eDataType == 5 ? 1 : 4; }

int HM_RegWrite_Single(int nIndex, uint32_t uAddr, uint32_t udData, int16_t eDataType)
{
    unsigned char b[4] = { (unsigned char)udData, (unsigned char)(udData >> 8), (unsigned char)(udData >> 16), (unsigned char)(udData >> 24) };
    if (!present(nIndex)) return 1;
    mem_write(&card.ram, uAddr, b, width(eDataType));
    return 0;
}

int HM_RegRead_Single(int nIndex, uint32_t uAddr, uint32_t* udData, int16_t eDataType)
{
    unsigned char b[4] = { 0 };
    uint32_t v;
    if (!present(nIndex)) return 1;
    mem_read(&card.ram, uAddr, b, width(eDataType));
    v = b[0] | b[1] << 8 | b[2] << 16 | (uint32_t)b[3] << 24;
    if (eDataType == 2) v = (uint32_t)(int32_t)(int16_t)v;
    if (eDataType == 4) v = (uint32_t)(int32_t)(int8_t)v;
    *udData = v;
    return 0;
}

int HM_CoordinateMode(int nIndex, uint32_t nCSMode)
{
    if (!present(nIndex)) return 1;
    card.coordinateMode = nCSMode;
    return 0;
}

int HM_SetGrayEnergyTable(int nIndex, const uint16_t* uPower)
{
    if (!present(nIndex)) return 1;
    memcpy(card.grayTable, uPower, sizeof card.grayTable);
    return 0;
}

int HM_LaserPointerEnable(int nIndex, int bEnable)
{
    if (!present(nIndex)) return 1;
    card.laserPointer = bEnable != 0;
    return 0;
}

int HM_MotorReEnable(int nIndex) { return present(nIndex) ? 0 : 1; }

int HM_SystemParaWriteToFlash(int nIndex) { return present(nIndex) ? 0 : 1; }

int HM_SystemUDMWriteToFlash(int nIndex, int bEnable)
{
    if (!present(nIndex)) return 1;
    card.udmToFlash = bEnable != 0;
    return 0;
}

/* Downloads: the job of one block, the correction table (to DDR or to flash: the card uses the one
 * it got last), the firmware image (PL), and bytes to flash at nStartPage (nTotalBytes of them, or
 * the whole file if that is 0). */
/* Ends the job that is executing, if any, without its halt. */
static void end_job(void)
{
    pthread_mutex_lock(&lock);
    card.run++;
    card.progress = 0;
    card.executing = 0;
    pthread_mutex_unlock(&lock);
}

int HM_StreamDownloadStart_DDR_UDM_SingleDevice(int nIndex, const char* strLocalFilePath, int bDebug, void* hWnd, uint32_t uBinBlockIndex)
{
    if (!present(nIndex) || keep_file(uBinBlockIndex, strLocalFilePath)) return 1;
    card.streamWnd = hWnd;
    end_job();
    stream_done(nIndex, hWnd);
    return 0;
}

int HM_StreamDownloadStart_DDR_Correction(int nIndex, const char* strLocalFilePath, void* hWnd, uint32_t uMsg)
{
    if (!present(nIndex) || keep_file(CRT_KEY, strLocalFilePath)) return 1;
    stream_done(nIndex, hWnd);
    return 0;
}

int HM_StreamDownloadStart_PL(int nIndex, const char* strLocalFilePath, void* hWnd, uint32_t uMsg)
{
    if (!present(nIndex) || keep_file(PL_KEY, strLocalFilePath)) return 1;
    stream_done(nIndex, hWnd);
    return 0;
}

int HM_StreamDownloadStart_QSPIFlash_Correction(int nIndex, const char* strLocalFilePath, void* hWnd, uint32_t uMsg)
{
    return HM_StreamDownloadStart_DDR_Correction(nIndex, strLocalFilePath, hWnd, uMsg);
}

int HM_StreamDownloadStart_QSPIFlash(int nIndex, const char* strLocalFilePath, int nStartPage, int nTotalBytes, void* hWnd, uint32_t uMsg)
{
    long len = 0;
    unsigned char* data;
    if (!present(nIndex) || !(data = read_file(strLocalFilePath, &len))) return 1;
    mem_write(&card.flash, (uint32_t)nStartPage * FLASH_PAGE, data, nTotalBytes > 0 && nTotalBytes < len ? nTotalBytes : len);
    free(data);
    stream_done(nIndex, hWnd);
    return 0;
}

int HM_StreamDownloadCancel(int nIndex) { return present(nIndex) ? 0 : 1; }

/* Uploads write what the card holds into the local file. */
int StreamUploadStart_QSPIFlash(int nIndex, const char* strLocalFilePath, int nStartPage, int nTotalBytes, void* hWnd, uint32_t uMsg)
{
    unsigned char* data;
    int r;
    if (!present(nIndex) || nTotalBytes < 0) return 1;
    data = (unsigned char*)malloc(nTotalBytes > 0 ? nTotalBytes : 1);
    mem_read(&card.flash, (uint32_t)nStartPage * FLASH_PAGE, data, nTotalBytes);
    r = write_file(strLocalFilePath, data, nTotalBytes);
    free(data);
    if (r == 0) stream_done(nIndex, hWnd);
    return r;
}

int HM_StreamUploadStart_DDR_CrtFile(int nIndex, const char* strLocalFilePath, void* hWnd, uint32_t uMsg)
{
    Blob* b;
    if (!present(nIndex)) return 1;
    b = blob(CRT_KEY);
    /* a card that was sent no correction table gives no file */
    if (b->len > 0 && write_file(strLocalFilePath, b->data, b->len)) return 1;
    stream_done(nIndex, hWnd);
    return 0;
}

/* Running the job. */
int HM_DebugLoadC2dParam(int nIndex) { return present(nIndex) ? 0 : 1; }
int HM_DebugPause(int nIndex) { return present(nIndex) ? 0 : 1; }
int HM_DebugContinueRun(int nIndex) { return present(nIndex) ? 0 : 1; }

int HM_DebugReset(int nIndex)
{
    if (!present(nIndex)) return 1;
    end_job();
    return 0;
}

/* The job of run number arg: after RUN_MS it is done, unless it was ended or started again since. */
static void* run_job(void* arg)
{
    struct timespec t = { 0, RUN_MS * 1000000L };
    int current;
    nanosleep(&t, NULL);
    pthread_mutex_lock(&lock);
    current = card.run == (int)(intptr_t)arg;
    if (current) { card.executing = 0; card.progress = 100; }
    pthread_mutex_unlock(&lock);
    if (current) {
        post(card.streamWnd, MSG_EXEC_PROGRESS, 100, 0);
        post(card.streamWnd, MSG_DEBUG_HALT, 0, 0);
    }
    return NULL;
}

int HM_DebugEnterExecMode(int nIndex)
{
    pthread_t job;
    int run;
    if (!present(nIndex)) return 1;
    pthread_mutex_lock(&lock);
    run = card.executing ? -1 : ++card.run;
    card.executing = 1;
    pthread_mutex_unlock(&lock);
    if (run != -1 && pthread_create(&job, NULL, run_job, (void*)(intptr_t)run) == 0) pthread_detach(job);
    return 0;
}

int HM_QueryExecProcess(int nIndex)
{
    if (!present(nIndex)) return 1;
    post(card.streamWnd, MSG_EXEC_PROGRESS, card.progress, nIndex);
    return 0;
}
