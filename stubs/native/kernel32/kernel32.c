/* Stand-in for the kernel32.dll calls the code makes (Mono serves only CopyMemory and its kin):
 * MulDiv (019's and 004's glyph code) and the INI file calls GetPrivateProfileString and
 * WritePrivateProfileString (001's AxisConfig.cfg, 008), which read and write the file as Windows
 * does: sections and keys match without regard to case, spaces around them and around the value are
 * dropped, a value in double quotes loses them; writing a NULL value deletes the key and a NULL key
 * the section; a file or section that is missing is made, and the file keeps its line ends. Strings are UTF-8 (the callers' Ansi);
 * backslashes in paths are taken as slashes. */
#include <ctype.h>
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

int MulDiv(int nNumber, int nNumerator, int nDenominator)
{
    double r;
    if (nDenominator == 0) return -1;
    r = round((double)nNumber * nNumerator / nDenominator);
    return r > 2147483647.0 || r < -2147483648.0 ? -1 : (int)r;
}

typedef struct { char** lines; int count, crlf; } Ini;

static void unix_path(const char* path, char* out, size_t size)
{
    size_t i;
    for (i = 0; path[i] && i < size - 1; i++) out[i] = path[i] == '\\' ? '/' : path[i];
    out[i] = 0;
}

static void load(const char* path, Ini* ini)
{
    char p[4096], buf[8192];
    FILE* f;
    ini->lines = NULL; ini->count = ini->crlf = 0;
    unix_path(path, p, sizeof p);
    if (!(f = fopen(p, "r"))) return;
    while (fgets(buf, sizeof buf, f)) {
        if (strchr(buf, '\r')) ini->crlf = 1;
        buf[strcspn(buf, "\r\n")] = 0;
        ini->lines = (char**)realloc(ini->lines, (ini->count + 1) * sizeof *ini->lines);
        ini->lines[ini->count++] = strdup(buf);
    }
    fclose(f);
}

static void release(Ini* ini)
{
    for (int i = 0; i < ini->count; i++) free(ini->lines[i]);
    free(ini->lines);
}

/* Trims s in place; returns its first non-space character. */
static char* trim(char* s)
{
    char* e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

/* If line i opens a section, its name (trimmed, into name) and 1. */
static int section_of(const Ini* ini, int i, char* name, size_t size)
{
    char buf[8192], *s, *e;
    strncpy(buf, ini->lines[i], sizeof buf - 1); buf[sizeof buf - 1] = 0;
    s = trim(buf);
    if (*s != '[' || !(e = strchr(s, ']'))) return 0;
    *e = 0;
    strncpy(name, trim(s + 1), size - 1); name[size - 1] = 0;
    return 1;
}

/* The line of section (-1 if none); *end gets the line after its last. */
static int find_section(const Ini* ini, const char* section, int* end)
{
    char name[1024];
    int start = -1;
    for (int i = 0; i < ini->count; i++)
        if (section_of(ini, i, name, sizeof name)) {
            if (start >= 0) { *end = i; return start; }
            if (strcasecmp(name, section) == 0) start = i;
        }
    *end = ini->count;
    return start;
}

/* The line of key between from and to (-1 if none); value gets its value. */
static int find_key(const Ini* ini, int from, int to, const char* key, char* value, size_t size)
{
    char buf[8192], *eq, *v;
    size_t n;
    for (int i = from; i < to; i++) {
        strncpy(buf, ini->lines[i], sizeof buf - 1); buf[sizeof buf - 1] = 0;
        if (!(eq = strchr(buf, '='))) continue;
        *eq = 0;
        if (strcasecmp(trim(buf), key) != 0) continue;
        v = trim(eq + 1);
        n = strlen(v);
        if (n >= 2 && v[0] == '"' && v[n - 1] == '"') { v[n - 1] = 0; v++; }
        if (value) { strncpy(value, v, size - 1); value[size - 1] = 0; }
        return i;
    }
    return -1;
}

int GetPrivateProfileString(const char* section, const char* key, const char* def, char* retVal, int size, const char* filePath)
{
    Ini ini;
    char value[8192];
    int start, end, n;
    if (size <= 0) return 0;
    load(filePath, &ini);
    strncpy(value, def ? def : "", sizeof value - 1); value[sizeof value - 1] = 0;
    if (section && key && (start = find_section(&ini, section, &end)) >= 0)
        find_key(&ini, start + 1, end, key, value, sizeof value);
    release(&ini);
    n = (int)strlen(value);
    if (n > size - 1) n = size - 1;
    memcpy(retVal, value, n);
    retVal[n] = 0;
    return n;
}

int WritePrivateProfileString(const char* section, const char* key, const char* value, const char* filePath)
{
    Ini ini;
    char p[4096], line[8192], blank[8192];
    FILE* f;
    int start, end, at, i;
    if (!section) return 0;
    load(filePath, &ini);
    start = find_section(&ini, section, &end);
    if (!key || !value) {
        /* Delete the section, or the key. */
        int from = key ? find_key(&ini, start + 1, end, key, NULL, 0) : start, to = key ? from + 1 : end;
        if (start >= 0 && from >= 0) {
            for (i = from; i < to; i++) free(ini.lines[i]);
            memmove(ini.lines + from, ini.lines + to, (ini.count - to) * sizeof *ini.lines);
            ini.count -= to - from;
        }
    }
    else {
        snprintf(line, sizeof line, "%s=%s", key, value);
        at = start >= 0 ? find_key(&ini, start + 1, end, key, NULL, 0) : -1;
        if (at >= 0) { free(ini.lines[at]); ini.lines[at] = strdup(line); }
        else {
            if (start < 0) {
                char head[1024];
                snprintf(head, sizeof head, "[%s]", section);
                ini.lines = (char**)realloc(ini.lines, (ini.count + 1) * sizeof *ini.lines);
                ini.lines[ini.count++] = strdup(head);
                end = ini.count;
            }
            /* After the section's last non-blank line. */
            while (end > 0 && *trim(strcpy(blank, ini.lines[end - 1])) == 0) end--;
            ini.lines = (char**)realloc(ini.lines, (ini.count + 1) * sizeof *ini.lines);
            memmove(ini.lines + end + 1, ini.lines + end, (ini.count - end) * sizeof *ini.lines);
            ini.lines[end] = strdup(line);
            ini.count++;
        }
    }
    unix_path(filePath, p, sizeof p);
    if (!(f = fopen(p, "w"))) { release(&ini); return 0; }
    for (i = 0; i < ini.count; i++) fprintf(f, ini.crlf ? "%s\r\n" : "%s\n", ini.lines[i]);
    release(&ini);
    return fclose(f) == 0;
}
