/* Stand-in for Trackmfc_DLL.dll, which 021's MarkPreviewForm uses to disassemble a UDM job and
 * simulate the beam for the preview. It does the work: it reads the job that 013's
 * HM_DAL_UdmGenerator writes (256-byte header with verify code 0x5A5AA5A5 and the instruction and
 * data section addresses; 8-byte instructions, opcode in byte 1; data operands are offsets into the
 * data section), walks the instruction section in order and follows the beam through the moves:
 * Mark 0x40 and Jump 0x41 (x in the first slot, y and z in the next), Line2D 0x70, polylines 0x71
 * (count in bytes 2-3, x y z a per vertex), BSpline 0x77 (through its vertices) and Bezier 0x78
 * (count in byte 3), Raster 0x79 (its start to end line), the jump line 0x7B, and the circle 0x72
 * (centre, start angle, radius, direction), arc 0x73 (centre, radius, start angle, sweep
 * counter-clockwise) and ellipse 0x74 (centre, start angle, semi-axes, direction, axis angle), angles
 * in degrees, each entered with a jump to its start. Control flow is not executed, so a repeated block
 * is drawn once.
 *
 * UDM_DeAsm_SetFilePath names the job (the debug-info file is not used); UDM_DeAsm_SetDrawValue sets
 * the step between simulated points (job units, mm); thread_UDM_DeAsm simulates and returns the
 * number of points, or -1 when the job can't be read; UDM_SimCall_Data copies them to the caller's
 * buffer, four floats each: x, y, z, and a (1 while the laser marks, 0 on jumps). */
#include <math.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { float x, y, z, a; } SimPoint;

static char binFile[4096];
static double step;
static SimPoint* points;
static int count, capacity;
static SimPoint beam;

void UDM_DeAsm_SetFilePath(const char* stBinFile, const char* stDebugInfoFile)
{
    size_t i;
    for (i = 0; stBinFile && stBinFile[i] && i < sizeof binFile - 1; i++)
        binFile[i] = stBinFile[i] == '\\' ? '/' : stBinFile[i];
    binFile[i] = 0;
}

void UDM_DeAsm_SetDrawValue(double value) { step = value; }

static void add(float x, float y, float z, float a)
{
    if (count == capacity) {
        capacity = capacity ? capacity * 2 : 1024;
        points = (SimPoint*)realloc(points, capacity * sizeof *points);
    }
    points[count].x = x; points[count].y = y; points[count].z = z; points[count].a = a;
    count++;
}

/* The beam moves to (x, y, z), marking or not, leaving a point every step along the way. */
static void move(float x, float y, float z, int laser)
{
    double d = sqrt((x - beam.x) * (x - beam.x) + (y - beam.y) * (y - beam.y) + (z - beam.z) * (z - beam.z));
    int n = step > 0 ? (int)ceil(d / step) : 1;
    for (int k = 1; k < n; k++) {
        double t = (double)k / n;
        add((float)(beam.x + (x - beam.x) * t), (float)(beam.y + (y - beam.y) * t), (float)(beam.z + (z - beam.z) * t), (float)laser);
    }
    add(x, y, z, (float)laser);
    beam.x = x; beam.y = y; beam.z = z;
}

static uint32_t u32(const unsigned char* p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }
static float f32(const unsigned char* p) { uint32_t u = u32(p); float f; memcpy(&f, &u, sizeof f); return f; }

/* The beam goes round the ellipse centred at d (semi-axes ra, rb, turned by rot) from angle start
 * through sweep degrees: a jump to the start, then marked chords no longer than a step. */
static void around(const unsigned char* d, float ra, float rb, double rot, double start, double sweep)
{
    double c = cos(rot * M_PI / 180), sn = sin(rot * M_PI / 180);
    int n = step > 0 ? (int)ceil((ra > rb ? ra : rb) * fabs(sweep) * M_PI / 180 / step) : 64;
    if (n < 1) n = 1;
    for (int k = 0; k <= n; k++) {
        double t = (start + sweep * k / n) * M_PI / 180, x = ra * cos(t), y = rb * sin(t);
        move((float)(f32(d) + x * c - y * sn), (float)(f32(d + 4) + x * sn + y * c), f32(d + 8), k > 0);
    }
}

int thread_UDM_DeAsm(void)
{
    FILE* f = fopen(binFile, "rb");
    unsigned char* job;
    long len;
    uint32_t ins, insLen, dat, datLen;
    count = 0;
    beam.x = beam.y = beam.z = 0;
    if (!f) return -1;
    fseek(f, 0, SEEK_END);
    len = ftell(f);
    fseek(f, 0, SEEK_SET);
    job = (unsigned char*)malloc(len > 0 ? len : 1);
    if (len < 256 || fread(job, 1, len, f) != (size_t)len || u32(job) != 0x5A5AA5A5u) { fclose(f); free(job); return -1; }
    fclose(f);
    ins = u32(job + 16); insLen = u32(job + 20); dat = u32(job + 24); datLen = u32(job + 28);
    if ((uint64_t)ins + insLen > (uint64_t)len || (uint64_t)dat + datLen > (uint64_t)len) { free(job); return -1; }

    for (uint32_t pc = 0; pc + 8 <= insLen; pc += 8) {
        const unsigned char* s = job + ins + pc;
        uint32_t field = s[2] | s[3] << 8, off = u32(s + 4);
        const unsigned char* d = job + dat + off;
        uint32_t n = 0, size = 0;   /* data: n vertices of size bytes */
        switch (s[1]) {
        case 0x40: case 0x41:
            if (pc + 16 > insLen) break;
            move(f32(s + 4), f32(s + 8), f32(s + 12), s[1] == 0x40);
            pc += 8;
            break;
        case 0x70: case 0x7B: n = 2; size = 16; break;
        case 0x71: n = field; size = 16; break;
        case 0x77: case 0x78: n = s[3]; size = 16; break;
        case 0x79: n = 2; size = 16; break;
        case 0x72: case 0x73: case 0x74:
            if ((uint64_t)off + (s[1] == 0x74 ? 36 : 28) > datLen) break;
            if (s[1] == 0x72) around(d, f32(d + 20), f32(d + 20), 0, f32(d + 16), u32(d + 24) ? -360 : 360);
            else if (s[1] == 0x73) around(d, f32(d + 16), f32(d + 16), 0, f32(d + 20), f32(d + 24));
            else around(d, f32(d + 20), f32(d + 24), f32(d + 32), f32(d + 16), u32(d + 28) ? -360 : 360);
            break;
        }
        if (n == 0 || (uint64_t)off + (uint64_t)n * size > datLen) continue;
        move(f32(d), f32(d + 4), f32(d + 8), 0);
        if (s[1] == 0x78) {
            /* One Bezier curve of degree n - 1, by de Casteljau, in 64 pieces. */
            float px[256], py[256], pz[256];
            for (int t = 1; t <= 64; t++) {
                for (uint32_t i = 0; i < n; i++) { px[i] = f32(d + i * 16); py[i] = f32(d + i * 16 + 4); pz[i] = f32(d + i * 16 + 8); }
                for (uint32_t r = n - 1; r > 0; r--)
                    for (uint32_t i = 0; i < r; i++) {
                        float u = t / 64.0f;
                        px[i] += (px[i + 1] - px[i]) * u; py[i] += (py[i + 1] - py[i]) * u; pz[i] += (pz[i + 1] - pz[i]) * u;
                    }
                move(px[0], py[0], pz[0], 1);
            }
        }
        else
            for (uint32_t i = 1; i < n; i++) move(f32(d + i * size), f32(d + i * size + 4), f32(d + i * size + 8), s[1] != 0x7B);
    }
    free(job);
    return count;
}

void UDM_SimCall_Data(void* pudmData)
{
    if (pudmData && count) memcpy(pudmData, points, count * sizeof *points);
}
