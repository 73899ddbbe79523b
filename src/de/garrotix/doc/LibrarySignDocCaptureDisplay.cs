/*
 * Wraps a native capture display the way the device wrapper wraps its device. Names, blobs,
 * colours and parameter objects are converted to native form, the engine function for mDisplay is
 * called, and results come back as managed values; the typed getters return null for a property
 * the engine does not find. LibrarySignDocCaptureDevice.createDisplay creates instances, and each
 * instance owns the pointer it is given and deletes it in destroy. Wrappers passed in, such as a
 * device, listener, capture or parameter object, are kept alive until each call returns, because
 * only their raw pointers reach the engine. op_Implicit lets device calls receive this native
 * display.
 */
namespace de.garrotix.doc
{
  class LibrarySignDocCaptureDisplay : SignDocCaptureDisplay, System.IDisposable
  {
    /// <summary>
    /// Native display owned by this wrapper; it is null after destroy.
    /// </summary>
    private unsafe SIGNDOC_CaptureDisplay* mDisplay;
    private unsafe ManagedCaptureDisplay* mManaged;

    /// <summary>
    /// Takes ownership of a display that the engine created.
    /// </summary>
    unsafe internal LibrarySignDocCaptureDisplay(SIGNDOC_CaptureDisplay* aDisplay)
    {
      mDisplay = aDisplay;
    }

    /// <summary>
    /// Frees the managed state block before deleting the native display. Both fields end up null,
    /// so when Dispose is followed by the finalizer the second call does nothing.
    /// </summary>
    unsafe private void destroy()
    {
      ManagedCaptureDisplay* lManaged = mManaged;
      if (lManaged != null)
      {
        Module1.ManagedDisplayState_destruct((ManagedDisplayState*)lManaged);
        Module1.delete(lManaged, (uint)sizeof(ManagedCaptureDisplay));
      }
      mManaged = null;
      SIGNDOC_CaptureDisplay* lDisplay = mDisplay;
      if (lDisplay != null)
      {
        Module1.SIGNDOC_CaptureDisplay_delete(lDisplay);
        mDisplay = null;
      }
    }

    /// <summary>
    /// Raw pointer passed to device calls such as getTransformation and startCapture; it is null
    /// once the display has been destroyed.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    unsafe internal SIGNDOC_CaptureDisplay* op_Implicit()
    {
      return mDisplay;
    }


    ~LibrarySignDocCaptureDisplay()
    {
      destroy();
    }


    unsafe public virtual System.ValueType getDisplayBoolean(string aName)
    {
      UnmanagedArray lNameBuffer = null;
      sbyte* lName = Module1.makeCString(aName, ref lNameBuffer, false);
      int lValue = 0;
      // An lFound of 0 means the engine does not know the property and yields null, so a missing
      // property is not mistaken for false.
      int lFound = Module1.SIGNDOC_CaptureDisplay_getDisplayBoolean(mDisplay, lName, &lValue);
      // Keeps this wrapper reachable until the engine returns, so the finalizer cannot delete
      // mDisplay during the call.
      System.GC.KeepAlive(this);
      if (lFound == 0)
        return null;
      // Any nonzero engine value maps to true.
      return lValue != 0;
    }

    unsafe public virtual System.ValueType getDisplayInteger(string aName)
    {
      UnmanagedArray lNameBuffer = null;
      sbyte* lName = Module1.makeCString(aName, ref lNameBuffer, false);
      int lValue = 0;
      // Same found-or-null rule; a found value comes back as a boxed int.
      int lFound = Module1.SIGNDOC_CaptureDisplay_getDisplayInteger(mDisplay, lName, &lValue);
      System.GC.KeepAlive(this);
      if (lFound == 0)
        return null;
      return lValue;
    }

    unsafe public virtual System.ValueType getDisplayNumber(string aName)
    {
      UnmanagedArray lNameBuffer = null;
      sbyte* lName = Module1.makeCString(aName, ref lNameBuffer, false);
      double lValue = 0;
      // Same found-or-null rule; a found value comes back as a boxed double.
      int lFound = Module1.SIGNDOC_CaptureDisplay_getDisplayNumber(mDisplay, lName, &lValue);
      System.GC.KeepAlive(this);
      if (lFound == 0)
        return null;
      return lValue;
    }

    unsafe public virtual string getDisplayString(string aName)
    {
      UnmanagedArray lNameBuffer = null;
      sbyte* lName = Module1.makeCString(aName, ref lNameBuffer, false);
      // The engine's C string is converted right after the call, while this wrapper is still
      // alive.
      string lValue = Memory.makeFromCString(Module1.SIGNDOC_CaptureDisplay_getDisplayString(mDisplay, lName));
      System.GC.KeepAlive(this);
      return lValue;
    }

    unsafe public virtual SignDocColor getDisplayColor(string aName)
    {
      UnmanagedArray lNameBuffer = null;
      sbyte* lName = Module1.makeCString(aName, ref lNameBuffer, false);
      SignDocColor lValue = Memory.encapsulateColor(Module1.SIGNDOC_CaptureDisplay_getDisplayColor(mDisplay, lName));
      System.GC.KeepAlive(this);
      return lValue;
    }

    unsafe public virtual byte[] getDisplayBlob(string aName)
    {
      UnmanagedArray lNameBuffer = null;
      sbyte* lName = Module1.makeCString(aName, ref lNameBuffer, false);
      uint lSize = 0;
      // The engine sets lSize, which gives the number of bytes at lData.
      byte* lData = Module1.SIGNDOC_CaptureDisplay_getDisplayBlob(mDisplay, lName, &lSize);
      byte[] lValue = Memory.convertToByteArray(lData, lSize);
      System.GC.KeepAlive(this);
      return lValue;
    }

    unsafe public virtual void showImage(byte[] aBlob, SignDocColor aMarginColor, SignDocImageParameters aImageParameters)
    {
      // A null blob is passed as a null pointer with length 0, and a null colour or parameter
      // object is passed as a null pointer.
      UnmanagedArray lBlob = UnmanagedArray.convert(aBlob);
      Module1.SIGNDOC_CaptureDisplay_showImage(mDisplay, (lBlob != null) ? lBlob.getUnmanagedData() : null, (lBlob != null) ? (uint)lBlob.getLength() : 0,
        (aMarginColor != null) ? aMarginColor.op_Implicit() : null, (aImageParameters != null) ? aImageParameters.op_Implicit() : null);
      // The finalizer of lBlob frees its unmanaged buffer, so lBlob must stay reachable until
      // showImage returns. The colour and parameter objects are kept alive for their raw pointers
      // in the same way.
      System.GC.KeepAlive(lBlob);
      System.GC.KeepAlive(aMarginColor);
      System.GC.KeepAlive(aImageParameters);
      System.GC.KeepAlive(this);
    }

    unsafe public virtual void clearDisplay()
    {
      Module1.SIGNDOC_CaptureDisplay_clearDisplay(mDisplay);
      System.GC.KeepAlive(this);
    }

    unsafe public virtual long getWindowHandle()
    {
      long lHandle = Module1.SIGNDOC_CaptureDisplay_getWindowHandle(mDisplay);
      System.GC.KeepAlive(this);
      return lHandle;
    }

    unsafe public virtual void enableDisplay()
    {
      Module1.SIGNDOC_CaptureDisplay_enableDisplay(mDisplay);
      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Only an engine listener has a native side; for any other listener the engine is given none.
    /// </summary>
    unsafe public virtual void setDisplayEventListener(SignDocCaptureDisplayEventListener aListener)
    {
      LibrarySignDocCaptureDisplayEventListener lListener = aListener as LibrarySignDocCaptureDisplayEventListener;
      Module1.SIGNDOC_CaptureDisplay_setDisplayEventListener(mDisplay, (lListener != null) ? lListener.op_Implicit() : null);
      System.GC.KeepAlive(lListener);
      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Only an engine device has a native side; for any other device the engine is given none.
    /// </summary>
    unsafe public virtual void setDisplayParameters(SignDocCaptureDevice aCaptureDevice, SignDocCaptureParameters aCaptureParameters, SignDocImageParameters aImageParameters)
    {
      LibrarySignDocCaptureDevice lDevice = aCaptureDevice as LibrarySignDocCaptureDevice;
      Module1.SIGNDOC_CaptureDisplay_setDisplayParameters(mDisplay, (lDevice != null) ? lDevice.op_Implicit() : null,
        (aCaptureParameters != null) ? aCaptureParameters.op_Implicit() : null, (aImageParameters != null) ? aImageParameters.op_Implicit() : null);
      // All three objects stay reachable until the engine has read their raw pointers.
      System.GC.KeepAlive(lDevice);
      System.GC.KeepAlive(aCaptureParameters);
      System.GC.KeepAlive(aImageParameters);
      System.GC.KeepAlive(this);
    }

    unsafe public virtual void setPenWidth(double aPenWidth)
    {
      Module1.SIGNDOC_CaptureDisplay_setPenWidth(mDisplay, aPenWidth);
      System.GC.KeepAlive(this);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    unsafe public virtual bool addSample(int aX, int aY, int aP, int aT)
    {
      // Any nonzero engine result is returned as true.
      int lResult = Module1.SIGNDOC_CaptureDisplay_addSample(mDisplay, aX, aY, aP, aT);
      System.GC.KeepAlive(this);
      return lResult != 0;
    }

    /// <summary>
    /// Only an engine listener has a native side; for any other listener the engine is given none.
    /// </summary>
    unsafe public virtual void runDisplayLoop(SignDocCaptureListener aListener)
    {
      LibrarySignDocCaptureListener lListener = aListener as LibrarySignDocCaptureListener;
      Module1.SIGNDOC_CaptureDisplay_runDisplayLoop(mDisplay, (lListener != null) ? lListener.op_Implicit() : null);
      System.GC.KeepAlive(lListener);
      System.GC.KeepAlive(this);
    }

    unsafe public virtual void quitDisplayLoop()
    {
      Module1.SIGNDOC_CaptureDisplay_quitDisplayLoop(mDisplay);
      System.GC.KeepAlive(this);
    }

    unsafe public virtual void cleanupDisplay()
    {
      Module1.SIGNDOC_CaptureDisplay_cleanupDisplay(mDisplay);
      System.GC.KeepAlive(this);
    }

    unsafe public virtual void setCaptureObject(SignDocCapture aCapture)
    {
      // A null capture is passed as a null pointer.
      Module1.SIGNDOC_CaptureDisplay_setCaptureObject(mDisplay, (aCapture != null) ? aCapture.op_Implicit() : null);
      System.GC.KeepAlive(aCapture);
      System.GC.KeepAlive(this);
    }

    unsafe public virtual string getErrorMessage()
    {
      string lMessage = Memory.makeFromCString(Module1.SIGNDOC_CaptureDisplay_getErrorMessage(mDisplay));
      System.GC.KeepAlive(this);
      return lMessage;
    }

    unsafe public virtual void setErrorMessage(string aMessage)
    {
      UnmanagedArray lMessageBuffer = null;
      sbyte* lMessage = Module1.makeCString(aMessage, ref lMessageBuffer, false);
      // makeCString may fill lMessageBuffer, and any buffer it fills is disposed only after the
      // engine call has used lMessage.
      Module1.SIGNDOC_CaptureDisplay_setErrorMessage(mDisplay, lMessage);
      if (lMessageBuffer != null)
        lMessageBuffer.Dispose();
      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// aDisposing is ignored: Dispose and the finalizer both go through destroy.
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
