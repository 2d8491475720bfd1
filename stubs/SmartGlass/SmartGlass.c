/*
 * Stand-in of the native SmartGlass library, the console's runtime that talks to companion phones
 * and tablets, which can't be had here. It exports each entry point that src/Plugins.cs declares and
 * keeps the devices connected now in memory: their HTML and text-entry surfaces, sensors and
 * stream. Strings cross as UTF-16 and those it returns stay its own; bool crosses as int; it calls
 * callbacks on the caller's thread before the entry point returns. The Companion_ entry points at
 * the end play the phone or tablet for the tests and the example (declared in Companion.cs).
 */
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <uchar.h>

typedef void (*ObjectResultCallback)(uint32_t result, intptr_t lresult, intptr_t userData);
typedef void (*GenericActionCallback)(uint32_t result, intptr_t userData);
typedef void (*GenericBoolCallback)(uint32_t result, int32_t value, intptr_t userData);

#define S_OK 0u
#define E_NOT_FOUND 0x80070490u
#define MINIMUM_REPORT_INTERVAL 16u
#define SUBMITTED 1u /* TextEntryResult.Submitted */

/* The orders of sensors, surfaces, touches and text fields are those of Companion.cs. */
enum { ACCELEROMETER, COMPASS, GYROMETER, INCLINOMETER, LIGHT_SENSOR, ORIENTATION_SENSOR, SENSOR_COUNT };
enum { NO_SURFACE, HTML_SURFACE, TEXT_ENTRY_SURFACE };
enum { POINTER_PRESSED, POINTER_MOVED, POINTER_RELEASED, MESSAGE_RECEIVED, TEXT_CHANGED, TEXT_ENTRY_FINISHED };
enum { TEXT, PROMPT, INPUT_SCOPE, LANGUAGE, FLOW_DIRECTION, STRING_COUNT };
enum { MAX_LENGTH, OPTIONS, SELECTION_START, SELECTION_LENGTH, NUMBER_COUNT };

/* What a handle stands for; the kind of a sensor or of a reading adds the sensor's number. */
enum { K_FREED, K_COLLECTION, K_DEVICE, K_HTML, K_TEXT_ENTRY, K_SENSORS, K_STREAM, K_MESSAGE, K_POINT,
       K_SENSOR = 16, K_READING = 32 };

typedef struct { double values[3]; uint64_t timestamp; } Reading;
typedef struct { uint32_t frameId; int32_t inContact; uint32_t pointerId; float pos[2], raw[2]; uint64_t timestamp; } Point;
typedef struct { uint8_t *bytes; size_t length; } Queue;

typedef struct {
    char16_t *id, *displayName, *userXuid, *htmlId, *textEntryId, *lastMessage;
    int32_t userId;
    uint32_t dpiX, dpiY, frameId;
    int shown;
    struct { uint32_t reportInterval; int set; Reading reading; } sensors[SENSOR_COUNT];
    char16_t *strings[STRING_COUNT];
    uint32_t numbers[NUMBER_COUNT], result;
    int streamOpen;
    Queue toCompanion, toConsole;
} Device;

typedef struct { int kind; Device *device; void *data; } Entry;
typedef struct { size_t count; Device **devices; } Collection;
typedef struct { int64_t token; int event; void *callback; intptr_t userData; } Registration;

/* Finalizers release handles from their own thread, so the tables are guarded. Handle h is
 * g_entries[h - 1] and is never given again once released. A device that is no longer connected
 * is kept for the handles that still refer to it. */
static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
static Entry *g_entries;
static size_t g_entryCount;
static Device **g_devices;
static size_t g_deviceCount;
static Registration *g_registrations;
static size_t g_registrationCount;
static int64_t g_lastToken;

static void lock(void) { pthread_mutex_lock(&g_lock); }
static void unlock(void) { pthread_mutex_unlock(&g_lock); }

static size_t u16len(const char16_t *s)
{
    size_t n = 0;
    while (s && s[n])
        n++;
    return n;
}

static void *memdup(const void *data, size_t size)
{
    void *copy = malloc(size);
    memcpy(copy, data, size);
    return copy;
}

static char16_t *u16ndup(const char16_t *s, size_t n)
{
    if (!s)
        return NULL;
    char16_t *copy = malloc((n + 1) * sizeof *copy);
    memcpy(copy, s, n * sizeof *copy);
    copy[n] = 0;
    return copy;
}

static char16_t *u16dup(const char16_t *s) { return u16ndup(s, u16len(s)); }

/* A surface's id: the device's id and an ASCII suffix. */
static char16_t *surface_id(const char16_t *id, const char *suffix)
{
    size_t n = u16len(id), m = strlen(suffix);
    char16_t *s = malloc((n + m + 1) * sizeof *s);
    memcpy(s, id, n * sizeof *s);
    for (size_t i = 0; i <= m; i++)
        s[n + i] = (unsigned char)suffix[i];
    return s;
}

/* 100-ns ticks since 1601-01-01 UTC. */
static uint64_t file_time_now(void)
{
    struct timespec now;
    clock_gettime(CLOCK_REALTIME, &now);
    return ((uint64_t)now.tv_sec + 11644473600ull) * 10000000ull + (uint64_t)now.tv_nsec / 100;
}

/* Under the lock. */
static intptr_t add_handle(int kind, Device *device, void *data)
{
    g_entries = realloc(g_entries, (g_entryCount + 1) * sizeof *g_entries);
    g_entries[g_entryCount] = (Entry){ kind, device, data };
    return (intptr_t)++g_entryCount;
}

/* Under the lock: null for a handle that was never given, is released, or is of another kind. */
static Entry *find(intptr_t handle, int kind)
{
    if (handle <= 0 || (size_t)handle > g_entryCount || g_entries[handle - 1].kind != kind)
        return NULL;
    return &g_entries[handle - 1];
}

/* Under the lock. */
static Device *connected(const char16_t *id)
{
    size_t n = u16len(id);
    for (size_t i = 0; i < g_deviceCount; i++)
        if (u16len(g_devices[i]->id) == n && !memcmp(g_devices[i]->id, id, n * sizeof *id))
            return g_devices[i];
    return NULL;
}

static intptr_t new_handle(int kind, Device *device, void *data)
{
    lock();
    intptr_t handle = add_handle(kind, device, data);
    unlock();
    return handle;
}

/* A copy of the handle's entry; all zero for a handle that find() refuses. */
static Entry entry_of(intptr_t handle, int kind)
{
    lock();
    Entry *e = find(handle, kind);
    Entry copy = e ? *e : (Entry){ 0 };
    unlock();
    return copy;
}

static Device *device_by_id(const char16_t *id)
{
    lock();
    Device *device = connected(id);
    unlock();
    return device;
}

static void release(intptr_t handle, int kind)
{
    lock();
    Entry *e = find(handle, kind);
    if (e) {
        if (kind == K_COLLECTION)
            free(((Collection *)e->data)->devices);
        free(e->data);
        e->kind = K_FREED;
    }
    unlock();
}

static void push(Queue *q, const uint8_t *bytes, size_t n)
{
    q->bytes = realloc(q->bytes, q->length + n + 1);
    memcpy(q->bytes + q->length, bytes, n);
    q->length += n;
}

static void take(Queue *q, uint8_t *out, size_t n)
{
    memcpy(out, q->bytes, n);
    memmove(q->bytes, q->bytes + n, q->length - n);
    q->length -= n;
}

static int64_t add_registration(int event, void *callback, intptr_t userData)
{
    if (!callback)
        return 0;
    lock();
    g_registrations = realloc(g_registrations, (g_registrationCount + 1) * sizeof *g_registrations);
    int64_t token = ++g_lastToken;
    g_registrations[g_registrationCount++] = (Registration){ token, event, callback, userData };
    unlock();
    return token;
}

static int32_t remove_registration(int event, int64_t token)
{
    int32_t found = 0;
    lock();
    for (size_t i = 0; i < g_registrationCount && !found; i++) {
        if (g_registrations[i].token == token && g_registrations[i].event == event) {
            memmove(&g_registrations[i], &g_registrations[i + 1], (g_registrationCount - i - 1) * sizeof *g_registrations);
            g_registrationCount--;
            found = 1;
        }
    }
    unlock();
    return found;
}

/* Calls the callbacks registered for the event, outside the lock. With an object kind, each gets a
 * new handle to its own copy of the data; else each gets the bool value. */
static void fire(int event, int kind, Device *device, const void *data, size_t size, int32_t value)
{
    lock();
    Registration *calls = malloc((g_registrationCount + 1) * sizeof *calls);
    intptr_t *handles = malloc((g_registrationCount + 1) * sizeof *handles);
    size_t n = 0;
    for (size_t i = 0; i < g_registrationCount; i++) {
        if (g_registrations[i].event == event) {
            calls[n] = g_registrations[i];
            handles[n++] = kind ? add_handle(kind, device, memdup(data, size)) : 0;
        }
    }
    unlock();
    for (size_t i = 0; i < n; i++) {
        if (kind)
            ((ObjectResultCallback)calls[i].callback)(S_OK, handles[i], calls[i].userData);
        else
            ((GenericBoolCallback)calls[i].callback)(S_OK, value, calls[i].userData);
    }
    free(calls);
    free(handles);
}

/* Devices and their parts. */

#define FIELD(type, name, kind, field) \
    type name(intptr_t self) { Device *d = entry_of(self, kind).device; return d ? d->field : 0; }
#define PART(name, from, kind) \
    intptr_t name(intptr_t self) { Device *d = entry_of(self, from).device; return d ? new_handle(kind, d, NULL) : 0; }
#define DISPOSE(name, kind) \
    void name(intptr_t self) { release(self, kind); }

FIELD(const char16_t *, SmartGlassDevice_DisplayName, K_DEVICE, displayName)
FIELD(const char16_t *, SmartGlassDevice_Id, K_DEVICE, id)
FIELD(int32_t, SmartGlassDevice_UserId, K_DEVICE, userId)
FIELD(const char16_t *, SmartGlassDevice_UserXuid, K_DEVICE, userXuid)
FIELD(uint32_t, SmartGlassDevice_GetDpiX, K_DEVICE, dpiX)
FIELD(uint32_t, SmartGlassDevice_GetDpiY, K_DEVICE, dpiY)
PART(SmartGlassDevice_AuxiliaryStream, K_DEVICE, K_STREAM)
PART(SmartGlassDevice_HtmlSurface, K_DEVICE, K_HTML)
PART(SmartGlassDevice_TextEntrySurface, K_DEVICE, K_TEXT_ENTRY)
DISPOSE(SmartGlassDevice_Dispose, K_DEVICE)

int32_t SmartGlassDevice_FindAllAsync(ObjectResultCallback callback, intptr_t userData)
{
    Collection *c = malloc(sizeof *c);
    lock();
    c->count = g_deviceCount;
    c->devices = malloc((g_deviceCount + 1) * sizeof *c->devices);
    memcpy(c->devices, g_devices, g_deviceCount * sizeof *c->devices);
    intptr_t handle = add_handle(K_COLLECTION, NULL, c);
    unlock();
    callback(S_OK, handle, userData);
    return 1;
}

int32_t SmartGlassDevice_CreateFromIdAsync(const char16_t *id, ObjectResultCallback callback, intptr_t userData)
{
    if (!u16len(id))
        return 0;
    lock();
    Device *d = connected(id);
    intptr_t handle = d ? add_handle(K_DEVICE, d, NULL) : 0;
    unlock();
    callback(d ? S_OK : E_NOT_FOUND, handle, userData);
    return 1;
}

int32_t SmartGlassDevice_SetActiveSurfaceAsync(intptr_t device, intptr_t surface, GenericActionCallback callback, intptr_t userData)
{
    lock();
    Entry *d = find(device, K_DEVICE), *s = find(surface, K_HTML);
    int shown = HTML_SURFACE;
    if (!s) {
        s = find(surface, K_TEXT_ENTRY);
        shown = TEXT_ENTRY_SURFACE;
    }
    int32_t ok = d && s && d->device == s->device;
    if (ok)
        d->device->shown = shown;
    unlock();
    if (ok && callback)
        callback(S_OK, userData);
    return ok;
}

uint32_t SmartGlassDeviceCollection_Size(intptr_t self)
{
    Collection *c = entry_of(self, K_COLLECTION).data;
    return c ? (uint32_t)c->count : 0;
}

intptr_t SmartGlassDeviceCollection_GetAt(intptr_t self, uint32_t idx)
{
    Collection *c = entry_of(self, K_COLLECTION).data;
    return c && idx < c->count ? new_handle(K_DEVICE, c->devices[idx], NULL) : 0;
}

DISPOSE(SmartGlassDeviceCollection_Dispose, K_COLLECTION)

/* The HTML surface and its messages. */

FIELD(const char16_t *, SmartGlassHtmlSurface_Id, K_HTML, htmlId)
PART(SmartGlassHtmlSurface_Sensors, K_HTML, K_SENSORS)
DISPOSE(SmartGlassHtmlSurface_Dispose, K_HTML)

int32_t SmartGlassHtmlSurface_Visible(intptr_t self)
{
    Device *d = entry_of(self, K_HTML).device;
    return d && d->shown == HTML_SURFACE;
}

int32_t SmartGlassHtmlSurface_SubmitMessageAsync(intptr_t surface, const char16_t *message, GenericActionCallback callback, intptr_t userData)
{
    lock();
    Entry *s = find(surface, K_HTML);
    int32_t ok = s != NULL;
    if (ok) {
        free(s->device->lastMessage);
        s->device->lastMessage = u16dup(message);
    }
    unlock();
    if (ok && callback)
        callback(S_OK, userData);
    return ok;
}

const char16_t *SmartGlassMessageReceivedEventArgs_Message(intptr_t self) { return entry_of(self, K_MESSAGE).data; }
DISPOSE(SmartGlassMessageReceivedEventArgs_Dispose, K_MESSAGE)

#define CALLBACKS(Event, event, Type) \
    int64_t SmartGlass##Event##Callback(Type callback, intptr_t userData) { return add_registration(event, (void *)callback, userData); }
#define UNREGISTER(Event, event) \
    int32_t SmartGlass##Event##Callback(int64_t eventHandler) { return remove_registration(event, eventHandler); }

CALLBACKS(HtmlSurfaceCallbacks_RegisterForSmartGlassMessageReceived, MESSAGE_RECEIVED, ObjectResultCallback)
UNREGISTER(HtmlSurfaceCallbacks_UnRegisterForSmartGlassMessageReceived, MESSAGE_RECEIVED)
CALLBACKS(HtmlSurfaceCallbacks_RegisterForPointerPressed, POINTER_PRESSED, ObjectResultCallback)
UNREGISTER(HtmlSurfaceCallbacks_UnRegisterForPointerPressed, POINTER_PRESSED)
CALLBACKS(HtmlSurfaceCallbacks_RegisterForPointerMoved, POINTER_MOVED, ObjectResultCallback)
UNREGISTER(HtmlSurfaceCallbacks_UnRegisterForPointerMoved, POINTER_MOVED)
CALLBACKS(HtmlSurfaceCallbacks_RegisterForPointerReleased, POINTER_RELEASED, ObjectResultCallback)
UNREGISTER(HtmlSurfaceCallbacks_UnRegisterForPointerReleased, POINTER_RELEASED)
CALLBACKS(TextEntrySurfaceCallbacks_RegisterForSmartGlassTextEntryTextChanged, TEXT_CHANGED, GenericBoolCallback)
UNREGISTER(TextEntrySurfaceCallbacks_UnRegisterForSmartGlassTextEntryTextChanged, TEXT_CHANGED)
CALLBACKS(TextEntrySurfaceCallbacks_RegisterForSmartGlassTextEntryTextEntryFinished, TEXT_ENTRY_FINISHED, GenericBoolCallback)

/* Only while the surface's handle is live. */
int32_t SmartGlassTextEntrySurfaceCallbacks_UnRegisterForSmartGlassTextEntryTextEntryFinishedCallback(intptr_t surface, int64_t eventHandler)
{
    return entry_of(surface, K_TEXT_ENTRY).device ? remove_registration(TEXT_ENTRY_FINISHED, eventHandler) : 0;
}

/* Touches. */

#define POINT_FIELD(type, name, expr) \
    type SmartGlassPointingPointWrapper_##name(intptr_t self) { Point *p = entry_of(self, K_POINT).data; return p ? expr : 0; }

POINT_FIELD(uint32_t, FrameId, p->frameId)
POINT_FIELD(int32_t, IsInContact, p->inContact)
POINT_FIELD(uint32_t, PointerId, p->pointerId)
POINT_FIELD(float, posX, p->pos[0])
POINT_FIELD(float, posY, p->pos[1])
POINT_FIELD(float, rawPosX, p->raw[0])
POINT_FIELD(float, rawPosY, p->raw[1])
POINT_FIELD(uint64_t, Timestamp, p->timestamp)
DISPOSE(SmartGlassPointingPointWrapper_Dispose, K_POINT)

/* The text-entry surface. */

static void set_string(intptr_t self, int field, const char16_t *val)
{
    lock();
    Entry *e = find(self, K_TEXT_ENTRY);
    if (e) {
        free(e->device->strings[field]);
        e->device->strings[field] = u16dup(val);
    }
    unlock();
}

static void set_number(intptr_t self, int field, uint32_t val)
{
    lock();
    Entry *e = find(self, K_TEXT_ENTRY);
    if (e)
        e->device->numbers[field] = val;
    unlock();
}

#define TEXT_STRING(Name, field) \
    FIELD(const char16_t *, SmartGlassTextEntrySurface_##Name, K_TEXT_ENTRY, strings[field]) \
    void SmartGlassTextEntrySurface_Set##Name(intptr_t self, const char16_t *val) { set_string(self, field, val); }
#define TEXT_NUMBER(Name, field) \
    FIELD(uint32_t, SmartGlassTextEntrySurface_##Name, K_TEXT_ENTRY, numbers[field]) \
    void SmartGlassTextEntrySurface_Set##Name(intptr_t self, uint32_t val) { set_number(self, field, val); }

TEXT_STRING(Text, TEXT)
TEXT_STRING(Prompt, PROMPT)
TEXT_STRING(InputScope, INPUT_SCOPE)
TEXT_STRING(Language, LANGUAGE)
TEXT_STRING(FlowDirection, FLOW_DIRECTION)
TEXT_NUMBER(MaxLength, MAX_LENGTH)
TEXT_NUMBER(Options, OPTIONS)
FIELD(const char16_t *, SmartGlassTextEntrySurface_Id, K_TEXT_ENTRY, textEntryId)
FIELD(uint32_t, SmartGlassTextEntrySurface_Result, K_TEXT_ENTRY, result)
DISPOSE(SmartGlassTextEntrySurface_Dispose, K_TEXT_ENTRY)

int32_t SmartGlassTextEntrySurface_Visible(intptr_t self)
{
    Device *d = entry_of(self, K_TEXT_ENTRY).device;
    return d && d->shown == TEXT_ENTRY_SURFACE;
}

void SmartGlassTextEntrySurface_SetSelection(intptr_t self, uint32_t start, uint32_t length)
{
    set_number(self, SELECTION_START, start);
    set_number(self, SELECTION_LENGTH, length);
}

/* Sensors. */

PART(SmartGlassSensors_Accelerometer, K_SENSORS, K_SENSOR + ACCELEROMETER)
PART(SmartGlassSensors_Compass, K_SENSORS, K_SENSOR + COMPASS)
PART(SmartGlassSensors_Gyrometer, K_SENSORS, K_SENSOR + GYROMETER)
PART(SmartGlassSensors_Inclinometer, K_SENSORS, K_SENSOR + INCLINOMETER)
PART(SmartGlassSensors_OrientationSensor, K_SENSORS, K_SENSOR + ORIENTATION_SENSOR)
DISPOSE(SmartGlassSensors_Dispose, K_SENSORS)

static void set_report_interval(intptr_t self, int sensor, uint32_t val)
{
    lock();
    Entry *e = find(self, K_SENSOR + sensor);
    if (e)
        e->device->sensors[sensor].reportInterval = val;
    unlock();
}

/* A new reading of the values last set, or none before any is set. */
static intptr_t current_reading(intptr_t self, int sensor)
{
    lock();
    Entry *e = find(self, K_SENSOR + sensor);
    Device *d = e ? e->device : NULL;
    intptr_t handle = 0;
    if (d && d->sensors[sensor].set)
        handle = add_handle(K_READING + sensor, d, memdup(&d->sensors[sensor].reading, sizeof(Reading)));
    unlock();
    return handle;
}

/* The sensor of the first device connected, or none while no device is. */
static intptr_t default_sensor(int sensor)
{
    lock();
    intptr_t handle = g_deviceCount ? add_handle(K_SENSOR + sensor, g_devices[0], NULL) : 0;
    unlock();
    return handle;
}

static double reading_value(intptr_t self, int sensor, int i)
{
    Reading *r = entry_of(self, K_READING + sensor).data;
    return r ? r->values[i] : 0;
}

static uint64_t reading_time(intptr_t self, int sensor)
{
    Reading *r = entry_of(self, K_READING + sensor).data;
    return r ? r->timestamp : 0;
}

#define SENSOR(Name, sensor) \
    uint32_t Name##_MinimumReportInterval(intptr_t self) { return entry_of(self, K_SENSOR + sensor).device ? MINIMUM_REPORT_INTERVAL : 0; } \
    FIELD(uint32_t, Name##_ReportInterval, K_SENSOR + sensor, sensors[sensor].reportInterval) \
    void Name##_SetReportInterval(intptr_t self, uint32_t val) { set_report_interval(self, sensor, val); } \
    intptr_t Name##_GetCurrentReading(intptr_t self) { return current_reading(self, sensor); } \
    intptr_t Name##_GetDefault(void) { return default_sensor(sensor); } \
    DISPOSE(Name##_Dispose, K_SENSOR + sensor) \
    uint64_t Name##Reading_Timestamp(intptr_t self) { return reading_time(self, sensor); } \
    DISPOSE(Name##Reading_Dispose, K_READING + sensor)
#define READING_VALUE(type, name, sensor, i) \
    type name(intptr_t self) { return (type)reading_value(self, sensor, i); }

SENSOR(Accelerometer, ACCELEROMETER)
SENSOR(Compass, COMPASS)
SENSOR(Gyrometer, GYROMETER)
SENSOR(Inclinometer, INCLINOMETER)
SENSOR(LightSensor, LIGHT_SENSOR)
SENSOR(OrientationSensor, ORIENTATION_SENSOR)
READING_VALUE(double, AccelerometerReading_AccelerationX, ACCELEROMETER, 0)
READING_VALUE(double, AccelerometerReading_AccelerationY, ACCELEROMETER, 1)
READING_VALUE(double, AccelerometerReading_AccelerationZ, ACCELEROMETER, 2)
READING_VALUE(double, CompassReading_HeadingMagneticNorth, COMPASS, 0)
READING_VALUE(double, GyrometerReading_AngularVelocityX, GYROMETER, 0)
READING_VALUE(double, GyrometerReading_AngularVelocityY, GYROMETER, 1)
READING_VALUE(double, GyrometerReading_AngularVelocityZ, GYROMETER, 2)
READING_VALUE(float, InclinometerReading_PitchDegrees, INCLINOMETER, 0)
READING_VALUE(float, InclinometerReading_RollDegrees, INCLINOMETER, 1)
READING_VALUE(float, InclinometerReading_YawDegrees, INCLINOMETER, 2)
READING_VALUE(float, LightSensorReading_IlluminanceInLux, LIGHT_SENSOR, 0)

/* The auxiliary stream: bytes written queue for the companion, bytes it sends queue for Read. */

static void set_stream_open(intptr_t self, int open)
{
    lock();
    Entry *e = find(self, K_STREAM);
    if (e)
        e->device->streamOpen = open;
    unlock();
}

void SmartGlassAuxiliaryStream_Open(intptr_t self) { set_stream_open(self, 1); }
void SmartGlassAuxiliaryStream_Close(intptr_t self) { set_stream_open(self, 0); }
DISPOSE(SmartGlassAuxiliaryStream_Dispose, K_STREAM)

int32_t SmartGlassAuxiliaryStream_Write(intptr_t self, const uint8_t *data, int32_t length)
{
    lock();
    Entry *e = find(self, K_STREAM);
    int32_t ok = e && e->device->streamOpen && length >= 0;
    if (ok)
        push(&e->device->toCompanion, data, (size_t)length);
    unlock();
    return ok;
}

/* Takes nothing unless all the bytes asked for are queued. */
int32_t SmartGlassAuxiliaryStream_Read(intptr_t self, uint8_t *data, int32_t length)
{
    lock();
    Entry *e = find(self, K_STREAM);
    int32_t ok = e && e->device->streamOpen && length >= 0 && (size_t)length <= e->device->toConsole.length;
    if (ok)
        take(&e->device->toConsole, data, (size_t)length);
    unlock();
    return ok;
}

/* The companion side. A device is named by its id; an id that is not connected does nothing. */

void Companion_Reset(void)
{
    lock();
    g_deviceCount = 0;
    unlock();
}

void Companion_Connect(const char16_t *id, const char16_t *displayName, int32_t userId, const char16_t *userXuid, uint32_t dpiX, uint32_t dpiY)
{
    Device *d = calloc(1, sizeof *d);
    d->id = u16dup(id);
    d->displayName = u16dup(displayName);
    d->userXuid = u16dup(userXuid);
    d->htmlId = surface_id(id, "/html");
    d->textEntryId = surface_id(id, "/text-entry");
    d->userId = userId;
    d->dpiX = dpiX;
    d->dpiY = dpiY;
    lock();
    g_devices = realloc(g_devices, (g_deviceCount + 1) * sizeof *g_devices);
    g_devices[g_deviceCount++] = d;
    unlock();
}

int32_t Companion_ShownSurface(const char16_t *id)
{
    Device *d = device_by_id(id);
    return d ? d->shown : NO_SURFACE;
}

const char16_t *Companion_LastMessage(const char16_t *id)
{
    Device *d = device_by_id(id);
    return d ? d->lastMessage : NULL;
}

void Companion_SendMessage(const char16_t *id, const char16_t *message)
{
    Device *d = device_by_id(id);
    if (d)
        fire(MESSAGE_RECEIVED, K_MESSAGE, d, message, (u16len(message) + 1) * sizeof *message, 0);
}

/* x, y and z are the sensor's values in the order of its reading's accessors. */
void Companion_SetReading(const char16_t *id, int32_t sensor, double x, double y, double z)
{
    lock();
    Device *d = connected(id);
    if (d) {
        d->sensors[sensor].set = 1;
        d->sensors[sensor].reading = (Reading){ { x, y, z }, file_time_now() };
    }
    unlock();
}

/* A press, move or release at device pixel (x, y); pos is in 96-dpi units. */
void Companion_Touch(const char16_t *id, int32_t touch, uint32_t pointerId, float x, float y)
{
    lock();
    Device *d = connected(id);
    Point p = { 0 };
    if (d)
        p = (Point){ ++d->frameId, touch != POINTER_RELEASED, pointerId,
                     { x * 96 / (d->dpiX ? d->dpiX : 96), y * 96 / (d->dpiY ? d->dpiY : 96) }, { x, y },
                     file_time_now() };
    unlock();
    if (d)
        fire(touch, K_POINT, d, &p, sizeof p, 0);
}

const char16_t *Companion_TextEntryString(const char16_t *id, int32_t field)
{
    Device *d = device_by_id(id);
    return d ? d->strings[field] : NULL;
}

uint32_t Companion_TextEntryNumber(const char16_t *id, int32_t field)
{
    Device *d = device_by_id(id);
    return d ? d->numbers[field] : 0;
}

/* Replaces the text, keeping at most MaxLength characters (0: no limit). */
void Companion_Type(const char16_t *id, const char16_t *text)
{
    lock();
    Device *d = connected(id);
    if (d) {
        size_t n = u16len(text), max = d->numbers[MAX_LENGTH];
        free(d->strings[TEXT]);
        d->strings[TEXT] = u16ndup(text, max && n > max ? max : n);
    }
    unlock();
    if (d)
        fire(TEXT_CHANGED, 0, NULL, NULL, 0, 1);
}

/* Submits or cancels the entry; the callbacks' value tells whether it was submitted. */
void Companion_FinishTextEntry(const char16_t *id, uint32_t result)
{
    lock();
    Device *d = connected(id);
    if (d)
        d->result = result;
    unlock();
    if (d)
        fire(TEXT_ENTRY_FINISHED, 0, NULL, NULL, 0, result == SUBMITTED);
}

void Companion_StreamSend(const char16_t *id, const uint8_t *data, int32_t length)
{
    lock();
    Device *d = connected(id);
    if (d && length > 0)
        push(&d->toConsole, data, (size_t)length);
    unlock();
}

/* Takes up to capacity of the bytes that the console wrote; returns how many. */
int32_t Companion_StreamReceive(const char16_t *id, uint8_t *buffer, int32_t capacity)
{
    lock();
    Device *d = connected(id);
    int32_t n = 0;
    if (d && capacity > 0)
        n = d->toCompanion.length < (size_t)capacity ? (int32_t)d->toCompanion.length : capacity;
    if (n)
        take(&d->toCompanion, buffer, (size_t)n);
    unlock();
    return n;
}
