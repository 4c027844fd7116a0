/*
 * Stand-in for the quote receiver driver "[dll]OnStock.dll" (a device feed that sends live quotes
 * and history to a window). It cannot be had here, so this small Linux shared object takes its
 * place: built by stubs/Stubs.csproj under the same file name and loaded by DllHelper (dlopen).
 *
 * Exports (C ABI): Socket_Init(hWnd, msg, workFlag), Socket_Quit(hWnd), Socket_Setup(hide),
 * Socket_GetDriverInfo(type, buf).
 *
 * Socket_Init reads the quote file named by the environment variable ONSTOCK_QUOTES; without it
 * (or when the file cannot be read) there is no device and Init returns 0. Otherwise a thread
 * sends the file's batches to hWnd as message msg (WParam the packet family, LParam a ReceiveData
 * block), one message at a time, each handled before the next is sent as with SendMessage.
 * Under Mono the thread joins the runtime through its embedding API and calls
 * Control.FromHandle(hWnd).Invoke(XplatUI.SendMessage, ...): XplatUI.SendMessage alone, from a
 * foreign thread, only queues the message and returns at once, while the block must stay valid
 * until the window has read it. Socket_Quit stops the feed; the library is linked nodelete, so
 * unloading it never pulls code from under a thread that is finishing.
 *
 * Quote file: plain text, one record a line, fields separated by blanks; '#' starts a comment.
 * MARKET is SH or SZ, CODE the stock code ('-' for an empty code, which the program skips),
 * DATE is yyyymmdd (15:00 local time) or yyyymmddhhmm.
 *   Q MARKET CODE NAME DATE LASTCLOSE OPEN HIGH LOW NEW VOLUME AMOUNT [up to 20 more numbers:
 *     buy price 1-5, buy volume 1-5, sell price 1-5, sell volume 1-5]       real-time quote
 *   D MARKET CODE DATE OPEN HIGH LOW CLOSE VOLUME AMOUNT                    day bar
 *   M MARKET CODE DATE PRICE VOLUME AMOUNT                                  minute trade
 *   T MARKET CODE DATE PRICE VOLUME AMOUNT                                  tick trade (RCV_FENBIDATA)
 *   X MARKET CODE DATE GIVE PEI PEIPRICE PROFIT                             ex-rights record
 *   B MARKET CODE TEXT...                   one line of the stock's base (F10) text
 *   P MILLISECONDS                          pause the feed
 * NAME is copied as is (no blanks, at most 31 bytes). Consecutive lines of one kind make one
 * packet (file packets: a head record starts each stock, so keep one stock's lines together);
 * a line of another kind, a pause or a blank line ends the packet. A code may appear only once
 * in a packet: separate two quotes of one code by a blank line or a pause. Base text is sent as one
 * file "<CODE>.txt" per run of B lines of one stock.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <time.h>
#include <unistd.h>

#define RCV_REPORT 0x3F001234
#define RCV_FILEDATA 0x3F001235
#define RCV_FENBIDATA 0x3F001301
#define FILE_HISTORY_EX 2
#define FILE_MINUTE_EX 4
#define FILE_POWER_EX 6
#define FILE_BASE_EX 0x1000

/* ReceiveData as Marshal.PtrToStructure reads it in the running process (natural alignment, so
 * the pointer sits at offset 288 on 64-bit and 284 on 32-bit). */
typedef struct {
    int32_t wDataType, nPacketNum, dwAttrib, dwLen, dwSerialNoorTime;
    char szFileName[260];
    int32_t bDISK;
    void *pData;
} ReceiveData;

#pragma pack(push, 1)
typedef struct {                    /* 158 bytes, read by the program at pData + 158*i - 2 */
    uint16_t cbSize;
    int32_t time;
    uint16_t market;
    char label[10];
    char name[32];
    float lastClose, open, high, low, newPrice, volume, amount;
    float buyPrice[3], buyVolume[3], sellPrice[3], sellVolume[3];
    float buyPrice4, buyVolume4, sellPrice4, sellVolume4;
    float buyPrice5, buyVolume5, sellPrice5, sellVolume5;
} ReportPack;
typedef struct { uint32_t tag; uint16_t market; char label[10]; } FileHead;
typedef struct { int32_t time; float open, high, low, close, volume, amount; uint16_t advance, decline; } HistoryPack;
typedef struct { int32_t time; float price, volume, amount; } MinutePack;
typedef struct { int32_t time; float give, pei, peiPrice, profit; } PowerPack;
#pragma pack(pop)

/* Mono embedding API, looked up in the running process. */
typedef void *(*fn_p)(void);
typedef void *(*fn_pp)(void *);
typedef void *(*fn_ppp)(void *, void *);
typedef void *(*fn_pppp)(void *, void *, void *);
typedef void *(*fn_class_from_name)(void *, const char *, const char *);
typedef void *(*fn_method_from_name)(void *, const char *, int);
typedef void *(*fn_invoke)(void *, void *, void **, void **);
typedef void *(*fn_array_new)(void *, void *, uintptr_t);
typedef char *(*fn_array_addr)(void *, int, uintptr_t);
typedef void (*fn_set_ref)(void *, void *, void *);

static volatile int generation;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

typedef struct {
    int gen;
    void *hWnd;
    unsigned msg;
    char *path;
    /* runtime objects for sending */
    void *domain, *form, *sender, *intptrClass, *msgClass, *objectClass;
    fn_invoke invoke;
    fn_pppp box;
    fn_array_new arrayNew;
    fn_array_addr arrayAddr;
    fn_set_ref setRef;
    void *controlInvoke;
} Feed;

static void *sym(const char *name)
{
    return dlsym(RTLD_DEFAULT, name);
}

/* A block below 2 GB: the program casts data pointers to int. */
static void *low_alloc(size_t size)
{
    int flags = MAP_PRIVATE | MAP_ANONYMOUS;
#ifdef MAP_32BIT
    flags |= MAP_32BIT;
#endif
    for (uintptr_t hint = 0x10000000; hint + size < 0x7FFFFFFF; hint += 0x1000000) {
        void *p = mmap((void *)hint, size, PROT_READ | PROT_WRITE, flags, -1, 0);
        if (p == MAP_FAILED)
            continue;
        if ((uintptr_t)p + size < 0x7FFFFFFF)
            return p;
        munmap(p, size);
    }
    return NULL;
}

static uint16_t market_word(const char *m)
{
    if (strcmp(m, "SH") == 0) return 0x4853;
    if (strcmp(m, "SZ") == 0) return 0x5A53;
    return 0;
}

static int32_t parse_time(const char *s)
{
    struct tm tm;
    memset(&tm, 0, sizeof(tm));
    if (sscanf(s, "%4d%2d%2d%2d%2d", &tm.tm_year, &tm.tm_mon, &tm.tm_mday, &tm.tm_hour, &tm.tm_min) < 5) {
        tm.tm_hour = 15;
        tm.tm_min = 0;
    }
    tm.tm_year -= 1900;
    tm.tm_mon -= 1;
    tm.tm_isdst = -1;
    return (int32_t)mktime(&tm);
}

/* Sends one block; returns 0 when the feed should stop. */
static int send_block(Feed *f, int family, ReceiveData *rd)
{
    if (f->gen != generation)
        return 0;
    intptr_t wp = family, lp = (intptr_t)rd;
    int msg = (int)f->msg;
    void *args = f->arrayNew(f->domain, f->objectClass, 4);
    void *vals[4] = { f->box(f->domain, f->intptrClass, &f->hWnd), f->box(f->domain, f->msgClass, &msg),
                      f->box(f->domain, f->intptrClass, &wp), f->box(f->domain, f->intptrClass, &lp) };
    for (int i = 0; i < 4; i++)
        f->setRef(args, f->arrayAddr(args, sizeof(void *), i), vals[i]);
    void *params[2] = { f->sender, args }, *exc = NULL;
    f->invoke(f->controlInvoke, f->form, params, &exc);
    return exc == NULL;
}

/* One packet under construction. */
typedef struct {
    char kind;                      /* 'Q', 'D', 'M', 'T', 'X', 'B' or 0 */
    char market[8], code[10];
    int count;
    size_t used, cap;
    char *data;
} Packet;

static void put(Packet *p, const void *rec, size_t size)
{
    if (p->used + size > p->cap) {
        p->cap = (p->cap + size) * 2;
        p->data = realloc(p->data, p->cap);
    }
    memcpy(p->data + p->used, rec, size);
    p->used += size;
    p->count++;
}

static int flush(Feed *f, Packet *p)
{
    int ok = 1;
    if (p->kind && p->count > 0) {
        size_t size = 512 + p->used;
        char *block = low_alloc(size);
        ReceiveData *rd = (ReceiveData *)block;
        int family = RCV_FILEDATA;
        if (block == NULL)
            return 0;
        rd->pData = block + 384;
        memcpy(rd->pData, p->data, p->used);
        rd->nPacketNum = p->count;
        rd->dwLen = (int32_t)p->used;
        switch (p->kind) {
        case 'Q': family = RCV_REPORT; break;
        case 'D': rd->wDataType = FILE_HISTORY_EX; break;
        case 'M': rd->wDataType = FILE_MINUTE_EX; break;
        case 'T': family = RCV_FENBIDATA; break;
        case 'X': rd->wDataType = FILE_POWER_EX; break;
        case 'B':
            rd->wDataType = FILE_BASE_EX;
            rd->nPacketNum = 1;
            rd->dwAttrib = market_word(p->market);
            snprintf(rd->szFileName, sizeof(rd->szFileName), "%s.txt", p->code);
            break;
        }
        ok = send_block(f, family, rd);
        munmap(block, size);
    }
    p->kind = 0;
    p->count = 0;
    p->used = 0;
    p->market[0] = p->code[0] = 0;
    return ok;
}

/* Adds a head record (in a slot of the packet's record size) when the stock changes. */
static void head(Packet *p, const char *market, const char *code, size_t slot)
{
    if (p->count > 0 && strcmp(p->market, market) == 0 && strcmp(p->code, code) == 0)
        return;
    char rec[32];
    FileHead h = { 0xFFFFFFFF, market_word(market), { 0 } };
    memset(rec, 0, sizeof(rec));
    strcpy(h.label, code);
    memcpy(rec, &h, sizeof(h));
    put(p, rec, slot);
}

static void feed_file(Feed *f)
{
    FILE *in = fopen(f->path, "r");
    char line[1024];
    Packet p;
    memset(&p, 0, sizeof(p));
    if (in == NULL)
        return;
    while (fgets(line, sizeof(line), in)) {
        char *hash = strchr(line, '#');
        char kind = 0, market[8] = "", code[10] = "", text[1024] = "", date[16] = "";
        float v[27];
        int n;
        if (hash) *hash = 0;
        line[strcspn(line, "\r\n")] = 0;
        if (sscanf(line, " %c", &kind) < 1) {
            if (!flush(f, &p)) break;
            continue;
        }
        if (kind == 'P') {
            if (!flush(f, &p)) break;
            usleep(1000 * atoi(line + 1));
            continue;
        }
        if (sscanf(line, " %*c %7s %9s", market, code) < 2)
            continue;
        if (strcmp(code, "-") == 0)
            code[0] = 0;
        if (kind == 'B' && p.kind == 'B' && (strcmp(p.market, market) || strcmp(p.code, code)))
            if (!flush(f, &p)) break;
        if (kind != p.kind && !flush(f, &p))
            break;
        p.kind = kind;
        memset(v, 0, sizeof(v));
        if (kind == 'Q') {
            ReportPack r;
            memset(&r, 0, sizeof(r));
            n = sscanf(line, " %*c %*s %*s %31s %15s %f %f %f %f %f %f %f %f %f %f %f %f %f %f %f %f %f %f %f %f %f %f %f %f %f %f %f",
                       r.name, date, &v[0], &v[1], &v[2], &v[3], &v[4], &v[5], &v[6], &v[7], &v[8], &v[9], &v[10], &v[11],
                       &v[12], &v[13], &v[14], &v[15], &v[16], &v[17], &v[18], &v[19], &v[20], &v[21], &v[22], &v[23],
                       &v[24], &v[25], &v[26]);
            if (n < 9) continue;
            r.cbSize = sizeof(r);
            r.time = parse_time(date);
            r.market = market_word(market);
            strcpy(r.label, code);
            r.lastClose = v[0]; r.open = v[1]; r.high = v[2]; r.low = v[3];
            r.newPrice = v[4]; r.volume = v[5]; r.amount = v[6];
            for (int i = 0; i < 3; i++) {
                r.buyPrice[i] = v[7 + i]; r.buyVolume[i] = v[12 + i];
                r.sellPrice[i] = v[17 + i]; r.sellVolume[i] = v[22 + i];
            }
            r.buyPrice4 = v[10]; r.buyPrice5 = v[11]; r.buyVolume4 = v[15]; r.buyVolume5 = v[16];
            r.sellPrice4 = v[20]; r.sellPrice5 = v[21]; r.sellVolume4 = v[25]; r.sellVolume5 = v[26];
            put(&p, &r, sizeof(r));
        } else if (kind == 'D') {
            HistoryPack h;
            memset(&h, 0, sizeof(h));
            if (sscanf(line, " %*c %*s %*s %15s %f %f %f %f %f %f", date, &h.open, &h.high, &h.low, &h.close, &h.volume, &h.amount) < 7)
                continue;
            h.time = parse_time(date);
            head(&p, market, code, sizeof(h));
            put(&p, &h, sizeof(h));
        } else if (kind == 'M' || kind == 'T') {
            MinutePack m;
            if (sscanf(line, " %*c %*s %*s %15s %f %f %f", date, &m.price, &m.volume, &m.amount) < 4)
                continue;
            m.time = parse_time(date);
            head(&p, market, code, sizeof(m));
            put(&p, &m, sizeof(m));
        } else if (kind == 'X') {
            PowerPack x;
            if (sscanf(line, " %*c %*s %*s %15s %f %f %f %f", date, &x.give, &x.pei, &x.peiPrice, &x.profit) < 5)
                continue;
            x.time = parse_time(date);
            head(&p, market, code, sizeof(x));
            put(&p, &x, sizeof(x));
        } else if (kind == 'B') {
            if (sscanf(line, " %*c %*s %*s %1023[^\n]", text) < 1)
                text[0] = 0;
            strcat(text, "\n");
            put(&p, text, strlen(text));
        } else {
            p.kind = 0;
            continue;
        }
        strcpy(p.market, market);
        strcpy(p.code, code);
    }
    flush(f, &p);
    free(p.data);
    fclose(in);
}

static void *feed_thread(void *arg)
{
    Feed *f = arg;
    fn_pp attach = (fn_pp)sym("mono_thread_attach");
    fn_pp imageLoaded = (fn_pp)sym("mono_image_loaded");
    fn_class_from_name fromName = (fn_class_from_name)sym("mono_class_from_name");
    fn_method_from_name method = (fn_method_from_name)sym("mono_class_get_method_from_name");
    fn_pp classType = (fn_pp)sym("mono_class_get_type");
    fn_ppp typeObject = (fn_ppp)sym("mono_type_get_object");
    fn_pppp methodObject = (fn_pppp)sym("mono_method_get_object");
    fn_p corlib = (fn_p)sym("mono_get_corlib");
    fn_p intptrClass = (fn_p)sym("mono_get_intptr_class");
    fn_p objectClass = (fn_p)sym("mono_get_object_class");
    fn_p threadCurrent = (fn_p)sym("mono_thread_current");
    fn_pp detach = (fn_pp)sym("mono_thread_detach");
    void *thread, *swf, *exc = NULL, *xplat, *background, *args[2];
    int yes = 1;

    f->invoke = (fn_invoke)sym("mono_runtime_invoke");
    f->box = (fn_pppp)sym("mono_value_box");
    f->arrayNew = (fn_array_new)sym("mono_array_new");
    f->arrayAddr = (fn_array_addr)sym("mono_array_addr_with_size");
    f->setRef = (fn_set_ref)sym("mono_gc_wbarrier_set_arrayref");
    thread = attach(f->domain);
    /* Like a driver's own thread, this one must not keep the program from exiting. */
    background = method(fromName(corlib(), "System.Threading", "Thread"), "set_IsBackground", 1);
    args[0] = &yes;
    f->invoke(background, threadCurrent(), args, &exc);

    swf = imageLoaded("System.Windows.Forms");
    if (swf != NULL) {
        void *control = fromName(swf, "System.Windows.Forms", "Control");
        void *delegateClass = fromName(swf, "System.Windows.Forms", "XplatUIX11/WndProcDelegate");
        xplat = fromName(swf, "System.Windows.Forms", "XplatUI");
        f->msgClass = fromName(swf, "System.Windows.Forms", "Msg");
        f->intptrClass = intptrClass();
        f->objectClass = objectClass();
        f->controlInvoke = method(control, "Invoke", 2);
        args[0] = &f->hWnd;
        exc = NULL;
        f->form = f->invoke(method(control, "FromHandle", 1), NULL, args, &exc);
        if (f->form != NULL && delegateClass != NULL) {
            /* Delegate.CreateDelegate(typeof(WndProcDelegate), XplatUI.SendMessage) */
            args[0] = typeObject(f->domain, classType(delegateClass));
            args[1] = methodObject(f->domain, method(xplat, "SendMessage", 4), xplat);
            exc = NULL;
            f->sender = f->invoke(method(fromName(corlib(), "System", "Delegate"), "CreateDelegate", 2), NULL, args, &exc);
            if (f->sender != NULL)
                feed_file(f);
        }
    }
    detach(thread);
    free(f->path);
    free(f);
    return NULL;
}

int Socket_Init(void *hWnd, unsigned msg, int workFlag)
{
    const char *path = getenv("ONSTOCK_QUOTES");
    pthread_t th;
    Feed *f;
    (void)workFlag;
    if (path == NULL || access(path, R_OK) != 0 || sym("mono_thread_attach") == NULL)
        return 0;
    f = calloc(1, sizeof(Feed));
    pthread_mutex_lock(&lock);
    f->gen = ++generation;
    pthread_mutex_unlock(&lock);
    /* The window lives in the caller's application domain (a test runner may use another). */
    f->domain = ((fn_p)sym("mono_domain_get"))();
    f->hWnd = hWnd;
    f->msg = msg;
    f->path = strdup(path);
    if (pthread_create(&th, NULL, feed_thread, f) != 0) {
        free(f->path);
        free(f);
        return 0;
    }
    pthread_detach(th);
    return 1;
}

int Socket_Quit(void *hWnd)
{
    (void)hWnd;
    pthread_mutex_lock(&lock);
    generation++;
    pthread_mutex_unlock(&lock);
    return 1;
}

int Socket_Setup(int hide)
{
    (void)hide;
    return 1;
}

int Socket_GetDriverInfo(int type, char *buf)
{
    (void)type;
    /* The caller's buffer holds 16 characters. */
    strcpy(buf, "OnStock stub");
    return (int)strlen(buf);
}
