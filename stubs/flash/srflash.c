/*
 * Stands in for the module maker's native flashing libraries SrSerialFlash.dll, SrXE50Flash.dll and
 * SrZExxFlash.dll (not to be had): one shared library, mapped to those three names by <dllmap> lines
 * in the program's .config, exporting only the functions the flashing managers import.
 *
 * It does the real work: opens the serial port (SR_init_COM) or uses the window's socket, reads the
 * firmware (S-record S1/S2/S3, Intel HEX types 00/01/02/04, a .tlt file byte by byte) into 256-byte
 * pages, sends them to the device stand-in's bootloader mode (stubs/device/mode_bootloader.py),
 * writes the progress and fills the per-module records from the device's answers.
 *
 * The wire protocol to the bootloader is this project's own (the maker's is not known): frames both
 * ways are  A5 op lenLo lenHi payload... sum  (sum = low byte of all bytes before it); a reply has
 * op + 0x80.
 *   45 enter  kind, target, max modules (2)     -> family (2 ASCII), count (2), count x address
 *   57 page   page number (2), 256 data bytes   -> one status per module of the enter reply (00 ok)
 *   44 done   number of pages (2)               -> count x (address, final code)
 *   58 escape target                            -> 1 status
 * kind: 0/1/2 = SR_program's module type, 3 = XE (11-char serial target), 4 = ZExx (8-byte
 * destination, then 8-byte source). Addresses are 11 bytes for XE, 8 for the others.
 * Return codes are those of FlashingMgr.MappingError.
 */
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <termios.h>
#include <unistd.h>

#define OPENCOM_ERR (-5)
#define SETATTRCOM_ERR (-6)
#define ADDRSIZE_ERR (-7)
#define DATASIZE_ERR (-8)
#define WRTCOMMAND_ERR (-10)
#define RDRESPONSE_ERR (-11)
#define WRNRESPONSE_ERR (-12)
#define OPENFILE_ERR (-13)
#define MODULETYPE_ERR (-17)
#define CHECKSUM_ERR (-20)

#define PAGE 256
#define MAX_IMAGE (16 * 1024 * 1024)
#define REPLY_MS 1000   /* wait for one reply */
#define SR_RETRIES 2    /* SR_program has no retries argument */

enum { OP_ENTER = 0x45, OP_PAGE = 0x57, OP_DONE = 0x44, OP_ESCAPE = 0x58 };
enum { KIND_XE = 3, KIND_ZEXX = 4 };

static int last_fd = -1;

/* ---- the link: a tty or the window's socket (left as found: flags, options, open) ---- */

static long now_ms(void)
{
    struct timeval tv;
    gettimeofday(&tv, NULL);
    return tv.tv_sec * 1000L + tv.tv_usec / 1000;
}

static int link_write(int fd, const uint8_t *buf, int len)
{
    while (len > 0) {
        ssize_t w = send(fd, buf, len, MSG_NOSIGNAL);
        if (w < 0 && errno == ENOTSOCK)
            w = write(fd, buf, len);
        if (w < 0) {
            if (errno == EINTR || errno == EAGAIN) {
                usleep(1000);
                continue;
            }
            return -1;
        }
        buf += w;
        len -= w;
    }
    return 0;
}

/* Reads len bytes before the deadline; returns the count read. */
static int link_read(int fd, uint8_t *buf, int len, long deadline)
{
    int got = 0;
    while (got < len) {
        long left = deadline - now_ms();
        if (left <= 0)
            break;
        struct pollfd p = { fd, POLLIN, 0 };
        int r = poll(&p, 1, (int)left);
        if (r < 0 && errno == EINTR)
            continue;
        if (r <= 0)
            break;
        ssize_t n = read(fd, buf + got, len - got);
        if (n < 0 && (errno == EINTR || errno == EAGAIN))
            continue;
        if (n <= 0)
            break;
        got += n;
    }
    return got;
}

static void link_drain(int fd)
{
    uint8_t junk[512];
    while (link_read(fd, junk, sizeof junk, now_ms() + 50) > 0)
        ;
}

static int send_frame(int fd, uint8_t op, const uint8_t *payload, int len)
{
    uint8_t *f = malloc(len + 5);
    uint8_t sum = 0;
    int i, r;
    f[0] = 0xA5;
    f[1] = op;
    f[2] = len & 0xFF;
    f[3] = (len >> 8) & 0xFF;
    memcpy(f + 4, payload, len);
    for (i = 0; i < len + 4; i++)
        sum += f[i];
    f[len + 4] = sum;
    r = link_write(fd, f, len + 5);
    free(f);
    return r;
}

/* Waits for the reply to op; returns its payload length, -1 on no reply, -2 on a bad one. */
static int read_reply(int fd, uint8_t op, uint8_t *payload, int max)
{
    long deadline = now_ms() + REPLY_MS;
    uint8_t h[4], sum;
    int len, i;
    do {
        if (link_read(fd, h, 1, deadline) != 1)
            return -1;
    } while (h[0] != 0xA5);
    if (link_read(fd, h + 1, 3, deadline) != 3)
        return -1;
    len = h[2] | (h[3] << 8);
    if (h[1] != (uint8_t)(op + 0x80) || len > max)
        return -2;
    if (link_read(fd, payload, len, deadline) != len || link_read(fd, &sum, 1, deadline) != 1)
        return -1;
    for (i = 0; i < 4; i++)
        sum -= h[i];
    for (i = 0; i < len; i++)
        sum -= payload[i];
    return sum == 0 ? len : -2;
}

/* One request with retries; returns the reply length or the error code. */
static int exchange(int fd, uint8_t op, const uint8_t *req, int len, uint8_t *reply, int max, int retries)
{
    int r = -1, t;
    for (t = 0; t <= retries; t++) {
        if (send_frame(fd, op, req, len) != 0)
            return WRTCOMMAND_ERR;
        r = read_reply(fd, op, reply, max);
        if (r >= 0)
            return r;
    }
    return r == -2 ? WRNRESPONSE_ERR : RDRESPONSE_ERR;
}

/* ---- the firmware file into pages ---- */

struct image {
    uint8_t *data;   /* from base, gaps FF */
    uint8_t *used;   /* per page: holds data */
    uint32_t base, end;
};

static int hexval(const char *s, int n, uint32_t *v)
{
    int i;
    *v = 0;
    for (i = 0; i < n; i++) {
        char c = s[i];
        int d = c >= '0' && c <= '9' ? c - '0' : c >= 'A' && c <= 'F' ? c - 'A' + 10 : c >= 'a' && c <= 'f' ? c - 'a' + 10 : -1;
        if (d < 0)
            return -1;
        *v = (*v << 4) | d;
    }
    return 0;
}

struct chunk { uint32_t addr; int len; uint8_t bytes[256]; };

static int put(struct chunk **list, int *n, int *cap, uint32_t addr, const uint8_t *b, int len)
{
    if (*n == *cap) {
        *cap = *cap ? *cap * 2 : 64;
        *list = realloc(*list, *cap * sizeof **list);
    }
    (*list)[*n].addr = addr;
    (*list)[*n].len = len;
    memcpy((*list)[*n].bytes, b, len);
    (*n)++;
    return 0;
}

/* Decodes one record line's hex pairs; returns the byte count or -1. */
static int line_bytes(const char *s, uint8_t *out, int max)
{
    int n = 0;
    uint32_t v;
    while (s[0] && s[0] != '\r' && s[0] != '\n') {
        if (n == max || hexval(s, 2, &v) != 0)
            return -1;
        out[n++] = v;
        s += 2;
    }
    return n;
}

static int read_image(const char *path, int crypt, struct image *img)
{
    FILE *f = fopen(path, "rb");
    struct chunk *list = NULL;
    int n = 0, cap = 0, i, ret = 0;
    uint32_t lo = 0xFFFFFFFF, hi = 0, upper = 0;
    char line[1100];
    uint8_t b[520];

    if (!f)
        return OPENFILE_ERR;
    if (crypt) {
        /* .tlt: encrypted by the maker's tool; its bytes are sent as they are */
        size_t r;
        uint32_t addr = 0;
        while ((r = fread(b, 1, 256, f)) > 0) {
            put(&list, &n, &cap, addr, b, (int)r);
            addr += r;
        }
    } else {
        while (ret == 0 && fgets(line, sizeof line, f)) {
            int len, k, sum = 0;
            if (line[0] == '\r' || line[0] == '\n' || line[0] == 0)
                continue;
            if (line[0] == 'S') {
                int alen = line[1] == '1' ? 2 : line[1] == '2' ? 3 : line[1] == '3' ? 4 : 0;
                len = line_bytes(line + 2, b, sizeof b);
                if (len < 2 || b[0] != len - 1) {
                    ret = CHECKSUM_ERR;
                    break;
                }
                for (k = 0; k < len; k++)
                    sum += b[k];
                if ((sum & 0xFF) != 0xFF) {
                    ret = CHECKSUM_ERR;
                    break;
                }
                if (alen && len - 2 > alen) {
                    uint32_t addr = 0;
                    for (k = 0; k < alen; k++)
                        addr = (addr << 8) | b[1 + k];
                    put(&list, &n, &cap, addr, b + 1 + alen, len - 2 - alen);
                }
            } else if (line[0] == ':') {
                len = line_bytes(line + 1, b, sizeof b);
                if (len < 5 || b[0] != len - 5) {
                    ret = CHECKSUM_ERR;
                    break;
                }
                for (k = 0; k < len; k++)
                    sum += b[k];
                if ((sum & 0xFF) != 0) {
                    ret = CHECKSUM_ERR;
                    break;
                }
                if (b[3] == 0x00 && b[0] > 0)
                    put(&list, &n, &cap, upper + ((b[1] << 8) | b[2]), b + 4, b[0]);
                else if (b[3] == 0x01)
                    break;
                else if (b[3] == 0x02)
                    upper = ((b[4] << 8) | b[5]) << 4;
                else if (b[3] == 0x04)
                    upper = ((b[4] << 8) | b[5]) << 16;
            } else {
                ret = CHECKSUM_ERR;
            }
        }
    }
    fclose(f);
    if (ret == 0 && n == 0)
        ret = DATASIZE_ERR;
    if (ret != 0) {
        free(list);
        return ret;
    }
    for (i = 0; i < n; i++) {
        if (list[i].addr < lo)
            lo = list[i].addr;
        if (list[i].addr + list[i].len > hi)
            hi = list[i].addr + list[i].len;
    }
    img->base = lo & ~(uint32_t)(PAGE - 1);
    img->end = (hi + PAGE - 1) & ~(uint32_t)(PAGE - 1);
    if (img->end - img->base > MAX_IMAGE) {
        free(list);
        return ADDRSIZE_ERR;
    }
    img->data = malloc(img->end - img->base);
    img->used = calloc((img->end - img->base) / PAGE, 1);
    memset(img->data, 0xFF, img->end - img->base);
    for (i = 0; i < n; i++) {
        uint32_t off = list[i].addr - img->base;
        int k;
        memcpy(img->data + off, list[i].bytes, list[i].len);
        for (k = 0; k < list[i].len; k++)
            img->used[(off + k) / PAGE] = 1;
    }
    free(list);
    return 0;
}

static void free_image(struct image *img)
{
    free(img->data);
    free(img->used);
}

/* ---- one flashing run ---- */

struct run {
    int fd, kind, max_modules, retries, max_pages;
    const uint8_t *target;  /* 11 chars (XE), 16 bytes dst + src (ZExx), none (serial) */
    int target_len;
    int *pct;
    int *n;           /* modules answering, NULL for SR_program */
    uint8_t *records; /* n x (address, code) */
    int addr_len;
    uint8_t final_code;  /* SR_program: the one module's code */
};

static int flash(struct run *r, const char *fw, int crypt)
{
    struct image img;
    uint8_t req[PAGE + 32], reply[4096], *addrs;
    int ret, count, pages = 0, sent = 0, p, i, len;
    uint32_t npages;

    *r->pct = 0;
    if (r->n)
        *r->n = 0;
    link_drain(r->fd);
    ret = read_image(fw, crypt, &img);
    if (ret != 0)
        return ret;
    npages = (img.end - img.base) / PAGE;
    for (p = 0; p < (int)npages; p++)
        pages += img.used[p];
    if ((r->max_pages && pages > r->max_pages) || npages > 0xFFFF) {
        free_image(&img);
        return DATASIZE_ERR;
    }

    req[0] = r->kind;
    memcpy(req + 1, r->target, r->target_len);
    req[1 + r->target_len] = r->max_modules & 0xFF;
    req[2 + r->target_len] = (r->max_modules >> 8) & 0xFF;
    len = exchange(r->fd, OP_ENTER, req, r->target_len + 3, reply, sizeof reply, r->retries);
    if (len == RDRESPONSE_ERR && r->n) {
        /* nobody answered: the run took place, with no module */
        free_image(&img);
        return 0;
    }
    if (len < 0) {
        free_image(&img);
        return len;
    }
    count = len >= 4 ? reply[2] | (reply[3] << 8) : -1;
    if (count < 0 || len != 4 + count * r->addr_len) {
        free_image(&img);
        return WRNRESPONSE_ERR;
    }
    if (!r->n && (count != 1 || memcmp(reply, r->kind == 2 ? "TY" : "ZE", 2) != 0)) {
        free_image(&img);
        return count == 0 ? RDRESPONSE_ERR : MODULETYPE_ERR;
    }
    if (count > r->max_modules)
        count = r->max_modules;
    if (count == 0) {
        free_image(&img);
        return 0;
    }
    addrs = malloc(count * r->addr_len);
    memcpy(addrs, reply + 4, count * r->addr_len);

    for (p = 0; p < (int)npages; p++) {
        int t, ok = 0;
        if (!img.used[p])
            continue;
        req[0] = p & 0xFF;
        req[1] = (p >> 8) & 0xFF;
        memcpy(req + 2, img.data + p * PAGE, PAGE);
        for (t = 0; t <= r->retries && !ok; t++) {
            if (send_frame(r->fd, OP_PAGE, req, PAGE + 2) != 0) {
                ret = WRTCOMMAND_ERR;
                break;
            }
            len = read_reply(r->fd, OP_PAGE, reply, sizeof reply);
            if (len < 0)
                continue;
            ok = 1;
            for (i = 0; i < len; i++)
                if (reply[i] != 0)
                    ok = 0;   /* a module missed it: sent again while retries last */
            if (t == r->retries || ok)
                ok = 2;       /* answered: counts as acknowledged */
        }
        if (ret != 0)
            break;
        if (!ok) {
            ret = RDRESPONSE_ERR;
            break;
        }
        sent++;
        *r->pct = sent * 100 / pages;
    }

    if (ret == 0) {
        req[0] = pages & 0xFF;
        req[1] = (pages >> 8) & 0xFF;
        len = exchange(r->fd, OP_DONE, req, 2, reply, sizeof reply, r->retries);
        if (len < 0)
            ret = len;
        else if (len < count * (r->addr_len + 1))
            ret = WRNRESPONSE_ERR;
    }
    if (ret == 0) {
        if (r->n) {
            memcpy(r->records, reply, count * (r->addr_len + 1));
            *r->n = count;
        } else {
            r->final_code = reply[r->addr_len];
        }
    } else if (r->n) {
        /* the device stopped answering: the modules of the enter reply, each marked AA */
        for (i = 0; i < count; i++) {
            memcpy(r->records + i * (r->addr_len + 1), addrs + i * r->addr_len, r->addr_len);
            r->records[i * (r->addr_len + 1) + r->addr_len] = 0xAA;
        }
        *r->n = count;
    }
    free(addrs);
    free_image(&img);
    return ret;
}

/* ---- the exported functions ---- */

/* The COM number names the device through the pattern in SRFLASH_PORT (default /dev/ttyUSB%d). */
int SR_init_COM(int com, intptr_t *h)
{
    char name[256];
    const char *pattern = getenv("SRFLASH_PORT");
    struct termios t;
    int fd;

    /* the managers' hComm.Close() does not close a descriptor opened here under Mono */
    if (last_fd >= 0)
        close(last_fd);
    last_fd = -1;
    snprintf(name, sizeof name, pattern && *pattern ? pattern : "/dev/ttyUSB%d", com);
    fd = open(name, O_RDWR | O_NOCTTY);
    if (fd < 0)
        return OPENCOM_ERR;
    if (tcgetattr(fd, &t) != 0) {
        close(fd);
        return SETATTRCOM_ERR;
    }
    cfmakeraw(&t);
    t.c_cflag &= ~(CSTOPB | PARENB | CRTSCTS);
    t.c_cflag |= CS8 | CLOCAL | CREAD;
    t.c_cc[VMIN] = 0;
    t.c_cc[VTIME] = 0;
    cfsetispeed(&t, B115200);
    cfsetospeed(&t, B115200);
    if (tcsetattr(fd, TCSANOW, &t) != 0) {
        close(fd);
        return SETATTRCOM_ERR;
    }
    last_fd = fd;
    *h = fd;
    return 0;
}

int SR_program(const char *fw, intptr_t h, int module_type, int *pct)
{
    struct run r = { 0 };
    int ret;
    *pct = 0;
    if (module_type < 0 || module_type > 2)
        return MODULETYPE_ERR;
    r.fd = (int)h;
    r.kind = module_type;
    r.max_modules = 1;
    r.retries = SR_RETRIES;
    r.pct = pct;
    r.addr_len = 8;
    ret = flash(&r, fw, 0);
    if (ret == 0 && r.final_code != 0)
        ret = WRNRESPONSE_ERR;
    return ret;
}

static int xe_program(intptr_t fd, const char *serial, const char *fw, int max_pages, int *pct, uint8_t crypt,
                      uint8_t retries, int max_modules, int *n, uint8_t *report)
{
    struct run r = { 0 };
    *pct = 0;
    *n = 0;
    if (strlen(serial) != 11)
        return ADDRSIZE_ERR;
    r.fd = (int)fd;
    r.kind = KIND_XE;
    r.target = (const uint8_t *)serial;
    r.target_len = 11;
    r.max_modules = max_modules;
    r.retries = retries;
    r.max_pages = max_pages;
    r.pct = pct;
    r.n = n;
    r.records = report;
    r.addr_len = 11;
    return max_modules <= 0 ? 0 : flash(&r, fw, crypt);
}

int SR_program_XE50_OTA(const char *serial, const char *fw, intptr_t h, int maxHexPagNum, int *pct, uint8_t crypt,
                        uint8_t max_retries, int max_modules, int *n, uint8_t *report)
{
    return xe_program(h, serial, fw, maxHexPagNum, pct, crypt, max_retries, max_modules, n, report);
}

int SR_program_XE50_OTA_sck(const char *serial, const char *fw, intptr_t sock, int maxHexPagNum, int *pct, uint8_t crypt,
                            uint8_t max_retries, int max_modules, int *n, uint8_t *report)
{
    return xe_program(sock, serial, fw, maxHexPagNum, pct, crypt, max_retries, max_modules, n, report);
}

/* Writes 11 bytes: the family of the first module answering (2 ASCII), then zeros; all zero when
   none answers. */
static int xe_enter(intptr_t fd, const char *serial, int max_modules, int *n, uint8_t *answer)
{
    uint8_t req[16], reply[4096];
    int len;
    memset(answer, 0, 11);
    *n = 0;
    if (strlen(serial) != 11)
        return ADDRSIZE_ERR;
    link_drain((int)fd);
    req[0] = KIND_XE;
    memcpy(req + 1, serial, 11);
    req[12] = max_modules & 0xFF;
    req[13] = (max_modules >> 8) & 0xFF;
    len = exchange((int)fd, OP_ENTER, req, 14, reply, sizeof reply, 0);
    if (len < 0)
        return len;
    if (len < 4)
        return WRNRESPONSE_ERR;
    *n = reply[2] | (reply[3] << 8);
    if (*n > max_modules)
        *n = max_modules;
    if (*n > 0)
        memcpy(answer, reply, 2);
    return 0;
}

static int xe_escape(intptr_t fd, const char *serial)
{
    uint8_t reply[16];
    int len;
    if (strlen(serial) != 11)
        return ADDRSIZE_ERR;
    link_drain((int)fd);
    len = exchange((int)fd, OP_ESCAPE, (const uint8_t *)serial, 11, reply, sizeof reply, 0);
    return len < 0 ? len : (len == 1 && reply[0] == 0 ? 0 : WRNRESPONSE_ERR);
}

int enter_flashing_mode(intptr_t h, const char *serial, int max_modules, int *n, uint8_t *answer)
{
    return xe_enter(h, serial, max_modules, n, answer);
}

int enter_flashing_mode_sck(intptr_t sock, const char *serial, int max_modules, int *n, uint8_t *answer)
{
    return xe_enter(sock, serial, max_modules, n, answer);
}

int escape_flashing_mode(intptr_t h, const char *serial)
{
    return xe_escape(h, serial);
}

int escape_flashing_mode_sck(intptr_t sock, const char *serial)
{
    return xe_escape(sock, serial);
}

static int zexx_program(const uint8_t *dst, const uint8_t *src, const char *fw, intptr_t fd, int module_type,
                        int device_type, int *pct, uint8_t retries, int max_modules, int *n, uint8_t *results)
{
    struct run r = { 0 };
    uint8_t target[16];
    *pct = 0;
    *n = 0;
    if (module_type != 1 || device_type < 1 || device_type > 4)
        return MODULETYPE_ERR;
    memcpy(target, dst, 8);
    memcpy(target + 8, src, 8);
    r.fd = (int)fd;
    r.kind = KIND_ZEXX;
    r.target = target;
    r.target_len = 16;
    r.max_modules = max_modules;
    r.retries = retries;
    r.pct = pct;
    r.n = n;
    r.records = results;
    r.addr_len = 8;
    return max_modules <= 0 ? 0 : flash(&r, fw, 0);
}

int SR_program_ZExx_OTA(const uint8_t *dst, const uint8_t *src, const char *fw, intptr_t h, int module_type,
                        int device_type, int *pct, uint8_t max_retries, int max_modules, int *n, uint8_t *results)
{
    return zexx_program(dst, src, fw, h, module_type, device_type, pct, max_retries, max_modules, n, results);
}

int SR_program_ZExx_OTA_sck(const uint8_t *dst, const uint8_t *src, const char *fw, intptr_t sock, int module_type,
                            int device_type, int *pct, uint8_t max_retries, int max_modules, int *n, uint8_t *results)
{
    return zexx_program(dst, src, fw, sock, module_type, device_type, pct, max_retries, max_modules, n, results);
}

/* ---- imported but not called by the managers today ---- */

/* The text stays the library's: the caller copies it and frees nothing. */
const char *SR_get_dll_version(void)
{
    return "srflash stand-in 1.0";
}

/* The attached XE module, already in its bootloader, flashed alone (no records). */
int SR_program_XE50(const char *fw, intptr_t h, int *pct, uint8_t crypt)
{
    int n = 0, ret;
    uint8_t report[12];
    ret = xe_program(h, "00000000000", fw, 512, pct, crypt, SR_RETRIES, 1, &n, report);
    if (ret == 0 && n == 0)
        ret = RDRESPONSE_ERR;
    else if (ret == 0 && report[11] != 0)
        ret = WRNRESPONSE_ERR;
    return ret;
}

/* 0 while the socket is connected. */
int SR_CHECK_SOCK(intptr_t sock)
{
    struct sockaddr_storage peer;
    socklen_t len = sizeof peer;
    return getpeername((int)sock, (struct sockaddr *)&peer, &len) == 0 ? 0 : RDRESPONSE_ERR;
}
