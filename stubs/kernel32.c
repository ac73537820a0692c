/* Stand-in for kernel32.dll under Mono on Linux, built by stubs.targets; a Windows build uses the
 * real DLL. It holds GetPrivateProfileStringW alone, the call of Program.OnRenamed: a small working
 * reader of the INI file that its last argument names, read as UTF-8. Strings are UTF-16. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <wctype.h>

typedef uint16_t WCHAR;

/* Compares the n units at a with the terminated string b, without regard to case. */
static int same(const WCHAR *a, size_t n, const WCHAR *b)
{
    size_t i;
    for (i = 0; i < n; i++)
        if (!b[i] || towlower(a[i]) != towlower(b[i])) return 0;
    return b[i] == 0;
}

static void trim(const WCHAR **s, const WCHAR **e)
{
    while (*s < *e && iswspace(**s)) (*s)++;
    while (*e > *s && iswspace((*e)[-1])) (*e)--;
}

/* Reads the whole file into UTF-16 units; NULL when it cannot be opened. */
static WCHAR *load(const WCHAR *name, size_t *count)
{
    char path[4096];
    size_t p = 0, size, i = 0, n = 0;
    for (; *name && p < sizeof path - 4; name++)
    {
        uint32_t c = *name;
        if (c >= 0xD800 && c < 0xDC00 && name[1] >= 0xDC00 && name[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++name - 0xDC00);
        if (c < 0x80) path[p++] = c;
        else if (c < 0x800) { path[p++] = 0xC0 | c >> 6; path[p++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { path[p++] = 0xE0 | c >> 12; path[p++] = 0x80 | (c >> 6 & 0x3F); path[p++] = 0x80 | (c & 0x3F); }
        else { path[p++] = 0xF0 | c >> 18; path[p++] = 0x80 | (c >> 12 & 0x3F); path[p++] = 0x80 | (c >> 6 & 0x3F); path[p++] = 0x80 | (c & 0x3F); }
    }
    path[p] = 0;

    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    size = ftell(f);
    rewind(f);
    unsigned char *b = malloc(size + 1);
    WCHAR *text = malloc((size + 1) * sizeof(WCHAR));
    size = fread(b, 1, size, f);
    fclose(f);

    if (size >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF) i = 3;
    while (i < size)
    {
        uint32_t c = b[i];
        int k, extra = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (extra && i + extra < size)
        {
            c &= 0x3F >> extra;
            for (k = 1; k <= extra; k++) c = c << 6 | (b[i + k] & 0x3F);
        }
        else extra = 0;
        i += 1 + extra;
        if (c >= 0x10000) { text[n++] = 0xD800 + ((c - 0x10000) >> 10); text[n++] = 0xDC00 + (c & 0x3FF); }
        else text[n++] = c;
    }
    free(b);
    *count = n;
    return text;
}

/* Section and key match without regard to case, and the value is trimmed. The default comes back
 * when the file, the section or the key is missing. At most size-1 units are copied, then a 0;
 * the count copied is returned. */
uint32_t GetPrivateProfileStringW(const WCHAR *app, const WCHAR *key, const WCHAR *def,
                                  WCHAR *out, uint32_t size, const WCHAR *file)
{
    static const WCHAR empty[1] = { 0 };
    const WCHAR *value = def ? def : empty, *end = value;
    size_t count = 0;
    WCHAR *text = file ? load(file, &count) : NULL;
    const WCHAR *line = text, *stop = text + count;
    int inSection = 0;
    uint32_t n = 0;

    while (*end) end++;
    while (text && line < stop)
    {
        const WCHAR *eol = line, *s = line, *e, *eq;
        while (eol < stop && *eol != '\n') eol++;
        e = eol;
        trim(&s, &e);
        if (s < e && *s == '[')
        {
            const WCHAR *close = ++s;
            while (close < e && *close != ']') close++;
            trim(&s, &close);
            inSection = app && same(s, close - s, app);
        }
        else if (inSection && key)
        {
            const WCHAR *k = s, *ke;
            for (eq = s; eq < e && *eq != '='; eq++);
            ke = eq;
            trim(&k, &ke);
            if (eq < e && same(k, ke - k, key))
            {
                value = eq + 1;
                end = e;
                trim(&value, &end);
                break;
            }
        }
        line = eol + 1;
    }

    if (size)
    {
        for (; value + n < end && n < size - 1; n++) out[n] = value[n];
        out[n] = 0;
    }
    free(text);
    return n;
}
