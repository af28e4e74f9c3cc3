/* Stand-in for Windows' kernel32 profile API, for running Web_Client under Mono on Linux.
 * Only GetPrivateProfileStringW and WritePrivateProfileStringW, as BookMarkIni and ConfigIni
 * call them (CharSet.Unicode: strings and the buffer are UTF-16), working on a real .ini file
 * kept in UTF-8. Section and key names match without regard to case; '\' in a path is a
 * separator. Built as libkernel32.so beside the assemblies by Web_Client.csproj (not on Windows). */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <uchar.h>

static char *to_utf8(const char16_t *s)
{
    if (!s) return NULL;
    size_t n = 0;
    while (s[n]) n++;
    char *out = malloc(n * 3 + 1), *o = out;
    for (size_t i = 0; i < n; i++) {
        unsigned c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) *o++ = c;
        else if (c < 0x800) { *o++ = 0xC0 | c >> 6; *o++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *o++ = 0xE0 | c >> 12; *o++ = 0x80 | (c >> 6 & 0x3F); *o++ = 0x80 | (c & 0x3F); }
        else { *o++ = 0xF0 | c >> 18; *o++ = 0x80 | (c >> 12 & 0x3F); *o++ = 0x80 | (c >> 6 & 0x3F); *o++ = 0x80 | (c & 0x3F); }
    }
    *o = 0;
    return out;
}

/* Copies UTF-8 text into a UTF-16 buffer of size units, terminator included; returns units copied. */
static int to_utf16(const char *s, char16_t *buf, int size)
{
    const unsigned char *p = (const unsigned char *)s;
    int n = 0;
    if (size <= 0) return 0;
    while (*p) {
        unsigned c = *p++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more) c &= 0x3F >> more;
        for (; more && (*p & 0xC0) == 0x80; more--) c = c << 6 | (*p++ & 0x3F);
        int units = c >= 0x10000 ? 2 : 1;
        if (n + units > size - 1) break;
        if (units == 2) { c -= 0x10000; buf[n++] = 0xD800 + (c >> 10); buf[n++] = 0xDC00 + (c & 0x3FF); }
        else buf[n++] = c;
    }
    buf[n] = 0;
    return n;
}

static char *file_path(const char16_t *path)
{
    char *p = to_utf8(path);
    for (char *c = p; *c; c++) if (*c == '\\') *c = '/';
    return p;
}

typedef struct { char **line; int count; } Lines;

static Lines read_lines(const char *path)
{
    Lines l = { NULL, 0 };
    FILE *f = fopen(path, "r");
    if (!f) return l;
    char *text = NULL;
    size_t cap = 0;
    while (getline(&text, &cap, f) >= 0) {
        text[strcspn(text, "\r\n")] = 0;
        l.line = realloc(l.line, (l.count + 1) * sizeof(char *));
        l.line[l.count++] = strdup(text);
    }
    free(text);
    fclose(f);
    return l;
}

static void free_lines(Lines *l)
{
    for (int i = 0; i < l->count; i++) free(l->line[i]);
    free(l->line);
}

/* Copies the trimmed text between from and to into a new string. */
static char *trimmed(const char *from, const char *to)
{
    while (from < to && isspace((unsigned char)*from)) from++;
    while (to > from && isspace((unsigned char)to[-1])) to--;
    return strndup(from, to - from);
}

/* The section's name when the line is a section header, else NULL. */
static char *section_of(const char *line)
{
    const char *s = line + strspn(line, " \t"), *e = strchr(s, ']');
    return *s == '[' && e ? trimmed(s + 1, e) : NULL;
}

static int is_section(const char *line, const char *name)
{
    char *s = section_of(line);
    int match = s && strcasecmp(s, name) == 0;
    free(s);
    return match;
}

static int is_key(const char *line, const char *name)
{
    const char *eq = strchr(line, '=');
    if (!eq) return 0;
    char *k = trimmed(line, eq);
    int match = strcasecmp(k, name) == 0;
    free(k);
    return match;
}

/* Finds the section: its header line, and the line after its last one. */
static int find_section(Lines *l, const char *section, int *end)
{
    for (int i = 0; i < l->count; i++) {
        if (!is_section(l->line[i], section)) continue;
        for (*end = i + 1; *end < l->count; (*end)++) {
            char *s = section_of(l->line[*end]);
            free(s);
            if (s) break;
        }
        return i;
    }
    return -1;
}

static int find_key(Lines *l, int start, int end, const char *key)
{
    for (int i = start + 1; i < end; i++)
        if (is_key(l->line[i], key)) return i;
    return -1;
}

int GetPrivateProfileStringW(const char16_t *section, const char16_t *key, const char16_t *def,
                             char16_t *retVal, int size, const char16_t *filePath)
{
    char *path = file_path(filePath), *s = to_utf8(section), *k = to_utf8(key), *value = NULL;
    Lines l = read_lines(path);
    int end, start = find_section(&l, s, &end);
    int at = start < 0 ? -1 : find_key(&l, start, end, k);
    if (at >= 0) {
        char *line = l.line[at];
        value = trimmed(strchr(line, '=') + 1, line + strlen(line));
    } else {
        value = def ? to_utf8(def) : strdup("");
    }
    int n = to_utf16(value, retVal, size);
    free(value); free(k); free(s); free(path);
    free_lines(&l);
    return n;
}

long WritePrivateProfileStringW(const char16_t *section, const char16_t *key, const char16_t *val,
                                const char16_t *filePath)
{
    char *path = file_path(filePath), *s = to_utf8(section), *k = to_utf8(key), *v = to_utf8(val);
    Lines l = read_lines(path);
    int end, start = find_section(&l, s, &end), from = -1, to = -1;
    char *added = NULL;
    if (start >= 0 && !k) {                    /* null key: the whole section goes */
        from = start; to = end;
    } else if (start >= 0) {
        int at = find_key(&l, start, end, k);
        if (at >= 0) { from = at; to = at + 1; }
        else { while (end > start + 1 && l.line[end - 1][strspn(l.line[end - 1], " \t")] == 0) end--; from = to = end; }
        if (v && asprintf(&added, "%s=%s", k, v) < 0) added = NULL;
        if (!v && at < 0) from = to = -1;      /* null value: the key goes, if it is there */
    } else if (k && v) {                       /* a new section at the end */
        from = to = l.count;
        if (asprintf(&added, "[%s]\n%s=%s", s, k, v) < 0) added = NULL;
    }
    long ok = 1;
    if (from >= 0) {
        FILE *f = fopen(path, "w");
        if (f) {
            for (int i = 0; i < l.count; i++) {
                if (i == from && added) fprintf(f, "%s\n", added);
                if (i < from || i >= to) fprintf(f, "%s\n", l.line[i]);
            }
            if (from == l.count && added) fprintf(f, "%s\n", added);
            ok = fclose(f) == 0;
        } else {
            ok = 0;
        }
    }
    free(added); free(v); free(k); free(s); free(path);
    free_lines(&l);
    return ok;
}
