/*
 * Wraps a native capture device for managed callers. Each public method converts its arguments
 * into native form (names into C strings, blobs into unmanaged buffers, wrapper objects into their
 * raw pointers), calls the matching engine function on mDevice and converts the result back. The
 * typed getters report a property the engine does not find as null rather than as a default value.
 * Each engine call is followed by GC.KeepAlive on this wrapper and on every wrapper whose pointer
 * was passed, so a finalizer cannot run destroy and delete a native object while the engine is
 * still using it. After Dispose or finalization mDevice is null, and op_Implicit hands that null
 * on.
 */
namespace de.garrotix.doc
{
  partial class LibrarySignDocCaptureDevice : SignDocCaptureDevice, System.IDisposable
  {
    /// <summary>
    /// Native device owned by this wrapper; it is deleted in destroy and is null from then on.
    /// </summary>
    private unsafe SIGNDOC_CaptureDevice* mDevice;
    private unsafe ManagedCaptureDevice* mManaged;
    unsafe private SignDocCaptureListenerWrapper* mListenerWrapper;

    /// <summary>
    /// Frees mManaged before deleting the native device. Both fields end up null, so a repeated
    /// call, such as Dispose followed by the finalizer, does nothing.
    /// </summary>
    unsafe private void destroy()
    {
      ManagedCaptureDevice* lManaged = mManaged;
      if (lManaged != null)
      {
        Module1.ManagedCaptureState_destruct((ManagedCaptureState*)lManaged);
        Module1.delete(lManaged, (uint)sizeof(ManagedCaptureDevice));
      }
      mManaged = null;
      SIGNDOC_CaptureDevice* lDevice = mDevice;
      if (lDevice != null)
      {
        Module1.SIGNDOC_CaptureDevice_delete(lDevice);
        mDevice = null;
      }
    }

    /// <summary>
    /// Raw engine pointer used when this device is passed to other native calls, such as a
    /// display's setDisplayParameters; it is null once the device has been destroyed.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    unsafe internal SIGNDOC_CaptureDevice* op_Implicit()
    {
      return mDevice;
    }


    /// <summary>
    /// Runs only if Dispose was not called, because Dispose suppresses finalization.
    /// </summary>
    ~LibrarySignDocCaptureDevice()
    {
      destroy();
    }


    unsafe public virtual System.ValueType getDeviceBoolean(string aName)
    {
      UnmanagedArray lNameBuffer = null;
      sbyte* lName = Module1.makeCString(aName, ref lNameBuffer, false);
      int lValue = 0;
      // The engine writes lValue only when it finds the property. An lFound of 0 becomes null, so
      // callers can tell a missing property from false.
      int lFound = Module1.SIGNDOC_CaptureDevice_getDeviceBoolean(mDevice, lName, &lValue);
      // Keeps this wrapper reachable until the native call has returned; without it the finalizer
      // could delete mDevice while the engine is still using it.
      System.GC.KeepAlive(this);
      if (lFound == 0)
        return null;
      // Any nonzero value maps to true, for example 1 or -1.
      return lValue != 0;
    }

    unsafe public virtual System.ValueType getDeviceInteger(string aName)
    {
      UnmanagedArray lNameBuffer = null;
      sbyte* lName = Module1.makeCString(aName, ref lNameBuffer, false);
      int lValue = 0;
      // Same found-or-null rule as getDeviceBoolean; a found value comes back as a boxed int.
      int lFound = Module1.SIGNDOC_CaptureDevice_getDeviceInteger(mDevice, lName, &lValue);
      System.GC.KeepAlive(this);
      if (lFound == 0)
        return null;
      return lValue;
    }

    unsafe public virtual System.ValueType getDeviceNumber(string aName)
    {
      UnmanagedArray lNameBuffer = null;
      sbyte* lName = Module1.makeCString(aName, ref lNameBuffer, false);
      double lValue = 0;
      // Same found-or-null rule; a found value comes back as a boxed double.
      int lFound = Module1.SIGNDOC_CaptureDevice_getDeviceNumber(mDevice, lName, &lValue);
      System.GC.KeepAlive(this);
      if (lFound == 0)
        return null;
      return lValue;
    }

    unsafe public virtual string getDeviceString(string aName)
    {
      UnmanagedArray lNameBuffer = null;
      sbyte* lName = Module1.makeCString(aName, ref lNameBuffer, false);
      // The engine's C string is converted right after the call, while this wrapper is still kept
      // alive.
      string lValue = Memory.makeFromCString(Module1.SIGNDOC_CaptureDevice_getDeviceString(mDevice, lName));
      System.GC.KeepAlive(this);
      return lValue;
    }

    unsafe public virtual SignDocColor getDeviceColor(string aName)
    {
      UnmanagedArray lNameBuffer = null;
      sbyte* lName = Module1.makeCString(aName, ref lNameBuffer, false);
      SignDocColor lValue = Memory.encapsulateColor(Module1.SIGNDOC_CaptureDevice_getDeviceColor(mDevice, lName));
      System.GC.KeepAlive(this);
      return lValue;
    }

    unsafe public virtual byte[] getDeviceBlob(string aName)
    {
      UnmanagedArray lNameBuffer = null;
      sbyte* lName = Module1.makeCString(aName, ref lNameBuffer, false);
      uint lSize = 0;
      // The engine sets lSize, which tells convertToByteArray how many bytes lData holds.
      byte* lData = Module1.SIGNDOC_CaptureDevice_getDeviceBlob(mDevice, lName, &lSize);
      byte[] lValue = Memory.convertToByteArray(lData, lSize);
      System.GC.KeepAlive(this);
      return lValue;
    }

    unsafe public virtual byte[] getSerialNumber(SerialNumberType aType)
    {
      uint lSize = 0;
      // aType is passed as its underlying number, and lSize receives the byte count.
      byte* lData = Module1.SIGNDOC_CaptureDevice_getSerialNumber(mDevice, (uint)aType, &lSize);
      byte[] lValue = Memory.convertToByteArray(lData, lSize);
      System.GC.KeepAlive(this);
      return lValue;
    }

    unsafe public virtual SignDocCaptureDisplay createDisplay()
    {
      SIGNDOC_CaptureDisplay* lDisplay = Module1.SIGNDOC_CaptureDevice_createDisplay(mDevice);
      System.GC.KeepAlive(this);
      // A null result from the engine is passed on as null. Otherwise the new
      // LibrarySignDocCaptureDisplay owns the native display and deletes it on Dispose or
      // finalization.
      if (lDisplay == null)
        return null;
      return new LibrarySignDocCaptureDisplay(lDisplay);
    }

    unsafe public virtual void connect()
    {
      Module1.SIGNDOC_CaptureDevice_connect(mDevice);
      System.GC.KeepAlive(this);
    }

    unsafe public virtual void disconnect()
    {
      Module1.SIGNDOC_CaptureDevice_disconnect(mDevice);
      System.GC.KeepAlive(this);
    }

    unsafe public virtual void setDeviceBoolean(string aName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool aValue)
    {
      UnmanagedArray lNameBuffer = null;
      sbyte* lName = Module1.makeCString(aName, ref lNameBuffer, false);
      // Booleans cross to the engine as 1 or 0.
      Module1.SIGNDOC_CaptureDevice_setDeviceBoolean(mDevice, lName, aValue ? 1 : 0);
      System.GC.KeepAlive(this);
    }

    unsafe public virtual void setDeviceInteger(string aName, int aValue)
    {
      UnmanagedArray lNameBuffer = null;
      sbyte* lName = Module1.makeCString(aName, ref lNameBuffer, false);
      Module1.SIGNDOC_CaptureDevice_setDeviceInteger(mDevice, lName, aValue);
      System.GC.KeepAlive(this);
    }

    unsafe public virtual void setDeviceNumber(string aName, double aValue)
    {
      UnmanagedArray lNameBuffer = null;
      sbyte* lName = Module1.makeCString(aName, ref lNameBuffer, false);
      Module1.SIGNDOC_CaptureDevice_setDeviceNumber(mDevice, lName, aValue);
      System.GC.KeepAlive(this);
    }

    unsafe public virtual void setDeviceString(string aName, string aValue)
    {
      UnmanagedArray lNameBuffer = null;
      sbyte* lName = Module1.makeCString(aName, ref lNameBuffer, false);
      UnmanagedArray lValueBuffer = null;
      // The name and the value are converted separately, each with its own buffer.
      sbyte* lValue = Module1.makeCString(aValue, ref lValueBuffer, false);
      Module1.SIGNDOC_CaptureDevice_setDeviceString(mDevice, lName, lValue);
      System.GC.KeepAlive(this);
    }

    unsafe public virtual void setDeviceColor(string aName, SignDocColor aValue)
    {
      UnmanagedArray lNameBuffer = null;
      sbyte* lName = Module1.makeCString(aName, ref lNameBuffer, false);
      // A null colour is passed as a null pointer. Otherwise only the colour's raw pointer reaches
      // the engine, which is why aValue is kept alive below.
      Module1.SIGNDOC_CaptureDevice_setDeviceColor(mDevice, lName, (aValue != null) ? aValue.op_Implicit() : null);
      System.GC.KeepAlive(aValue);
      System.GC.KeepAlive(this);
    }

    unsafe public virtual void setDeviceBlob(string aName, byte[] aValue)
    {
      UnmanagedArray lNameBuffer = null;
      sbyte* lName = Module1.makeCString(aName, ref lNameBuffer, false);
      UnmanagedArray lValue = UnmanagedArray.convert(aValue);
      // A null array goes to the engine as a null pointer with length 0. Any other array, even an
      // empty one, is first turned into an unmanaged buffer and passed with its length.
      if (lValue != null)
        Module1.SIGNDOC_CaptureDevice_setDeviceBlob(mDevice, lName, lValue.getUnmanagedData(), (uint)lValue.getLength());
      else
        Module1.SIGNDOC_CaptureDevice_setDeviceBlob(mDevice, lName, null, 0);
      // The UnmanagedArray finalizer frees its buffer, so lValue must stay reachable until the
      // native call has returned.
      System.GC.KeepAlive(lValue);
      System.GC.KeepAlive(this);
    }

    unsafe public virtual void setDeviceParameters(SignDocCaptureParameters aCaptureParameters, SignDocImageRect aClipRect)
    {
      // aClipRect is a by-value copy on the stack. Its address is reinterpreted as
      // SIGNDOC_ImageRect*, so the two layouts must match, and the pointer is valid only during
      // this call.
      Module1.SIGNDOC_CaptureDevice_setDeviceParameters(mDevice, (aCaptureParameters != null) ? aCaptureParameters.op_Implicit() : null, (SIGNDOC_ImageRect*)&aClipRect);
      System.GC.KeepAlive(aCaptureParameters);
      System.GC.KeepAlive(this);
    }

    unsafe public virtual void setClipRect(SignDocImageRect aClipRect)
    {
      // Same layout rule as in setDeviceParameters.
      Module1.SIGNDOC_CaptureDevice_setClipRect(mDevice, (SIGNDOC_ImageRect*)&aClipRect);
      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Only an engine display has a native side; for any other display the engine is given none.
    /// </summary>
    unsafe public virtual SignDocCaptureTransformation getTransformation(SignDocCaptureDisplay aDisplay)
    {
      LibrarySignDocCaptureDisplay lDisplay = aDisplay as LibrarySignDocCaptureDisplay;
      int lAddX = 0;
      double lFactorX = 0;
      int lAddY = 0;
      double lFactorY = 0;
      // The four outputs start at 0 and are filled by the engine. SignDocCapture.mapCoordinates
      // applies them as addX + (int)(x * factorX); for example addX 10, factorX 0.5 and x 300 give
      // 160.
      Module1.SIGNDOC_CaptureDevice_getTransformation(mDevice, (lDisplay != null) ? lDisplay.op_Implicit() : null, &lAddX, &lFactorX, &lAddY, &lFactorY);
      System.GC.KeepAlive(lDisplay);
      System.GC.KeepAlive(this);
      return new SignDocCaptureTransformation(lAddX, lFactorX, lAddY, lFactorY);
    }

    /// <summary>
    /// Only engine listeners and displays have a native side; for others the engine is given none.
    /// </summary>
    unsafe public virtual void startCapture(SignDocCaptureListener aListener, SignDocCaptureDisplay aDisplay)
    {
      LibrarySignDocCaptureListener lListener = aListener as LibrarySignDocCaptureListener;
      LibrarySignDocCaptureDisplay lDisplay = aDisplay as LibrarySignDocCaptureDisplay;
      Module1.SIGNDOC_CaptureDevice_startCapture(mDevice, (lListener != null) ? lListener.op_Implicit() : null, (lDisplay != null) ? lDisplay.op_Implicit() : null);
      System.GC.KeepAlive(lListener);
      System.GC.KeepAlive(lDisplay);
      System.GC.KeepAlive(this);
    }

    unsafe public virtual void stopCapture()
    {
      Module1.SIGNDOC_CaptureDevice_stopCapture(mDevice);
      System.GC.KeepAlive(this);
    }

    unsafe public virtual void runDeviceLoop()
    {
      Module1.SIGNDOC_CaptureDevice_runDeviceLoop(mDevice);
      System.GC.KeepAlive(this);
    }

    unsafe public virtual void finishCapture()
    {
      Module1.SIGNDOC_CaptureDevice_finishCapture(mDevice);
      System.GC.KeepAlive(this);
    }

    unsafe public virtual string getErrorMessage()
    {
      string lMessage = Memory.makeFromCString(Module1.SIGNDOC_CaptureDevice_getErrorMessage(mDevice));
      System.GC.KeepAlive(this);
      return lMessage;
    }

    unsafe public virtual void setErrorMessage(string aMessage)
    {
      UnmanagedArray lMessageBuffer = null;
      // makeCString may fill lMessageBuffer, and any buffer it fills is disposed only after the
      // native call has used lMessage.
      sbyte* lMessage = Module1.makeCString(aMessage, ref lMessageBuffer, false);
      Module1.SIGNDOC_CaptureDevice_setErrorMessage(mDevice, lMessage);
      if (lMessageBuffer != null)
        lMessageBuffer.Dispose();
      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// aDisposing is not consulted: explicit disposal and finalization both release the native
    /// objects through destroy.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions] protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool aDisposing)
    {
      destroy();
    }

    public void Dispose()
    {
      Dispose(true);
      // Once destroy has run the finalizer has nothing left to do, so it is suppressed.
      System.GC.SuppressFinalize(this);
      System.GC.KeepAlive(this);
    }


  }

}
