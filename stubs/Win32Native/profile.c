/* Stand-in for Windows' kernel32 INI-file functions (GetPrivateProfileStringA, WritePrivateProfileStringA) that
   part 005's RWIniHelper calls: the same plain "[section]" / "key=value" files, names compared without case. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <sys/stat.h>

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = '\0';
    return s;
}

/* Reads the whole file; NULL when it cannot be read (or is no file, such as a folder). */
static char *read_all(const char *file)
{
    FILE *f = fopen(file, "rb");
    long n;
    char *buf;
    struct stat st;
    if (!f) return NULL;
    if (fstat(fileno(f), &st) != 0 || !S_ISREG(st.st_mode)) { fclose(f); return NULL; }
    fseek(f, 0, SEEK_END);
    n = ftell(f);
    fseek(f, 0, SEEK_SET);
    buf = malloc((size_t)n + 1);
    n = (long)fread(buf, 1, (size_t)n, f);
    buf[n] = '\0';
    fclose(f);
    return buf;
}

/* Section header name of line (trimmed copy in out), or 0 when the line is no header. */
static int section_of(const char *line, char *out, size_t outlen)
{
    char tmp[1024], *t, *end;
    snprintf(tmp, sizeof tmp, "%s", line);
    t = trim(tmp);
    if (*t != '[' || !(end = strchr(t, ']'))) return 0;
    *end = '\0';
    snprintf(out, outlen, "%s", trim(t + 1));
    return 1;
}

/* Key of a "key=value" line (trimmed copy in out), or 0 when the line has no '='. */
static int key_of(const char *line, char *out, size_t outlen)
{
    char tmp[1024], *eq;
    snprintf(tmp, sizeof tmp, "%s", line);
    if (!(eq = strchr(tmp, '='))) return 0;
    *eq = '\0';
    snprintf(out, outlen, "%s", trim(tmp));
    return 1;
}

/* DWORD GetPrivateProfileStringA(LPCSTR, LPCSTR, LPCSTR, LPSTR, DWORD, LPCSTR): the value, else the default. */
int GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret, int size, const char *file)
{
    char *buf = read_all(file), *line, *save = NULL, name[1024];
    const char *value = def ? def : "";
    int in_section = 0;
    char found[1024];
    if (buf && section && key)
    {
        for (line = strtok_r(buf, "\r\n", &save); line; line = strtok_r(NULL, "\r\n", &save))
        {
            if (section_of(line, name, sizeof name))
                in_section = strcasecmp(name, section) == 0;
            else if (in_section && key_of(line, name, sizeof name) && strcasecmp(name, key) == 0)
            {
                snprintf(found, sizeof found, "%s", trim(strchr(line, '=') + 1));
                value = found;
                break;
            }
        }
    }
    if (size > 0)
    {
        snprintf(ret, (size_t)size, "%s", value);
    }
    free(buf);
    return size > 0 ? (int)strlen(ret) : 0;
}

/* BOOL WritePrivateProfileStringA(LPCSTR, LPCSTR, LPCSTR, LPCSTR): sets key=value in section (a NULL value
   removes the key), adding the section at the end and the key at the end of its section when missing. */
long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    char *buf = read_all(file), *p, *next, name[1024];
    FILE *f;
    int in_section = 0, section_seen = 0, done = 0;
    if (!section || !key) { free(buf); return 0; }
    if (!(f = fopen(file, "wb"))) { free(buf); return 0; }
    for (p = buf; p && *p; p = next)
    {
        size_t len = strcspn(p, "\r\n");
        char line[1024];
        next = p + len;
        if (*next == '\r') next++;
        if (*next == '\n') next++;
        snprintf(line, sizeof line, "%.*s", (int)len, p);
        if (section_of(line, name, sizeof name))
        {
            if (in_section && !done && value) { fprintf(f, "%s=%s\r\n", key, value); done = 1; }
            in_section = strcasecmp(name, section) == 0;
            section_seen |= in_section;
        }
        else if (in_section && !done && key_of(line, name, sizeof name) && strcasecmp(name, key) == 0)
        {
            if (value) fprintf(f, "%s=%s\r\n", key, value);
            done = 1;
            continue;
        }
        fprintf(f, "%s\r\n", line);
    }
    if (!done && value)
    {
        if (!section_seen) fprintf(f, "[%s]\r\n", section);
        fprintf(f, "%s=%s\r\n", key, value);
    }
    fclose(f);
    free(buf);
    return 1;
}
