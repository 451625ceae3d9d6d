/*
 * Stand-in for cid.dll, the caller-id box's library (not here). It hands the console the records
 * a caller-id box gives ("<line>,<kind>,<number>,<MM/dd HH:mm>"), one a call, read from a file or a
 * named pipe that a run writes lines to. The path comes from the environment variable CID_KAYNAK.
 * Built with the system compiler (cc -shared -fPIC) into libcid.so; IxdaTia.exe.config maps cid.dll to it.
 */
#include <fcntl.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

static int fd = -1;
static char tampon[4096];
static size_t dolu = 0;
static char kayit[1024];

/* Opens the record source once; returns a status text the caller frees (Mono frees with free()). */
char *CidStart(void)
{
    const char *yol = getenv("CID_KAYNAK");
    if (fd < 0 && yol && *yol)
        fd = open(yol, O_RDONLY | O_NONBLOCK);
    return strdup(fd < 0 ? "CID kaynak yok" : "CID hazir");
}

/* The next whole record line (without the line end), or "" when none has come yet. */
const char *CidData(void)
{
    if (fd < 0) return "";
    ssize_t n = read(fd, tampon + dolu, sizeof tampon - 1 - dolu);
    if (n > 0) dolu += n;
    char *son = memchr(tampon, '\n', dolu);
    if (!son) { if (dolu == sizeof tampon - 1) dolu = 0; return ""; }
    size_t uzun = son - tampon;
    if (uzun >= sizeof kayit) uzun = sizeof kayit - 1;
    memcpy(kayit, tampon, uzun);
    kayit[uzun] = 0;
    if (uzun && kayit[uzun - 1] == '\r') kayit[uzun - 1] = 0;
    dolu -= son + 1 - tampon;
    memmove(tampon, son + 1, dolu);
    return kayit;
}
