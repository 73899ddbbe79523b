/*
 * signdoc.c: a stand-in for the document-signing engine, NOT the engine.
 *
 * A small C library that keeps plain state so that the managed wrappers
 * (src/de/garrotix/doc) can run without the real engine.  It defines exactly
 * the functions that Module1.cs declares with extern; each one only stores,
 * copies or returns plain values.  Nothing is signed, verified, rendered or
 * drawn, and there is no window.
 *
 * Build: cc -shared -fPIC -o libSignDoc.so stubs/signdoc.c
 *
 * Conventions: strings are UTF-8 and copied on set; a getter returning
 * const char * returns storage owned by the object (valid until the next set
 * or delete), or NULL where there is none.  clone(NULL) returns NULL and
 * delete(NULL) does nothing.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct SIGNDOC_Annotation SIGNDOC_Annotation;
typedef struct SIGNDOC_Attachment SIGNDOC_Attachment;
typedef struct SIGNDOC_Capture SIGNDOC_Capture;
typedef struct SIGNDOC_CaptureDevice SIGNDOC_CaptureDevice;
typedef struct SIGNDOC_CaptureDisplay SIGNDOC_CaptureDisplay;
typedef struct SIGNDOC_CaptureDisplayEventListener SIGNDOC_CaptureDisplayEventListener;
typedef struct SIGNDOC_CaptureFilters SIGNDOC_CaptureFilters;
typedef struct SIGNDOC_CaptureListener SIGNDOC_CaptureListener;
typedef struct SIGNDOC_CaptureOutput SIGNDOC_CaptureOutput;
typedef struct SIGNDOC_CaptureParameters SIGNDOC_CaptureParameters;
typedef struct SIGNDOC_CaptureResult SIGNDOC_CaptureResult;
typedef struct SIGNDOC_CaptureVirtualButton SIGNDOC_CaptureVirtualButton;
typedef struct SIGNDOC_Certificate SIGNDOC_Certificate;
typedef struct SIGNDOC_Change SIGNDOC_Change;
typedef struct SIGNDOC_CheckSignatureParameters SIGNDOC_CheckSignatureParameters;
typedef struct SIGNDOC_CleanParameters SIGNDOC_CleanParameters;
typedef struct SIGNDOC_Color SIGNDOC_Color;
typedef struct SIGNDOC_Document SIGNDOC_Document;
typedef struct SIGNDOC_DocumentLoader SIGNDOC_DocumentLoader;
typedef struct SIGNDOC_Field SIGNDOC_Field;
typedef struct SIGNDOC_FindTextOccurrence SIGNDOC_FindTextOccurrence;
typedef struct SIGNDOC_Image SIGNDOC_Image;
typedef struct SIGNDOC_ImageParameters SIGNDOC_ImageParameters;
typedef struct SIGNDOC_ImageRect SIGNDOC_ImageRect;
typedef struct SIGNDOC_MatchParameters SIGNDOC_MatchParameters;
typedef struct SIGNDOC_MatchResult SIGNDOC_MatchResult;
typedef struct SIGNDOC_OutputStream SIGNDOC_OutputStream;
typedef struct SIGNDOC_PageLabelRange SIGNDOC_PageLabelRange;
typedef struct SIGNDOC_Property SIGNDOC_Property;
typedef struct SIGNDOC_RenderOutput SIGNDOC_RenderOutput;
typedef struct SIGNDOC_RenderParameters SIGNDOC_RenderParameters;
typedef struct SIGNDOC_Signature SIGNDOC_Signature;
typedef struct SIGNDOC_SignatureData SIGNDOC_SignatureData;
typedef struct SIGNDOC_SignatureParameters SIGNDOC_SignatureParameters;
typedef struct SIGNDOC_Source SIGNDOC_Source;
typedef struct SIGNDOC_TextCluster SIGNDOC_TextCluster;
typedef struct SIGNDOC_TextFieldAttributes SIGNDOC_TextFieldAttributes;
typedef struct SIGNDOC_TextIterator SIGNDOC_TextIterator;
typedef struct SIGNDOC_TimeStamper SIGNDOC_TimeStamper;
typedef struct SIGNDOC_VerificationParameters SIGNDOC_VerificationParameters;
typedef struct SIGNDOC_VerificationResult SIGNDOC_VerificationResult;
typedef struct SIGNDOC_Watermark SIGNDOC_Watermark;
typedef struct SIGNDOC_WeightedFrame SIGNDOC_WeightedFrame;

/* ------------------------------------------------------------------ */
/* Small helpers                                                        */
/* ------------------------------------------------------------------ */

static char *dupstr(const char *s)
{
    char *copy;
    if (s == NULL)
        return NULL;
    copy = malloc(strlen(s) + 1);
    if (copy != NULL)
        strcpy(copy, s);
    return copy;
}

/* Replaces *slot by a copy of value (NULL clears it); value may alias *slot. */
static void setstr(char **slot, const char *value)
{
    char *copy = dupstr(value);
    free(*slot);
    *slot = copy;
}

/* A malloc'd copy of size bytes (never a zero-size allocation). */
static unsigned char *dupbytes(const void *data, size_t size)
{
    unsigned char *copy = malloc(size ? size : 1);
    if (copy != NULL && size > 0)
        memcpy(copy, data, size);
    return copy;
}

/* ------------------------------------------------------------------ */
/* Colour: type 0 = gray (intensity), type 1 = RGB                      */
/* ------------------------------------------------------------------ */

struct SIGNDOC_Color { int type, intensity, red, green, blue; };

static SIGNDOC_Color *color_copy(const SIGNDOC_Color *c)
{
    SIGNDOC_Color *copy = malloc(sizeof *copy);
    if (copy != NULL)
        *copy = *c;
    return copy;
}

SIGNDOC_Color *SIGNDOC_Color_createGray(int aIntensity)
{
    SIGNDOC_Color c = { 0, aIntensity, 0, 0, 0 };
    return color_copy(&c);
}

SIGNDOC_Color *SIGNDOC_Color_createRGB(int aRed, int aGreen, int aBlue)
{
    SIGNDOC_Color c = { 1, 0, aRed, aGreen, aBlue };
    return color_copy(&c);
}

void SIGNDOC_Color_delete(SIGNDOC_Color *c) { free(c); }
int SIGNDOC_Color_getType(SIGNDOC_Color *c) { return c->type; }

int SIGNDOC_Color_getIntensity(SIGNDOC_Color *c)
{
    return c->type == 1 ? (c->red + c->green + c->blue) / 3 : c->intensity;
}

int SIGNDOC_Color_getRed(SIGNDOC_Color *c) { return c->type == 1 ? c->red : c->intensity; }
int SIGNDOC_Color_getGreen(SIGNDOC_Color *c) { return c->type == 1 ? c->green : c->intensity; }
int SIGNDOC_Color_getBlue(SIGNDOC_Color *c) { return c->type == 1 ? c->blue : c->intensity; }

/* ------------------------------------------------------------------ */
/* Named-value store, shared by parameters, device and display.         */
/* One value per name; setting a name replaces whatever it held.        */
/* ------------------------------------------------------------------ */

enum { V_BOOLEAN, V_INTEGER, V_NUMBER, V_STRING, V_COLOR, V_BLOB };

typedef struct Value {
    struct Value *next;
    char *name;
    int type;
    int integer;            /* V_BOOLEAN, V_INTEGER */
    double number;          /* V_NUMBER */
    SIGNDOC_Color color;    /* V_COLOR */
    unsigned char *bytes;   /* V_STRING (with its NUL), V_BLOB */
    unsigned int size;      /* number of bytes */
} Value;

typedef struct { Value *first; } Store;

static void value_free(Value *v)
{
    free(v->name);
    free(v->bytes);
    free(v);
}

/* The value of name if it has the given type, else NULL. */
static Value *store_find(const Store *s, const char *name, int type)
{
    Value *v;
    if (name == NULL)
        return NULL;
    for (v = s->first; v != NULL; v = v->next)
        if (strcmp(v->name, name) == 0)
            return v->type == type ? v : NULL;
    return NULL;
}

static void store_remove(Store *s, const char *name)
{
    Value **link;
    if (name == NULL)
        return;
    for (link = &s->first; *link != NULL; link = &(*link)->next)
        if (strcmp((*link)->name, name) == 0) {
            Value *gone = *link;
            *link = gone->next;
            value_free(gone);
            return;
        }
}

/* Drops whatever name held and returns a fresh zeroed value for it (NULL on failure). */
static Value *store_put(Store *s, const char *name, int type)
{
    char *key = dupstr(name);
    Value *v = key ? calloc(1, sizeof *v) : NULL;
    if (v == NULL) {
        free(key);
        return NULL;
    }
    store_remove(s, name);
    v->name = key;
    v->type = type;
    v->next = s->first;
    s->first = v;
    return v;
}

static void store_clear(Store *s)
{
    while (s->first != NULL) {
        Value *v = s->first;
        s->first = v->next;
        value_free(v);
    }
}

/* Appends deep copies of src's values to the (empty) dst. */
static void store_copy(Store *dst, const Store *src)
{
    Value **tail = &dst->first;
    const Value *v;
    for (v = src->first; v != NULL; v = v->next) {
        Value *c = malloc(sizeof *c);
        if (c == NULL)
            return;
        *c = *v;
        c->next = NULL;
        c->name = dupstr(v->name);
        c->bytes = v->bytes ? dupbytes(v->bytes, v->size) : NULL;
        *tail = c;
        tail = &c->next;
    }
}

static int get_integer(const Store *s, const char *name, int type, int *out)
{
    const Value *v = store_find(s, name, type);
    if (v == NULL)
        return 0;
    if (out != NULL)
        *out = v->integer;
    return 1;
}

static int get_number(const Store *s, const char *name, double *out)
{
    const Value *v = store_find(s, name, V_NUMBER);
    if (v == NULL)
        return 0;
    if (out != NULL)
        *out = v->number;
    return 1;
}

static const char *get_string(const Store *s, const char *name)
{
    const Value *v = store_find(s, name, V_STRING);
    return v ? (const char *)v->bytes : NULL;
}

static SIGNDOC_Color *get_color(const Store *s, const char *name)
{
    const Value *v = store_find(s, name, V_COLOR);
    return v ? color_copy(&v->color) : NULL;
}

static unsigned char *get_blob(const Store *s, const char *name, unsigned int *size)
{
    const Value *v = store_find(s, name, V_BLOB);
    if (size != NULL)
        *size = v ? v->size : 0;
    return v ? v->bytes : NULL;
}

static void set_integer(Store *s, const char *name, int type, int value)
{
    Value *v = store_put(s, name, type);
    if (v != NULL)
        v->integer = value;
}

static void set_number(Store *s, const char *name, double value)
{
    Value *v = store_put(s, name, V_NUMBER);
    if (v != NULL)
        v->number = value;
}

/* Copies size bytes under name; NULL data removes the value. */
static void set_bytes(Store *s, const char *name, int type, const void *data, unsigned int size)
{
    unsigned char *copy;
    Value *v;
    if (data == NULL) {
        store_remove(s, name);
        return;
    }
    copy = dupbytes(data, size);   /* before store_put: data may be the old value */
    v = copy ? store_put(s, name, type) : NULL;
    if (v == NULL) {
        free(copy);
        return;
    }
    v->bytes = copy;
    v->size = size;
}

static void set_string(Store *s, const char *name, const char *value)
{
    set_bytes(s, name, V_STRING, value, value ? (unsigned int)strlen(value) + 1 : 0);
}

/* Keeps a copy of the colour; NULL removes the value. */
static void set_color(Store *s, const char *name, const SIGNDOC_Color *value)
{
    Value *v;
    if (value == NULL) {
        store_remove(s, name);
        return;
    }
    v = store_put(s, name, V_COLOR);
    if (v != NULL)
        v->color = *value;
}

/* ------------------------------------------------------------------ */
/* Capture parameters (numbers) and image parameters (colours, strings) */
/* ------------------------------------------------------------------ */

struct SIGNDOC_CaptureParameters { Store values; };
struct SIGNDOC_ImageParameters { Store values; };

SIGNDOC_CaptureParameters *SIGNDOC_CaptureParameters_new(void)
{
    return calloc(1, sizeof(SIGNDOC_CaptureParameters));
}

SIGNDOC_CaptureParameters *SIGNDOC_CaptureParameters_clone(SIGNDOC_CaptureParameters *p)
{
    SIGNDOC_CaptureParameters *copy = p ? SIGNDOC_CaptureParameters_new() : NULL;
    if (copy != NULL)
        store_copy(&copy->values, &p->values);
    return copy;
}

void SIGNDOC_CaptureParameters_delete(SIGNDOC_CaptureParameters *p)
{
    if (p != NULL) {
        store_clear(&p->values);
        free(p);
    }
}

int SIGNDOC_CaptureParameters_getNumber(SIGNDOC_CaptureParameters *p, const char *aName, double *aValue)
{
    return get_number(&p->values, aName, aValue);
}

void SIGNDOC_CaptureParameters_setNumber(SIGNDOC_CaptureParameters *p, const char *aName, double aValue)
{
    set_number(&p->values, aName, aValue);
}

SIGNDOC_ImageParameters *SIGNDOC_ImageParameters_new(void)
{
    return calloc(1, sizeof(SIGNDOC_ImageParameters));
}

SIGNDOC_ImageParameters *SIGNDOC_ImageParameters_clone(SIGNDOC_ImageParameters *p)
{
    SIGNDOC_ImageParameters *copy = p ? SIGNDOC_ImageParameters_new() : NULL;
    if (copy != NULL)
        store_copy(&copy->values, &p->values);
    return copy;
}

void SIGNDOC_ImageParameters_delete(SIGNDOC_ImageParameters *p)
{
    if (p != NULL) {
        store_clear(&p->values);
        free(p);
    }
}

SIGNDOC_Color *SIGNDOC_ImageParameters_getColor(SIGNDOC_ImageParameters *p, const char *aName)
{
    return get_color(&p->values, aName);
}

const char *SIGNDOC_ImageParameters_getString(SIGNDOC_ImageParameters *p, const char *aName)
{
    return get_string(&p->values, aName);
}

void SIGNDOC_ImageParameters_setColor(SIGNDOC_ImageParameters *p, const char *aName, SIGNDOC_Color *aValue)
{
    set_color(&p->values, aName, aValue);
}

void SIGNDOC_ImageParameters_setString(SIGNDOC_ImageParameters *p, const char *aName, const char *aValue)
{
    set_string(&p->values, aName, aValue);
}

/* ------------------------------------------------------------------ */
/* Capture device: state 0 idle, 1 connected, 2 capturing               */
/* ------------------------------------------------------------------ */

struct SIGNDOC_ImageRect { int x1, y1, x2, y2; };

struct SIGNDOC_CaptureDevice {
    Store values;
    char *errorMessage;
    int state;
    SIGNDOC_CaptureParameters *parameters;   /* owned clone, may be NULL */
    SIGNDOC_ImageRect clipRect;
};

typedef struct { int x, y, p, t; } Sample;

struct SIGNDOC_CaptureDisplay {
    Store values;
    char *errorMessage;
    SIGNDOC_CaptureDevice *device;                   /* not owned */
    SIGNDOC_CaptureParameters *captureParameters;    /* owned clone */
    SIGNDOC_ImageParameters *imageParameters;        /* owned clone */
    double penWidth;
    Sample *samples;
    size_t sampleCount, sampleCapacity;
    unsigned char *image;
    unsigned int imageSize;
    int enabled, running;
    SIGNDOC_CaptureDisplayEventListener *eventListener;   /* not owned */
    SIGNDOC_Capture *capture;                             /* not owned */
};

void SIGNDOC_CaptureDevice_delete(SIGNDOC_CaptureDevice *d)
{
    if (d != NULL) {
        store_clear(&d->values);
        free(d->errorMessage);
        SIGNDOC_CaptureParameters_delete(d->parameters);
        free(d);
    }
}

int SIGNDOC_CaptureDevice_getDeviceBoolean(SIGNDOC_CaptureDevice *d, const char *aName, int *aValue)
{
    return get_integer(&d->values, aName, V_BOOLEAN, aValue);
}

int SIGNDOC_CaptureDevice_getDeviceInteger(SIGNDOC_CaptureDevice *d, const char *aName, int *aValue)
{
    return get_integer(&d->values, aName, V_INTEGER, aValue);
}

int SIGNDOC_CaptureDevice_getDeviceNumber(SIGNDOC_CaptureDevice *d, const char *aName, double *aValue)
{
    return get_number(&d->values, aName, aValue);
}

const char *SIGNDOC_CaptureDevice_getDeviceString(SIGNDOC_CaptureDevice *d, const char *aName)
{
    return get_string(&d->values, aName);
}

SIGNDOC_Color *SIGNDOC_CaptureDevice_getDeviceColor(SIGNDOC_CaptureDevice *d, const char *aName)
{
    return get_color(&d->values, aName);
}

unsigned char *SIGNDOC_CaptureDevice_getDeviceBlob(SIGNDOC_CaptureDevice *d, const char *aName, unsigned int *aSize)
{
    return get_blob(&d->values, aName, aSize);
}

/* The blob stored under "SerialNumber", whatever the type asked for. */
unsigned char *SIGNDOC_CaptureDevice_getSerialNumber(SIGNDOC_CaptureDevice *d, unsigned int aType, unsigned int *aSize)
{
    (void)aType;
    return get_blob(&d->values, "SerialNumber", aSize);
}

SIGNDOC_CaptureDisplay *SIGNDOC_CaptureDevice_createDisplay(SIGNDOC_CaptureDevice *d)
{
    SIGNDOC_CaptureDisplay *display = calloc(1, sizeof *display);
    if (display != NULL)
        display->device = d;
    return display;
}

void SIGNDOC_CaptureDevice_connect(SIGNDOC_CaptureDevice *d) { d->state = 1; }
void SIGNDOC_CaptureDevice_disconnect(SIGNDOC_CaptureDevice *d) { d->state = 0; }

void SIGNDOC_CaptureDevice_setDeviceBoolean(SIGNDOC_CaptureDevice *d, const char *aName, int aValue)
{
    set_integer(&d->values, aName, V_BOOLEAN, aValue);
}

void SIGNDOC_CaptureDevice_setDeviceInteger(SIGNDOC_CaptureDevice *d, const char *aName, int aValue)
{
    set_integer(&d->values, aName, V_INTEGER, aValue);
}

void SIGNDOC_CaptureDevice_setDeviceNumber(SIGNDOC_CaptureDevice *d, const char *aName, double aValue)
{
    set_number(&d->values, aName, aValue);
}

void SIGNDOC_CaptureDevice_setDeviceString(SIGNDOC_CaptureDevice *d, const char *aName, const char *aValue)
{
    set_string(&d->values, aName, aValue);
}

void SIGNDOC_CaptureDevice_setDeviceColor(SIGNDOC_CaptureDevice *d, const char *aName, SIGNDOC_Color *aValue)
{
    set_color(&d->values, aName, aValue);
}

void SIGNDOC_CaptureDevice_setDeviceBlob(SIGNDOC_CaptureDevice *d, const char *aName, unsigned char *aData, unsigned int aSize)
{
    set_bytes(&d->values, aName, V_BLOB, aData, aSize);
}

void SIGNDOC_CaptureDevice_setClipRect(SIGNDOC_CaptureDevice *d, SIGNDOC_ImageRect *aClipRect)
{
    static const SIGNDOC_ImageRect none = { 0, 0, 0, 0 };
    d->clipRect = aClipRect ? *aClipRect : none;
}

void SIGNDOC_CaptureDevice_setDeviceParameters(SIGNDOC_CaptureDevice *d, SIGNDOC_CaptureParameters *aParameters,
                                               SIGNDOC_ImageRect *aClipRect)
{
    SIGNDOC_CaptureParameters *copy = SIGNDOC_CaptureParameters_clone(aParameters);
    SIGNDOC_CaptureParameters_delete(d->parameters);
    d->parameters = copy;
    SIGNDOC_CaptureDevice_setClipRect(d, aClipRect);
}

/*
 * Scales the device's digitizer to the display: factor = display "Width" /
 * device "DigitizerWidth" (likewise Height), add = 0.  If the display is NULL
 * or any of the four integers is missing or zero, both factors are 1.
 */
void SIGNDOC_CaptureDevice_getTransformation(SIGNDOC_CaptureDevice *d, SIGNDOC_CaptureDisplay *aDisplay,
                                             int *aAddX, double *aFactorX, int *aAddY, double *aFactorY)
{
    int width = 0, height = 0, digitizerWidth = 0, digitizerHeight = 0;
    double factorX = 1, factorY = 1;
    if (d != NULL && aDisplay != NULL
        && get_integer(&aDisplay->values, "Width", V_INTEGER, &width) && width != 0
        && get_integer(&aDisplay->values, "Height", V_INTEGER, &height) && height != 0
        && get_integer(&d->values, "DigitizerWidth", V_INTEGER, &digitizerWidth) && digitizerWidth != 0
        && get_integer(&d->values, "DigitizerHeight", V_INTEGER, &digitizerHeight) && digitizerHeight != 0) {
        factorX = (double)width / digitizerWidth;
        factorY = (double)height / digitizerHeight;
    }
    if (aAddX != NULL) *aAddX = 0;
    if (aAddY != NULL) *aAddY = 0;
    if (aFactorX != NULL) *aFactorX = factorX;
    if (aFactorY != NULL) *aFactorY = factorY;
}

void SIGNDOC_CaptureDevice_startCapture(SIGNDOC_CaptureDevice *d, SIGNDOC_CaptureListener *aListener,
                                        SIGNDOC_CaptureDisplay *aDisplay)
{
    (void)aListener;
    (void)aDisplay;
    d->state = 2;
}

void SIGNDOC_CaptureDevice_stopCapture(SIGNDOC_CaptureDevice *d) { d->state = 1; }
void SIGNDOC_CaptureDevice_finishCapture(SIGNDOC_CaptureDevice *d) { d->state = 1; }
void SIGNDOC_CaptureDevice_runDeviceLoop(SIGNDOC_CaptureDevice *d) { (void)d; }

const char *SIGNDOC_CaptureDevice_getErrorMessage(SIGNDOC_CaptureDevice *d) { return d->errorMessage; }

void SIGNDOC_CaptureDevice_setErrorMessage(SIGNDOC_CaptureDevice *d, const char *aMessage)
{
    setstr(&d->errorMessage, aMessage);
}

/* ------------------------------------------------------------------ */
/* Capture display                                                      */
/* ------------------------------------------------------------------ */

void SIGNDOC_CaptureDisplay_cleanupDisplay(SIGNDOC_CaptureDisplay *d)
{
    free(d->samples);
    d->samples = NULL;
    d->sampleCount = d->sampleCapacity = 0;
    free(d->image);
    d->image = NULL;
    d->imageSize = 0;
}

void SIGNDOC_CaptureDisplay_delete(SIGNDOC_CaptureDisplay *d)
{
    if (d != NULL) {
        SIGNDOC_CaptureDisplay_cleanupDisplay(d);
        store_clear(&d->values);
        free(d->errorMessage);
        SIGNDOC_CaptureParameters_delete(d->captureParameters);
        SIGNDOC_ImageParameters_delete(d->imageParameters);
        free(d);
    }
}

int SIGNDOC_CaptureDisplay_getDisplayBoolean(SIGNDOC_CaptureDisplay *d, const char *aName, int *aValue)
{
    return get_integer(&d->values, aName, V_BOOLEAN, aValue);
}

int SIGNDOC_CaptureDisplay_getDisplayInteger(SIGNDOC_CaptureDisplay *d, const char *aName, int *aValue)
{
    return get_integer(&d->values, aName, V_INTEGER, aValue);
}

int SIGNDOC_CaptureDisplay_getDisplayNumber(SIGNDOC_CaptureDisplay *d, const char *aName, double *aValue)
{
    return get_number(&d->values, aName, aValue);
}

const char *SIGNDOC_CaptureDisplay_getDisplayString(SIGNDOC_CaptureDisplay *d, const char *aName)
{
    return get_string(&d->values, aName);
}

SIGNDOC_Color *SIGNDOC_CaptureDisplay_getDisplayColor(SIGNDOC_CaptureDisplay *d, const char *aName)
{
    return get_color(&d->values, aName);
}

unsigned char *SIGNDOC_CaptureDisplay_getDisplayBlob(SIGNDOC_CaptureDisplay *d, const char *aName, unsigned int *aSize)
{
    return get_blob(&d->values, aName, aSize);
}

void SIGNDOC_CaptureDisplay_showImage(SIGNDOC_CaptureDisplay *d, unsigned char *aBlob, unsigned int aSize,
                                      SIGNDOC_Color *aMarginColor, SIGNDOC_ImageParameters *aImageParameters)
{
    unsigned char *copy = aBlob ? dupbytes(aBlob, aSize) : NULL;
    (void)aMarginColor;
    (void)aImageParameters;
    free(d->image);
    d->image = copy;
    d->imageSize = copy ? aSize : 0;
}

void SIGNDOC_CaptureDisplay_clearDisplay(SIGNDOC_CaptureDisplay *d) { d->sampleCount = 0; }
long long SIGNDOC_CaptureDisplay_getWindowHandle(SIGNDOC_CaptureDisplay *d) { (void)d; return 0; }
void SIGNDOC_CaptureDisplay_enableDisplay(SIGNDOC_CaptureDisplay *d) { d->enabled = 1; }

void SIGNDOC_CaptureDisplay_setDisplayEventListener(SIGNDOC_CaptureDisplay *d,
                                                    SIGNDOC_CaptureDisplayEventListener *aListener)
{
    d->eventListener = aListener;
}

void SIGNDOC_CaptureDisplay_setDisplayParameters(SIGNDOC_CaptureDisplay *d, SIGNDOC_CaptureDevice *aDevice,
                                                 SIGNDOC_CaptureParameters *aCaptureParameters,
                                                 SIGNDOC_ImageParameters *aImageParameters)
{
    SIGNDOC_CaptureParameters *capture = SIGNDOC_CaptureParameters_clone(aCaptureParameters);
    SIGNDOC_ImageParameters *image = SIGNDOC_ImageParameters_clone(aImageParameters);
    SIGNDOC_CaptureParameters_delete(d->captureParameters);
    SIGNDOC_ImageParameters_delete(d->imageParameters);
    d->device = aDevice;
    d->captureParameters = capture;
    d->imageParameters = image;
}

void SIGNDOC_CaptureDisplay_setPenWidth(SIGNDOC_CaptureDisplay *d, double aPenWidth) { d->penWidth = aPenWidth; }

int SIGNDOC_CaptureDisplay_addSample(SIGNDOC_CaptureDisplay *d, int aX, int aY, int aP, int aT)
{
    Sample s = { aX, aY, aP, aT };
    if (d->sampleCount == d->sampleCapacity) {
        size_t capacity = d->sampleCapacity ? 2 * d->sampleCapacity : 64;
        Sample *grown = realloc(d->samples, capacity * sizeof *grown);
        if (grown == NULL)
            return 0;
        d->samples = grown;
        d->sampleCapacity = capacity;
    }
    d->samples[d->sampleCount++] = s;
    return 1;
}

/* There is no window: the loop is only marked as running. */
void SIGNDOC_CaptureDisplay_runDisplayLoop(SIGNDOC_CaptureDisplay *d, SIGNDOC_CaptureListener *aListener)
{
    (void)aListener;
    d->running = 1;
}

void SIGNDOC_CaptureDisplay_quitDisplayLoop(SIGNDOC_CaptureDisplay *d) { d->running = 0; }
void SIGNDOC_CaptureDisplay_setCaptureObject(SIGNDOC_CaptureDisplay *d, SIGNDOC_Capture *aCapture) { d->capture = aCapture; }
const char *SIGNDOC_CaptureDisplay_getErrorMessage(SIGNDOC_CaptureDisplay *d) { return d->errorMessage; }

void SIGNDOC_CaptureDisplay_setErrorMessage(SIGNDOC_CaptureDisplay *d, const char *aMessage)
{
    setstr(&d->errorMessage, aMessage);
}

/* ------------------------------------------------------------------ */
/* Plain objects: a name and a byte blob, shared by many types          */
/* ------------------------------------------------------------------ */

typedef struct { char *name; unsigned char *data; size_t size; } Plain;

struct SIGNDOC_Attachment { Plain p; };
struct SIGNDOC_Certificate { Plain p; };
struct SIGNDOC_CheckSignatureParameters { Plain p; };
struct SIGNDOC_CleanParameters { Plain p; };
struct SIGNDOC_Image { Plain p; };
struct SIGNDOC_MatchParameters { Plain p; };
struct SIGNDOC_MatchResult { Plain p; };
struct SIGNDOC_RenderParameters { Plain p; };
struct SIGNDOC_SignatureData { Plain p; };
struct SIGNDOC_SignatureParameters { Plain p; };
struct SIGNDOC_Signature { Plain p; };
struct SIGNDOC_VerificationParameters { Plain p; };
struct SIGNDOC_VerificationResult { Plain p; };
struct SIGNDOC_Change { Plain p; };
struct SIGNDOC_Property { Plain p; };
struct SIGNDOC_Watermark { Plain p; };
struct SIGNDOC_OutputStream { Plain p; };
struct SIGNDOC_Field { Plain p; };
struct SIGNDOC_TextFieldAttributes { Plain p; };
struct SIGNDOC_TextIterator { Plain p; };

/* obj points to one of the structs above, whose only member is a Plain. */
static void *plain_new(void) { return calloc(1, sizeof(Plain)); }

static void *plain_clone(const void *obj)
{
    const Plain *src = obj;
    Plain *copy = src ? plain_new() : NULL;
    if (copy != NULL) {
        copy->name = dupstr(src->name);
        copy->data = src->data ? dupbytes(src->data, src->size) : NULL;
        copy->size = copy->data ? src->size : 0;
    }
    return copy;
}

static void plain_delete(void *obj)
{
    Plain *p = obj;
    if (p != NULL) {
        free(p->name);
        free(p->data);
        free(p);
    }
}

SIGNDOC_Attachment *SIGNDOC_Attachment_new(void) { return plain_new(); }
void SIGNDOC_Attachment_delete(SIGNDOC_Attachment *o) { plain_delete(o); }
SIGNDOC_Certificate *SIGNDOC_Certificate_clone(SIGNDOC_Certificate *o) { return plain_clone(o); }
void SIGNDOC_Certificate_delete(SIGNDOC_Certificate *o) { plain_delete(o); }
SIGNDOC_CheckSignatureParameters *SIGNDOC_CheckSignatureParameters_clone(SIGNDOC_CheckSignatureParameters *o) { return plain_clone(o); }
void SIGNDOC_CheckSignatureParameters_delete(SIGNDOC_CheckSignatureParameters *o) { plain_delete(o); }
SIGNDOC_CleanParameters *SIGNDOC_CleanParameters_clone(SIGNDOC_CleanParameters *o) { return plain_clone(o); }
void SIGNDOC_CleanParameters_delete(SIGNDOC_CleanParameters *o) { plain_delete(o); }
SIGNDOC_Image *SIGNDOC_Image_clone(SIGNDOC_Image *o) { return plain_clone(o); }
void SIGNDOC_Image_delete(SIGNDOC_Image *o) { plain_delete(o); }
SIGNDOC_MatchParameters *SIGNDOC_MatchParameters_clone(SIGNDOC_MatchParameters *o) { return plain_clone(o); }
void SIGNDOC_MatchParameters_delete(SIGNDOC_MatchParameters *o) { plain_delete(o); }
void SIGNDOC_MatchResult_delete(SIGNDOC_MatchResult *o) { plain_delete(o); }
SIGNDOC_RenderParameters *SIGNDOC_RenderParameters_clone(SIGNDOC_RenderParameters *o) { return plain_clone(o); }
void SIGNDOC_RenderParameters_delete(SIGNDOC_RenderParameters *o) { plain_delete(o); }
SIGNDOC_SignatureData *SIGNDOC_SignatureData_clone(SIGNDOC_SignatureData *o) { return plain_clone(o); }
void SIGNDOC_SignatureData_delete(SIGNDOC_SignatureData *o) { plain_delete(o); }
void SIGNDOC_SignatureParameters_delete(SIGNDOC_SignatureParameters *o) { plain_delete(o); }
void SIGNDOC_Signature_delete(SIGNDOC_Signature *o) { plain_delete(o); }
void SIGNDOC_VerificationParameters_delete(SIGNDOC_VerificationParameters *o) { plain_delete(o); }
void SIGNDOC_VerificationResult_delete(SIGNDOC_VerificationResult *o) { plain_delete(o); }
void SIGNDOC_Change_delete(SIGNDOC_Change *o) { plain_delete(o); }
void SIGNDOC_Property_delete(SIGNDOC_Property *o) { plain_delete(o); }
void SIGNDOC_Watermark_delete(SIGNDOC_Watermark *o) { plain_delete(o); }
void SIGNDOC_OutputStream_delete(SIGNDOC_OutputStream *o) { plain_delete(o); }
SIGNDOC_Field *SIGNDOC_Field_clone(SIGNDOC_Field *o) { return plain_clone(o); }
void SIGNDOC_Field_delete(SIGNDOC_Field *o) { plain_delete(o); }
SIGNDOC_TextFieldAttributes *SIGNDOC_TextFieldAttributes_new(void) { return plain_new(); }
SIGNDOC_TextFieldAttributes *SIGNDOC_TextFieldAttributes_clone(SIGNDOC_TextFieldAttributes *o) { return plain_clone(o); }
void SIGNDOC_TextFieldAttributes_delete(SIGNDOC_TextFieldAttributes *o) { plain_delete(o); }
void SIGNDOC_TextIterator_delete(SIGNDOC_TextIterator *o) { plain_delete(o); }

/* ------------------------------------------------------------------ */
/* Listeners, capture result and small capture structs                 */
/* ------------------------------------------------------------------ */

struct SIGNDOC_CaptureListener {
    int x, y, p, t;          /* last sample */
    int event, buttonId;     /* last event */
    int errorCode;           /* last error */
    char *errorMessage;
};

struct SIGNDOC_CaptureDisplayEventListener { int resizedCount, movedCount; };

struct SIGNDOC_CaptureResult {
    SIGNDOC_SignatureData *signatureData;   /* owned */
    int event, buttonId, sampleRate;
};

struct SIGNDOC_CaptureOutput { int event, buttonId, sampleRate; };                       /* 12 bytes */
struct SIGNDOC_CaptureVirtualButton { int coordinateSystem, x1, y1, x2, y2, id; };      /* 24 bytes */
struct SIGNDOC_RenderOutput { int width, height; };                                      /* 8 bytes */
struct SIGNDOC_Capture { int state; };
struct SIGNDOC_CaptureFilters { int flags; };

int SIGNDOC_CaptureListener_gotSample(SIGNDOC_CaptureListener *l, int aX, int aY, int aP, int aT)
{
    l->x = aX;
    l->y = aY;
    l->p = aP;
    l->t = aT;
    return 0;   /* Continue */
}

int SIGNDOC_CaptureListener_gotEvent(SIGNDOC_CaptureListener *l, int aEvent, int aButtonId)
{
    l->event = aEvent;
    l->buttonId = aButtonId;
    return aEvent == 6 || aEvent == 5;   /* Closed or UiButton: End, else Continue */
}

void SIGNDOC_CaptureListener_gotError(SIGNDOC_CaptureListener *l, int aCode, const char *aMessage)
{
    l->errorCode = aCode;
    setstr(&l->errorMessage, aMessage);
}

void SIGNDOC_CaptureDisplayEventListener_resized(SIGNDOC_CaptureDisplayEventListener *l) { l->resizedCount++; }
void SIGNDOC_CaptureDisplayEventListener_moved(SIGNDOC_CaptureDisplayEventListener *l) { l->movedCount++; }

void SIGNDOC_CaptureResult_delete(SIGNDOC_CaptureResult *r)
{
    if (r != NULL) {
        SIGNDOC_SignatureData_delete(r->signatureData);
        free(r);
    }
}

SIGNDOC_SignatureData *SIGNDOC_CaptureResult_getSignatureData(SIGNDOC_CaptureResult *r) { return r->signatureData; }
int SIGNDOC_CaptureResult_getEvent(SIGNDOC_CaptureResult *r) { return r->event; }
int SIGNDOC_CaptureResult_getButtonId(SIGNDOC_CaptureResult *r) { return r->buttonId; }
int SIGNDOC_CaptureResult_getSampleRate(SIGNDOC_CaptureResult *r) { return r->sampleRate; }

void SIGNDOC_CaptureOutput_delete(SIGNDOC_CaptureOutput *o) { free(o); }
void SIGNDOC_CaptureVirtualButton_delete(SIGNDOC_CaptureVirtualButton *o) { free(o); }
void SIGNDOC_RenderOutput_delete(SIGNDOC_RenderOutput *o) { free(o); }
void SIGNDOC_Capture_delete(SIGNDOC_Capture *o) { free(o); }
void SIGNDOC_CaptureFilters_delete(SIGNDOC_CaptureFilters *o) { free(o); }

/* ------------------------------------------------------------------ */
/* Document loader, document and annotations                            */
/* ------------------------------------------------------------------ */

struct SIGNDOC_DocumentLoader { char *errorMessage; };
struct SIGNDOC_Document { unsigned char *data; size_t size; };

/* 1 = Line, 3 = FreeText, 4 = Stamp (the managed AnnotationType). */
struct SIGNDOC_Annotation { int type; double x1, y1, x2, y2; };

/* The whole file, malloc'd, or NULL if it cannot be opened or read. */
static unsigned char *read_file(const char *path, size_t *size)
{
    FILE *f = path ? fopen(path, "rb") : NULL;
    unsigned char *data = NULL;
    size_t used = 0, capacity = 0;
    if (f == NULL)
        return NULL;
    for (;;) {
        if (used == capacity) {
            unsigned char *grown = realloc(data, capacity = capacity ? 2 * capacity : 65536);
            if (grown == NULL) {
                free(data);
                fclose(f);
                return NULL;
            }
            data = grown;
        }
        used += fread(data + used, 1, capacity - used, f);
        if (used < capacity)
            break;   /* end of file or error */
    }
    if (ferror(f)) {
        free(data);
        data = NULL;
    }
    fclose(f);
    *size = used;
    return data;
}

SIGNDOC_DocumentLoader *SIGNDOC_DocumentLoader_new(void) { return calloc(1, sizeof(SIGNDOC_DocumentLoader)); }

void SIGNDOC_DocumentLoader_delete(SIGNDOC_DocumentLoader *l)
{
    if (l != NULL) {
        free(l->errorMessage);
        free(l);
    }
}

SIGNDOC_Document *SIGNDOC_DocumentLoader_loadFromFile(SIGNDOC_DocumentLoader *l, const char *aPath)
{
    size_t size = 0;
    unsigned char *data = read_file(aPath, &size);
    SIGNDOC_Document *doc;
    if (data == NULL) {
        const char *shown = aPath ? aPath : "";
        char *message = malloc(sizeof "cannot read " + strlen(shown));
        if (message != NULL)
            sprintf(message, "cannot read %s", shown);
        free(l->errorMessage);
        l->errorMessage = message;
        return NULL;
    }
    if (size < 5 || memcmp(data, "%PDF-", 5) != 0) {
        free(data);
        setstr(&l->errorMessage, "not a PDF document");
        return NULL;
    }
    doc = malloc(sizeof *doc);
    if (doc == NULL) {
        free(data);
        setstr(&l->errorMessage, "out of memory");
        return NULL;
    }
    doc->data = data;
    doc->size = size;
    setstr(&l->errorMessage, NULL);
    return doc;
}

const char *SIGNDOC_DocumentLoader_getErrorMessage(SIGNDOC_DocumentLoader *l)
{
    return l->errorMessage ? l->errorMessage : "";
}

void SIGNDOC_Document_delete(SIGNDOC_Document *doc)
{
    if (doc != NULL) {
        free(doc->data);
        free(doc);
    }
}

static SIGNDOC_Annotation *annotation_new(const SIGNDOC_Document *doc, int type,
                                          double x1, double y1, double x2, double y2)
{
    SIGNDOC_Annotation *a = doc ? malloc(sizeof *a) : NULL;
    if (a != NULL) {
        a->type = type;
        a->x1 = x1;
        a->y1 = y1;
        a->x2 = x2;
        a->y2 = y2;
    }
    return a;
}

SIGNDOC_Annotation *SIGNDOC_Document_createLineAnnotation(SIGNDOC_Document *doc, double aStartX, double aStartY,
                                                          double aEndX, double aEndY)
{
    return annotation_new(doc, 1, aStartX, aStartY, aEndX, aEndY);
}

SIGNDOC_Annotation *SIGNDOC_Document_createFreeTextAnnotation(SIGNDOC_Document *doc, double aX1, double aY1,
                                                              double aX2, double aY2)
{
    return annotation_new(doc, 3, aX1, aY1, aX2, aY2);
}

SIGNDOC_Annotation *SIGNDOC_Document_createStampAnnotation(SIGNDOC_Document *doc, double aX1, double aY1,
                                                           double aX2, double aY2)
{
    return annotation_new(doc, 4, aX1, aY1, aX2, aY2);
}

void SIGNDOC_Annotation_delete(SIGNDOC_Annotation *a) { free(a); }

/* ------------------------------------------------------------------ */
/* Text: reference-counted clusters and found occurrences               */
/* ------------------------------------------------------------------ */

typedef struct { int page, textRenderingMode; double fontSize, advanceWidth; } Glyph;

struct SIGNDOC_TextCluster {
    int refCount;   /* starts at 1 */
    char *text;
    int page, unicodeDirection;
    Glyph *glyphs;
    int glyphCount;
};

struct SIGNDOC_FindTextOccurrence {
    int page, unicodeDirection;
    SIGNDOC_TextCluster **clusters;   /* one reference held on each */
    int clusterCount;
};

void SIGNDOC_TextCluster_addReference(SIGNDOC_TextCluster *c) { c->refCount++; }

void SIGNDOC_TextCluster_removeReference(SIGNDOC_TextCluster *c)
{
    if (c != NULL && --c->refCount <= 0) {
        free(c->text);
        free(c->glyphs);
        free(c);
    }
}

const char *SIGNDOC_TextCluster_getText(SIGNDOC_TextCluster *c) { return c->text; }
int SIGNDOC_TextCluster_getPage(SIGNDOC_TextCluster *c) { return c->page; }
int SIGNDOC_TextCluster_getUnicodeDirection(SIGNDOC_TextCluster *c) { return c->unicodeDirection; }
int SIGNDOC_TextCluster_getNumberOfGlyphs(SIGNDOC_TextCluster *c) { return c->glyphCount; }

/* The glyph at index, or NULL when out of range. */
static const Glyph *glyph_at(const SIGNDOC_TextCluster *c, int index)
{
    return index >= 0 && index < c->glyphCount ? &c->glyphs[index] : NULL;
}

int SIGNDOC_TextCluster_getGlyphPage(SIGNDOC_TextCluster *c, int aIndex)
{
    const Glyph *g = glyph_at(c, aIndex);
    return g ? g->page : 0;
}

int SIGNDOC_TextCluster_getGlyphTextRenderingMode(SIGNDOC_TextCluster *c, int aIndex)
{
    const Glyph *g = glyph_at(c, aIndex);
    return g ? g->textRenderingMode : 0;
}

double SIGNDOC_TextCluster_getGlyphFontSize(SIGNDOC_TextCluster *c, int aIndex)
{
    const Glyph *g = glyph_at(c, aIndex);
    return g ? g->fontSize : 0;
}

double SIGNDOC_TextCluster_getGlyphAdvanceWidth(SIGNDOC_TextCluster *c, int aIndex)
{
    const Glyph *g = glyph_at(c, aIndex);
    return g ? g->advanceWidth : 0;
}

SIGNDOC_FindTextOccurrence *SIGNDOC_FindTextOccurrence_clone(SIGNDOC_FindTextOccurrence *o)
{
    SIGNDOC_FindTextOccurrence *copy = o ? malloc(sizeof *copy) : NULL;
    int i;
    if (copy == NULL)
        return NULL;
    *copy = *o;
    copy->clusters = NULL;
    if (o->clusterCount > 0) {
        copy->clusters = malloc(o->clusterCount * sizeof *copy->clusters);
        if (copy->clusters == NULL) {
            free(copy);
            return NULL;
        }
        for (i = 0; i < o->clusterCount; i++) {
            copy->clusters[i] = o->clusters[i];
            SIGNDOC_TextCluster_addReference(copy->clusters[i]);
        }
    }
    return copy;
}

void SIGNDOC_FindTextOccurrence_delete(SIGNDOC_FindTextOccurrence *o)
{
    int i;
    if (o == NULL)
        return;
    for (i = 0; i < o->clusterCount; i++)
        SIGNDOC_TextCluster_removeReference(o->clusters[i]);
    free(o->clusters);
    free(o);
}

int SIGNDOC_FindTextOccurrence_getNumberOfClusters(SIGNDOC_FindTextOccurrence *o) { return o->clusterCount; }

SIGNDOC_TextCluster *SIGNDOC_FindTextOccurrence_getCluster(SIGNDOC_FindTextOccurrence *o, int aIndex)
{
    return aIndex >= 0 && aIndex < o->clusterCount ? o->clusters[aIndex] : NULL;
}

int SIGNDOC_FindTextOccurrence_getPage(SIGNDOC_FindTextOccurrence *o) { return o->page; }
int SIGNDOC_FindTextOccurrence_getUnicodeDirection(SIGNDOC_FindTextOccurrence *o) { return o->unicodeDirection; }

/* ------------------------------------------------------------------ */
/* Page label range, weighted frame                                     */
/* ------------------------------------------------------------------ */

struct SIGNDOC_PageLabelRange { int firstPage, lastPage; char *style; int start; };

void SIGNDOC_PageLabelRange_delete(SIGNDOC_PageLabelRange *r)
{
    if (r != NULL) {
        free(r->style);
        free(r);
    }
}

int SIGNDOC_PageLabelRange_getFirstPage(SIGNDOC_PageLabelRange *r) { return r->firstPage; }
int SIGNDOC_PageLabelRange_getLastPage(SIGNDOC_PageLabelRange *r) { return r->lastPage; }
const char *SIGNDOC_PageLabelRange_getStyle(SIGNDOC_PageLabelRange *r) { return r->style; }
int SIGNDOC_PageLabelRange_getStart(SIGNDOC_PageLabelRange *r) { return r->start; }

struct SIGNDOC_WeightedFrame { int x1, y1, x2, y2; double weight; };   /* 24 bytes */

SIGNDOC_WeightedFrame *SIGNDOC_WeightedFrame_clone(SIGNDOC_WeightedFrame *f)
{
    SIGNDOC_WeightedFrame *copy = f ? malloc(sizeof *copy) : NULL;
    if (copy != NULL)
        *copy = *f;
    return copy;
}

void SIGNDOC_WeightedFrame_delete(SIGNDOC_WeightedFrame *f) { free(f); }
int SIGNDOC_WeightedFrame_getWidth(SIGNDOC_WeightedFrame *f) { return f->x2 - f->x1; }
int SIGNDOC_WeightedFrame_getHeight(SIGNDOC_WeightedFrame *f) { return f->y2 - f->y1; }
int SIGNDOC_WeightedFrame_getX1(SIGNDOC_WeightedFrame *f) { return f->x1; }
int SIGNDOC_WeightedFrame_getY1(SIGNDOC_WeightedFrame *f) { return f->y1; }
int SIGNDOC_WeightedFrame_getX2(SIGNDOC_WeightedFrame *f) { return f->x2; }
int SIGNDOC_WeightedFrame_getY2(SIGNDOC_WeightedFrame *f) { return f->y2; }
double SIGNDOC_WeightedFrame_getWeight(SIGNDOC_WeightedFrame *f) { return f->weight; }

/* ------------------------------------------------------------------ */
/* Source and time stamper                                              */
/* ------------------------------------------------------------------ */

struct SIGNDOC_Source { unsigned char *data; size_t size, position; };

/* The next min(aMaxSize, remaining) bytes; their count goes to *aSize. */
unsigned char *SIGNDOC_Source_fetch(SIGNDOC_Source *s, int aMaxSize, unsigned int *aSize)
{
    size_t remaining = s->size - s->position;
    size_t count = aMaxSize <= 0 ? 0 : (size_t)aMaxSize < remaining ? (size_t)aMaxSize : remaining;
    unsigned char *next = s->data ? s->data + s->position : NULL;
    s->position += count;
    if (aSize != NULL)
        *aSize = (unsigned int)count;
    return next;
}

struct SIGNDOC_TimeStamper {
    char *hashAlgorithmOID, *fallbackHashAlgorithmOID;
    int stopped;
    char *errorMessage;
};

const char *SIGNDOC_TimeStamper_getHashAlgorithmOID(SIGNDOC_TimeStamper *t) { return t->hashAlgorithmOID; }
const char *SIGNDOC_TimeStamper_getFallbackHashAlgorithmOID(SIGNDOC_TimeStamper *t) { return t->fallbackHashAlgorithmOID; }
void SIGNDOC_TimeStamper_stop(SIGNDOC_TimeStamper *t) { t->stopped = 1; }
const char *SIGNDOC_TimeStamper_getErrorMessage(SIGNDOC_TimeStamper *t) { return t->errorMessage; }
