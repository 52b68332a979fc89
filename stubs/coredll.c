/*
 * Stand-in for coredll, the Windows CE kernel library of the Nomad / Recon handhelds, which
 * DL4m calls through DllImport("coredll"), ("coredll.dll") and ("CoreDll.dll"). Built by
 * src/DL4m.csproj with gcc into libcoredll.so next to DL4m.exe; DL4m.exe.config maps the
 * "CoreDll.dll" spelling to it.
 *
 * No power event ever comes on this machine: a wait on a message queue lasts its timeout and
 * answers WAIT_TIMEOUT, and a read finds nothing. A wait on a set event answers at once.
 * SetSystemPowerState answers and never reboots; there is no task bar window to find.
 */
#include <pthread.h>
#include <stdint.h>
#include <string.h>
#include <sys/time.h>
#include <time.h>

#define WAIT_OBJECT_0 0
#define WAIT_TIMEOUT 0x102
#define WAIT_FAILED ((int)0xFFFFFFFF)
#define INFINITE (-1)
#define EVENT_RESET 2
#define EVENT_SET 3

typedef struct {
    uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;

typedef struct {
    uint32_t dwSize, dwFlags, dwMaxMessages, cbMaxMessage;
    int32_t bReadAccess;
} MSGQUEUEOPTIONS;

/* Kernel objects: a handle is a number never given out twice, so a handle already closed
 * finds nothing instead of another object. */
enum { NONE, EVENT, QUEUE, NOTIFICATION };
#define SLOTS 256
static struct { intptr_t id; int type, manual, signaled; } objects[SLOTS];
static intptr_t last_id;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t changed = PTHREAD_COND_INITIALIZER;

static void *new_object(int type, int manual, int signaled)
{
    void *h = NULL;
    pthread_mutex_lock(&lock);
    for (int n = 0; n < SLOTS; n++) {
        intptr_t id = ++last_id;
        int i = id % SLOTS;
        if (objects[i].type == NONE) {
            objects[i].id = id;
            objects[i].type = type;
            objects[i].manual = manual;
            objects[i].signaled = signaled;
            h = (void *)id;
            break;
        }
    }
    pthread_mutex_unlock(&lock);
    return h;
}

/* Call with the lock held. */
static int find(void *h, int type)
{
    intptr_t id = (intptr_t)h;
    int i = id > 0 ? id % SLOTS : 0;
    if (id > 0 && objects[i].id == id && objects[i].type != NONE
        && (type == NONE || objects[i].type == type))
        return i;
    return -1;
}

static int close_object(void *h, int type)
{
    pthread_mutex_lock(&lock);
    int i = find(h, type);
    if (i >= 0) objects[i].type = NONE;
    pthread_mutex_unlock(&lock);
    return i >= 0;
}

/* Waits until the object is signaled or the time is up. A queue is never signaled here. */
static int wait_object(void *h, int dwMilliseconds, int type)
{
    struct timespec end;
    clock_gettime(CLOCK_REALTIME, &end);
    if (dwMilliseconds > 0) {
        end.tv_sec += dwMilliseconds / 1000;
        end.tv_nsec += (long)(dwMilliseconds % 1000) * 1000000L;
        if (end.tv_nsec >= 1000000000L) { end.tv_sec++; end.tv_nsec -= 1000000000L; }
    }
    int result = WAIT_FAILED;
    pthread_mutex_lock(&lock);
    for (;;) {
        int i = find(h, type);
        if (i < 0) break;
        if (objects[i].type == EVENT && objects[i].signaled) {
            if (!objects[i].manual) objects[i].signaled = 0;
            result = WAIT_OBJECT_0;
            break;
        }
        if (dwMilliseconds == 0) { result = WAIT_TIMEOUT; break; }
        int rc = dwMilliseconds == INFINITE ? pthread_cond_wait(&changed, &lock)
                                            : pthread_cond_timedwait(&changed, &lock, &end);
        if (rc != 0) { result = WAIT_TIMEOUT; break; }
    }
    pthread_mutex_unlock(&lock);
    return result;
}

uint32_t GetLocalTime(SYSTEMTIME *lpSystemTime)
{
    struct timeval tv;
    struct tm tm;
    gettimeofday(&tv, NULL);
    localtime_r(&tv.tv_sec, &tm);
    lpSystemTime->wYear = tm.tm_year + 1900;
    lpSystemTime->wMonth = tm.tm_mon + 1;
    lpSystemTime->wDayOfWeek = tm.tm_wday;
    lpSystemTime->wDay = tm.tm_mday;
    lpSystemTime->wHour = tm.tm_hour;
    lpSystemTime->wMinute = tm.tm_min;
    lpSystemTime->wSecond = tm.tm_sec;
    lpSystemTime->wMilliseconds = tv.tv_usec / 1000;
    return 0;
}

void SystemIdleTimerReset(void)
{
}

/* The performance counter counts microseconds of the monotonic clock. */
int QueryPerformanceFrequency(int64_t *lpFrequency)
{
    *lpFrequency = 1000000;
    return 1;
}

int QueryPerformanceCounter(int64_t *lpPerformanceCount)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    *lpPerformanceCount = (int64_t)ts.tv_sec * 1000000 + ts.tv_nsec / 1000;
    return 1;
}

void *CreateEvent(int dwReserved1, int bManualReset, int bInitialState, const char *Name)
{
    return new_object(EVENT, bManualReset, bInitialState);
}

int EventModify(void *hEvent, int func)
{
    pthread_mutex_lock(&lock);
    int i = find(hEvent, EVENT);
    if (i >= 0 && (func == EVENT_SET || func == EVENT_RESET)) {
        objects[i].signaled = func == EVENT_SET;
        pthread_cond_broadcast(&changed);
    } else {
        i = -1;
    }
    pthread_mutex_unlock(&lock);
    return i >= 0;
}

int WaitForSingleObject(void *hHandle, int dwMilliseconds)
{
    return wait_object(hHandle, dwMilliseconds, NONE);
}

int CloseHandle(void *h)
{
    return close_object(h, NONE);
}

void *CreateMsgQueue(const char *Name, MSGQUEUEOPTIONS *Options)
{
    return new_object(QUEUE, 0, 0);
}

/* No message ever comes: waits out the timeout and answers FALSE. */
int ReadMsgQueue(void *hMsgQ, void *lpBuffer, int cbBufferSize, int *lpNumberOfBytesRead,
                 int dwTimeout, int *pdwFlags)
{
    *lpNumberOfBytesRead = 0;
    *pdwFlags = 0;
    wait_object(hMsgQ, dwTimeout, QUEUE);
    return 0;
}

int CloseMsgQueue(void *hHandle)
{
    return close_object(hHandle, QUEUE);
}

void *RequestPowerNotifications(void *hMsgQ, int Flags)
{
    pthread_mutex_lock(&lock);
    int i = find(hMsgQ, QUEUE);
    pthread_mutex_unlock(&lock);
    return i >= 0 ? new_object(NOTIFICATION, 0, 0) : NULL;
}

void *StopPowerNotifications(void *hPowerNotif)
{
    return (void *)(intptr_t)close_object(hPowerNotif, NOTIFICATION);
}

int SetFileAttributes(const char *lpFileName, uint32_t dwFileAttributes)
{
    return 1;
}

/* Answers ERROR_SUCCESS; this machine is never reset. */
int SetSystemPowerState(const void *psState, int StateFlags, int Options)
{
    return 0;
}

void *FindWindow(const char *lpClassName, const char *lpWindowName)
{
    return NULL;
}

int EnableWindow(void *hWnd, int bEnable)
{
    return 0;
}
