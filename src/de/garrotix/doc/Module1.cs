/*
 * Maps the native SignDoc engine's C interface into C#. Each extern binds one Cdecl export that
 * takes or returns pointers to SIGNDOC_ structs. Strings cross as NUL-terminated UTF-8 sbyte*,
 * booleans as int, and binary data as a byte pointer plus a size. makeCString builds the string
 * arguments, and the caller must hold the buffer it stores in aBuffer until the native call is
 * done. Native holders that refer to managed objects keep a GCHandle in their first slot; the
 * _destruct helpers release it through freeHandle, and delete frees glue memory from AllocHGlobal.
 */
namespace de.garrotix.doc
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Binds the engine's C functions from the native library SignDoc, and holds the glue that the
  /// wrappers share: native strings, the managed references that native holders keep, and the
  /// memory that the glue allocates.
  /// </summary>
  internal sealed class Module1
  {
    /// <summary>
    /// DllImport resolves this name on the first call of any binding and adds the platform's usual
    /// file extension, so a missing library shows up at that call as DllNotFoundException rather
    /// than when the program starts.
    /// </summary>
    private const string Engine = "SignDoc";

    /// <summary>
    /// A native NUL-terminated UTF-8 copy of aStr, kept alive by the UnmanagedArray stored in
    /// aBuffer; null gives null. aReserved is passed by the callers and not read.
    /// </summary>
    unsafe internal static sbyte* makeCString(string aStr, ref UnmanagedArray aBuffer, bool aReserved)
    {
      // Whatever holder the caller passed in aBuffer is replaced here, so one buffer variable can
      // back only one string at a time; for example, "é" becomes the three bytes C3 A9 00.
      aBuffer = Memory.stringToUTF8NullTerminated(aStr);
      if (aBuffer == null)
        return null;
      // The cast only reinterprets the unmanaged address as the C char pointer that the bindings
      // take; no bytes are copied.
      return (sbyte*)aBuffer.getUnmanagedData();
    }

    /// <summary>
    /// Frees the GCHandle that a native holder keeps in its first pointer, and clears it, so a
    /// second call does nothing.
    /// </summary>
    unsafe private static void freeHandle(void* aHolder)
    {
      // Reads the first pointer-sized field of the holder as a GCHandle value, so every holder
      // type passed here must keep that handle as its first member.
      IntPtr* lHandle = (IntPtr*)aHolder;
      // GCHandle.FromIntPtr throws InvalidOperationException for IntPtr.Zero, so a holder that
      // never received a handle must skip this block.
      if (*lHandle != IntPtr.Zero)
      {
        // Free lets the garbage collector reclaim the managed object; zeroing the slot afterwards
        // stops a later call from freeing a handle value that may by then refer to another object.
        GCHandle.FromIntPtr(*lHandle).Free();
        *lHandle = IntPtr.Zero;
      }
    }

    /// <summary>
    /// Only the handle slot is released; the memory of the state struct itself is left to whatever
    /// allocated it.
    /// </summary>
    unsafe internal static void ManagedCaptureState_destruct(ManagedCaptureState* aState)
    {
      freeHandle(aState);
    }

    /// <summary>
    /// The display state uses the same first-slot layout as the capture state, which is why both
    /// can share freeHandle.
    /// </summary>
    unsafe internal static void ManagedDisplayState_destruct(ManagedDisplayState* aState)
    {
      freeHandle(aState);
    }

    /// <summary>
    /// Frees memory that the glue allocated with Marshal.AllocHGlobal; aSize is the size it had.
    /// </summary>
    unsafe internal static void delete(void* aPointer, ulong aSize)
    {
      // Marshal.FreeHGlobal has no effect on a null pointer, so passing zero changes nothing; a
      // pointer from any other allocator, including the engine's, must not reach this method.
      Marshal.FreeHGlobal((IntPtr)aPointer);
    }

    /* The callback wrappers release the managed object that they call. */


    unsafe internal static void SignDSAWrapper_destruct(SignDSAWrapper* aWrapper)
    {
      // After this call the native wrapper must not call back into managed code, because the
      // object its handle kept reachable can now be collected.
      freeHandle(aWrapper);
    }


    unsafe internal static void SignECDSAWrapper_destruct(SignECDSAWrapper* aWrapper)
    {
      // The ECDSA, RSA and PKCS7 wrappers share this one-line body, so each of them depends on the
      // same first-slot handle layout that freeHandle reads.
      freeHandle(aWrapper);
    }


    unsafe internal static void SignRSAWrapper_destruct(SignRSAWrapper* aWrapper)
    {
      freeHandle(aWrapper);
    }


    unsafe internal static void SignPKCS7Wrapper_destruct(SignPKCS7Wrapper* aWrapper)
    {
      freeHandle(aWrapper);
    }


    unsafe internal static void UserTimeStamperWrapper_destruct(UserTimeStamperWrapper* aWrapper)
    {
      // The time stamper wrapper is released the same way; because its slot reads zero afterwards,
      // code that tests the slot can tell a released wrapper from a live one.
      freeHandle(aWrapper);
    }


    unsafe internal static void CertificatePickerWrapper_destruct(CertificatePickerWrapper* aWrapper)
    {
      // The certificate picker and password provider wrappers follow the same pattern, and none of
      // these destructors frees the wrapper's own memory, only its handle.
      freeHandle(aWrapper);
    }


    unsafe internal static void PasswordProviderWrapper_destruct(PasswordProviderWrapper* aWrapper)
    {
      freeHandle(aWrapper);
    }


    /* Annotation, attachment. */

    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_Annotation_delete(SIGNDOC_Annotation* aObj);
    /// <summary>
    /// Returns a new engine object, which the caller owns until the pointer is passed to
    /// SIGNDOC_Attachment_delete on the next binding.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_Attachment* SIGNDOC_Attachment_new();
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_Attachment_delete(SIGNDOC_Attachment* aObj);

    /* Capture and its parts. */

    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_Capture_delete(SIGNDOC_Capture* aObj);
    /// <summary>
    /// Each _delete binding ends, in the engine, an object that a _new, _clone or getter produced;
    /// the pointer must not be used after that.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureFilters_delete(SIGNDOC_CaptureFilters* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureOutput_delete(SIGNDOC_CaptureOutput* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureVirtualButton_delete(SIGNDOC_CaptureVirtualButton* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureResult_delete(SIGNDOC_CaptureResult* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_SignatureData* SIGNDOC_CaptureResult_getSignatureData(SIGNDOC_CaptureResult* aObj);
    /// <summary>
    /// The event and the button id come back as plain ints, and the caller turns them into managed
    /// enum values.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_CaptureResult_getEvent(SIGNDOC_CaptureResult* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_CaptureResult_getButtonId(SIGNDOC_CaptureResult* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_CaptureResult_getSampleRate(SIGNDOC_CaptureResult* aObj);
    /// <summary>
    /// Forwards one sample to a native listener as four ints in the order x, y, p, t, the same
    /// order used by addSample and by the sample lines that Program reads; the int result carries
    /// the listener's answer back.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_CaptureListener_gotSample(SIGNDOC_CaptureListener* aObj, int aX, int aY, int aP, int aT);
    /// <summary>
    /// Native counterpart of the managed listener's gotEvent, except that both the event and the
    /// returned value are ints rather than enums.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_CaptureListener_gotEvent(SIGNDOC_CaptureListener* aObj, int aEvent, int aButtonId);
    /// <summary>
    /// aMessage is a native char pointer, so a managed message has to pass through makeCString
    /// first, and its buffer must outlive this call.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureListener_gotError(SIGNDOC_CaptureListener* aObj, int aCode, sbyte* aMessage);
    /// <summary>
    /// resized and moved carry nothing but the listener pointer, so no size or position travels
    /// with these notifications.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDisplayEventListener_resized(SIGNDOC_CaptureDisplayEventListener* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDisplayEventListener_moved(SIGNDOC_CaptureDisplayEventListener* aObj);

    /* Capture parameters: named numbers. */

    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_CaptureParameters* SIGNDOC_CaptureParameters_new();
    /// <summary>
    /// Clone returns a second native object, so both the clone and the original need their own
    /// SIGNDOC_CaptureParameters_delete.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_CaptureParameters* SIGNDOC_CaptureParameters_clone(SIGNDOC_CaptureParameters* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureParameters_delete(SIGNDOC_CaptureParameters* aObj);
    /// <summary>
    /// The int result is separate from the value, which arrives through aValue; the caller passes
    /// the address of its own double.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_CaptureParameters_getNumber(SIGNDOC_CaptureParameters* aObj, sbyte* aName, double* aValue);
    /// <summary>
    /// Capture parameter values are doubles, so an integer setting such as a pen width of 3 travels
    /// as 3.0.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureParameters_setNumber(SIGNDOC_CaptureParameters* aObj, sbyte* aName, double aValue);

    /* Image parameters: named colours and strings. */

    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_ImageParameters* SIGNDOC_ImageParameters_new();
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_ImageParameters* SIGNDOC_ImageParameters_clone(SIGNDOC_ImageParameters* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_ImageParameters_delete(SIGNDOC_ImageParameters* aObj);
    /// <summary>
    /// Returns a SIGNDOC_Color*, the same type that createGray and createRGB return, so one colour
    /// interface serves both parameters and device values.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_Color* SIGNDOC_ImageParameters_getColor(SIGNDOC_ImageParameters* aObj, sbyte* aName);
    /// <summary>
    /// Returns a native char pointer rather than a managed string, so the caller has to convert it.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern sbyte* SIGNDOC_ImageParameters_getString(SIGNDOC_ImageParameters* aObj, sbyte* aName);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_ImageParameters_setColor(SIGNDOC_ImageParameters* aObj, sbyte* aName, SIGNDOC_Color* aValue);
    /// <summary>
    /// Both the name and the value are char pointers, so one call needs two makeCString buffers
    /// held at the same time; reusing a single aBuffer would replace the first string before the
    /// call.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_ImageParameters_setString(SIGNDOC_ImageParameters* aObj, sbyte* aName, sbyte* aValue);

    /* Colour. */

    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_Color* SIGNDOC_Color_createGray(int aIntensity);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_Color* SIGNDOC_Color_createRGB(int aRed, int aGreen, int aBlue);
    /// <summary>
    /// Colours made by createGray or createRGB are native objects and are released through this
    /// delete.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_Color_delete(SIGNDOC_Color* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_Color_getType(SIGNDOC_Color* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_Color_getIntensity(SIGNDOC_Color* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_Color_getRed(SIGNDOC_Color* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_Color_getGreen(SIGNDOC_Color* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_Color_getBlue(SIGNDOC_Color* aObj);

    /* Capture device; the getters of named values return 0 where the device has none. */

    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDevice_delete(SIGNDOC_CaptureDevice* aObj);
    /// <summary>
    /// Booleans cross as a C int written through aValue; read any nonzero value as true.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_CaptureDevice_getDeviceBoolean(SIGNDOC_CaptureDevice* aObj, sbyte* aName, int* aValue);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_CaptureDevice_getDeviceInteger(SIGNDOC_CaptureDevice* aObj, sbyte* aName, int* aValue);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_CaptureDevice_getDeviceNumber(SIGNDOC_CaptureDevice* aObj, sbyte* aName, double* aValue);
    /// <summary>
    /// The string getter has no status result; its char pointer is its only return value.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern sbyte* SIGNDOC_CaptureDevice_getDeviceString(SIGNDOC_CaptureDevice* aObj, sbyte* aName);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_Color* SIGNDOC_CaptureDevice_getDeviceColor(SIGNDOC_CaptureDevice* aObj, sbyte* aName);
    /// <summary>
    /// Blobs come back as a byte pointer with the length written through aSize, because binary data
    /// can contain zero bytes and has no terminator that marks its end.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern byte* SIGNDOC_CaptureDevice_getDeviceBlob(SIGNDOC_CaptureDevice* aObj, sbyte* aName, uint* aSize);
    /// <summary>
    /// aType selects the kind of serial number as an unsigned value; as with blobs, the result is a
    /// byte buffer whose length is written to aSize.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern byte* SIGNDOC_CaptureDevice_getSerialNumber(SIGNDOC_CaptureDevice* aObj, uint aType, uint* aSize);
    /// <summary>
    /// The display created from the device is a separate native object, ended through
    /// SIGNDOC_CaptureDisplay_delete.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_CaptureDisplay* SIGNDOC_CaptureDevice_createDisplay(SIGNDOC_CaptureDevice* aObj);
    /// <summary>
    /// Takes only the device; in Program the pad is connected after the display parameters are set
    /// and before startCapture.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDevice_connect(SIGNDOC_CaptureDevice* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDevice_disconnect(SIGNDOC_CaptureDevice* aObj);
    /// <summary>
    /// The setters mirror the getters name for name and type for type, again with booleans as int
    /// and strings as makeCString pointers.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDevice_setDeviceBoolean(SIGNDOC_CaptureDevice* aObj, sbyte* aName, int aValue);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDevice_setDeviceInteger(SIGNDOC_CaptureDevice* aObj, sbyte* aName, int aValue);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDevice_setDeviceNumber(SIGNDOC_CaptureDevice* aObj, sbyte* aName, double aValue);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDevice_setDeviceString(SIGNDOC_CaptureDevice* aObj, sbyte* aName, sbyte* aValue);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDevice_setDeviceColor(SIGNDOC_CaptureDevice* aObj, sbyte* aName, SIGNDOC_Color* aValue);
    /// <summary>
    /// Data and size are passed separately, so the bytes need no terminator; because aSize is a
    /// uint, one blob is capped at 4,294,967,295 bytes, just under 4 GiB.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDevice_setDeviceBlob(SIGNDOC_CaptureDevice* aObj, sbyte* aName, byte* aData, uint aSize);
    /// <summary>
    /// Capture parameters and a clip rectangle are sent to the device together; setClipRect on the
    /// next binding changes the rectangle alone.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDevice_setDeviceParameters(SIGNDOC_CaptureDevice* aObj, SIGNDOC_CaptureParameters* aParameters, SIGNDOC_ImageRect* aClipRect);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDevice_setClipRect(SIGNDOC_CaptureDevice* aObj, SIGNDOC_ImageRect* aClipRect);
    /// <summary>
    /// Four out pointers return an int and a double for each axis, x first and then y, and the
    /// caller supplies storage for all four.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDevice_getTransformation(SIGNDOC_CaptureDevice* aObj, SIGNDOC_CaptureDisplay* aDisplay, int* aAddX, double* aFactorX, int* aAddY, double* aFactorY);
    /// <summary>
    /// Capture needs both a listener and a display pointer; in Program the same listener object is
    /// later passed to runDisplayLoop, so events from both paths reach one place.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDevice_startCapture(SIGNDOC_CaptureDevice* aObj, SIGNDOC_CaptureListener* aListener, SIGNDOC_CaptureDisplay* aDisplay);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDevice_stopCapture(SIGNDOC_CaptureDevice* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDevice_runDeviceLoop(SIGNDOC_CaptureDevice* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDevice_finishCapture(SIGNDOC_CaptureDevice* aObj);
    /// <summary>
    /// Error messages are held as strings on the device object rather than returned as codes, with
    /// a setter next to the getter so that glue code can store a message there too.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern sbyte* SIGNDOC_CaptureDevice_getErrorMessage(SIGNDOC_CaptureDevice* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDevice_setErrorMessage(SIGNDOC_CaptureDevice* aObj, sbyte* aMessage);

    /* Capture display; the getters of named values return 0 where the display has none. */

    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDisplay_delete(SIGNDOC_CaptureDisplay* aObj);
    /// <summary>
    /// The display getters repeat the shapes of the device getters: an int status with an out
    /// value, a char pointer for strings, a colour pointer, and a byte pointer with a size for
    /// blobs.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_CaptureDisplay_getDisplayBoolean(SIGNDOC_CaptureDisplay* aObj, sbyte* aName, int* aValue);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_CaptureDisplay_getDisplayInteger(SIGNDOC_CaptureDisplay* aObj, sbyte* aName, int* aValue);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_CaptureDisplay_getDisplayNumber(SIGNDOC_CaptureDisplay* aObj, sbyte* aName, double* aValue);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern sbyte* SIGNDOC_CaptureDisplay_getDisplayString(SIGNDOC_CaptureDisplay* aObj, sbyte* aName);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_Color* SIGNDOC_CaptureDisplay_getDisplayColor(SIGNDOC_CaptureDisplay* aObj, sbyte* aName);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern byte* SIGNDOC_CaptureDisplay_getDisplayBlob(SIGNDOC_CaptureDisplay* aObj, sbyte* aName, uint* aSize);
    /// <summary>
    /// The image is passed as raw bytes plus a byte count, alongside a margin colour and image
    /// parameters.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDisplay_showImage(SIGNDOC_CaptureDisplay* aObj, byte* aBlob, uint aSize, SIGNDOC_Color* aMarginColor, SIGNDOC_ImageParameters* aImageParameters);
    /// <summary>
    /// In Program the display is cleared when the form is first shown, before any sample is added.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDisplay_clearDisplay(SIGNDOC_CaptureDisplay* aObj);
    /// <summary>
    /// The window handle is returned as a long, 64 bits wide on every platform, so it can hold a
    /// handle from either a 32-bit or a 64-bit process.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern long SIGNDOC_CaptureDisplay_getWindowHandle(SIGNDOC_CaptureDisplay* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDisplay_enableDisplay(SIGNDOC_CaptureDisplay* aObj);
    /// <summary>
    /// Registers the listener that receives the resized and moved calls bound further up.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDisplay_setDisplayEventListener(SIGNDOC_CaptureDisplay* aObj, SIGNDOC_CaptureDisplayEventListener* aListener);
    /// <summary>
    /// Takes the device, capture parameters and image parameters in one call; Program sets them on
    /// the control after building the capture and before connecting the pad.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDisplay_setDisplayParameters(SIGNDOC_CaptureDisplay* aObj, SIGNDOC_CaptureDevice* aDevice, SIGNDOC_CaptureParameters* aCaptureParameters, SIGNDOC_ImageParameters* aImageParameters);
    /// <summary>
    /// The pen width is a double here, as in the capture parameters, so fractional widths pass
    /// through unchanged.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDisplay_setPenWidth(SIGNDOC_CaptureDisplay* aObj, double aPenWidth);
    /// <summary>
    /// Uses the same x, y, p, t order as the listener's gotSample; Program feeds one line from its
    /// sample file on each 15 ms timer tick through the control.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_CaptureDisplay_addSample(SIGNDOC_CaptureDisplay* aObj, int aX, int aY, int aP, int aT);
    /// <summary>
    /// Program blocks in this call and reads the listener's last event only after it returns.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDisplay_runDisplayLoop(SIGNDOC_CaptureDisplay* aObj, SIGNDOC_CaptureListener* aListener);
    /// <summary>
    /// Quitting the loop and cleaning up the display are bound as two separate calls, so ending the
    /// loop and releasing display resources are two steps.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDisplay_quitDisplayLoop(SIGNDOC_CaptureDisplay* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDisplay_cleanupDisplay(SIGNDOC_CaptureDisplay* aObj);
    /// <summary>
    /// Links a capture object to the display; in Program the SignDocCapture is built from the pad,
    /// control and listener before the display parameters are set.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDisplay_setCaptureObject(SIGNDOC_CaptureDisplay* aObj, SIGNDOC_Capture* aCapture);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern sbyte* SIGNDOC_CaptureDisplay_getErrorMessage(SIGNDOC_CaptureDisplay* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CaptureDisplay_setErrorMessage(SIGNDOC_CaptureDisplay* aObj, sbyte* aMessage);

    /* Certificates and parameters that are only copied and deleted. */

    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_Certificate* SIGNDOC_Certificate_clone(SIGNDOC_Certificate* aObj);
    /// <summary>
    /// Only clone and delete are bound here for certificates and for the other parameter types in
    /// this group.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_Certificate_delete(SIGNDOC_Certificate* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_CheckSignatureParameters* SIGNDOC_CheckSignatureParameters_clone(SIGNDOC_CheckSignatureParameters* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CheckSignatureParameters_delete(SIGNDOC_CheckSignatureParameters* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_CleanParameters* SIGNDOC_CleanParameters_clone(SIGNDOC_CleanParameters* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_CleanParameters_delete(SIGNDOC_CleanParameters* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_Image* SIGNDOC_Image_clone(SIGNDOC_Image* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_Image_delete(SIGNDOC_Image* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_MatchParameters* SIGNDOC_MatchParameters_clone(SIGNDOC_MatchParameters* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_MatchParameters_delete(SIGNDOC_MatchParameters* aObj);
    /// <summary>
    /// MatchResult, RenderOutput, SignatureParameters, Signature, both verification types, Change,
    /// Property, Watermark and OutputStream have only a delete binding here.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_MatchResult_delete(SIGNDOC_MatchResult* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_RenderParameters* SIGNDOC_RenderParameters_clone(SIGNDOC_RenderParameters* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_RenderParameters_delete(SIGNDOC_RenderParameters* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_RenderOutput_delete(SIGNDOC_RenderOutput* aObj);
    /// <summary>
    /// A pointer of the type that CaptureResult_getSignatureData returns, so a captured signature
    /// can be copied with this clone.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_SignatureData* SIGNDOC_SignatureData_clone(SIGNDOC_SignatureData* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_SignatureData_delete(SIGNDOC_SignatureData* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_SignatureParameters_delete(SIGNDOC_SignatureParameters* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_Signature_delete(SIGNDOC_Signature* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_VerificationParameters_delete(SIGNDOC_VerificationParameters* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_VerificationResult_delete(SIGNDOC_VerificationResult* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_Change_delete(SIGNDOC_Change* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_Property_delete(SIGNDOC_Property* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_Watermark_delete(SIGNDOC_Watermark* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_OutputStream_delete(SIGNDOC_OutputStream* aObj);

    /* Document loader and document. */

    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_DocumentLoader* SIGNDOC_DocumentLoader_new();
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_DocumentLoader_delete(SIGNDOC_DocumentLoader* aObj);
    /// <summary>
    /// aPath is a UTF-8 char pointer from makeCString, so file names with non-ASCII characters
    /// reach the engine as multi-byte sequences.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_Document* SIGNDOC_DocumentLoader_loadFromFile(SIGNDOC_DocumentLoader* aObj, sbyte* aPath);
    /// <summary>
    /// Like devices and displays, the loader keeps its error text on the object itself.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern sbyte* SIGNDOC_DocumentLoader_getErrorMessage(SIGNDOC_DocumentLoader* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_Document_delete(SIGNDOC_Document* aObj);
    /// <summary>
    /// Coordinates are doubles; a line takes a start point and an end point, while the free text
    /// and stamp annotations below take two corner points x1, y1 and x2, y2.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_Annotation* SIGNDOC_Document_createLineAnnotation(SIGNDOC_Document* aObj, double aStartX, double aStartY, double aEndX, double aEndY);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_Annotation* SIGNDOC_Document_createFreeTextAnnotation(SIGNDOC_Document* aObj, double aX1, double aY1, double aX2, double aY2);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_Annotation* SIGNDOC_Document_createStampAnnotation(SIGNDOC_Document* aObj, double aX1, double aY1, double aX2, double aY2);

    /* Fields and text. */

    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_Field* SIGNDOC_Field_clone(SIGNDOC_Field* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_Field_delete(SIGNDOC_Field* aObj);
    /// <summary>
    /// TextFieldAttributes is one of five types here with a _new binding (the others are
    /// Attachment, CaptureParameters, ImageParameters and DocumentLoader), so managed code can
    /// create one from scratch.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_TextFieldAttributes* SIGNDOC_TextFieldAttributes_new();
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_TextFieldAttributes* SIGNDOC_TextFieldAttributes_clone(SIGNDOC_TextFieldAttributes* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_TextFieldAttributes_delete(SIGNDOC_TextFieldAttributes* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_FindTextOccurrence* SIGNDOC_FindTextOccurrence_clone(SIGNDOC_FindTextOccurrence* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_FindTextOccurrence_delete(SIGNDOC_FindTextOccurrence* aObj);
    /// <summary>
    /// aIndex in getCluster selects one of the clusters counted by this call, by position.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_FindTextOccurrence_getNumberOfClusters(SIGNDOC_FindTextOccurrence* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_TextCluster* SIGNDOC_FindTextOccurrence_getCluster(SIGNDOC_FindTextOccurrence* aObj, int aIndex);
    /// <summary>
    /// Page and Unicode direction are reported for the whole occurrence and again for each cluster,
    /// as plain ints.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_FindTextOccurrence_getPage(SIGNDOC_FindTextOccurrence* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_FindTextOccurrence_getUnicodeDirection(SIGNDOC_FindTextOccurrence* aObj);
    /// <summary>
    /// Clusters are managed by reference counting rather than a delete call, so each addReference
    /// must be balanced by exactly one removeReference.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_TextCluster_addReference(SIGNDOC_TextCluster* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_TextCluster_removeReference(SIGNDOC_TextCluster* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern sbyte* SIGNDOC_TextCluster_getText(SIGNDOC_TextCluster* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_TextCluster_getPage(SIGNDOC_TextCluster* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_TextCluster_getUnicodeDirection(SIGNDOC_TextCluster* aObj);
    /// <summary>
    /// The per-glyph getters take an index among the glyphs counted here; font size and advance
    /// width are doubles, while page and rendering mode are ints.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_TextCluster_getNumberOfGlyphs(SIGNDOC_TextCluster* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_TextCluster_getGlyphPage(SIGNDOC_TextCluster* aObj, int aIndex);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_TextCluster_getGlyphTextRenderingMode(SIGNDOC_TextCluster* aObj, int aIndex);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern double SIGNDOC_TextCluster_getGlyphFontSize(SIGNDOC_TextCluster* aObj, int aIndex);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern double SIGNDOC_TextCluster_getGlyphAdvanceWidth(SIGNDOC_TextCluster* aObj, int aIndex);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_TextIterator_delete(SIGNDOC_TextIterator* aObj);
    /// <summary>
    /// A page label range reports its first and last page, a style string and a start value, each
    /// through its own call.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_PageLabelRange_delete(SIGNDOC_PageLabelRange* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_PageLabelRange_getFirstPage(SIGNDOC_PageLabelRange* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_PageLabelRange_getLastPage(SIGNDOC_PageLabelRange* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern sbyte* SIGNDOC_PageLabelRange_getStyle(SIGNDOC_PageLabelRange* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_PageLabelRange_getStart(SIGNDOC_PageLabelRange* aObj);

    /* Weighted frame. */

    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern SIGNDOC_WeightedFrame* SIGNDOC_WeightedFrame_clone(SIGNDOC_WeightedFrame* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_WeightedFrame_delete(SIGNDOC_WeightedFrame* aObj);
    /// <summary>
    /// A weighted frame reports its width, its height and two corners x1, y1 and x2, y2 as ints,
    /// and its weight as a double.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_WeightedFrame_getWidth(SIGNDOC_WeightedFrame* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_WeightedFrame_getHeight(SIGNDOC_WeightedFrame* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_WeightedFrame_getX1(SIGNDOC_WeightedFrame* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_WeightedFrame_getY1(SIGNDOC_WeightedFrame* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_WeightedFrame_getX2(SIGNDOC_WeightedFrame* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int SIGNDOC_WeightedFrame_getY2(SIGNDOC_WeightedFrame* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern double SIGNDOC_WeightedFrame_getWeight(SIGNDOC_WeightedFrame* aObj);

    /* Source and time stamper. */

    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern byte* SIGNDOC_Source_fetch(SIGNDOC_Source* aObj, int aMaxSize, uint* aSize);
    /// <summary>
    /// The hash algorithm is returned as an OID string through a char pointer; the fallback OID has
    /// its own getter on the next binding.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern sbyte* SIGNDOC_TimeStamper_getHashAlgorithmOID(SIGNDOC_TimeStamper* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern sbyte* SIGNDOC_TimeStamper_getFallbackHashAlgorithmOID(SIGNDOC_TimeStamper* aObj);
    /// <summary>
    /// stop takes only the stamper; like the other objects, the stamper keeps its error text for
    /// getErrorMessage.
    /// </summary>
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void SIGNDOC_TimeStamper_stop(SIGNDOC_TimeStamper* aObj);
    [DllImport(Engine, CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern sbyte* SIGNDOC_TimeStamper_getErrorMessage(SIGNDOC_TimeStamper* aObj);
  }
}
