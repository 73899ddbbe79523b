namespace de.garrotix.doc
{
  public sealed class SignDocCapture : System.IDisposable
  {
    private unsafe SIGNDOC_Capture* mCapture;
    private unsafe ManagedCapture* mManaged;
    unsafe internal SignDocCaptureDeviceWrapper* mDeviceWrapper;
    unsafe internal SignDocCaptureDisplayWrapper* mDisplayWrapper;
    unsafe internal SignDocCaptureListenerWrapper* mListenerWrapper;
    internal SignDocCaptureDevice mCapDevice;
    internal SignDocCaptureDisplay mCapDisplay;
    internal SignDocCaptureListener mCapListener;
    internal SignDocSignatureData mSigData;

    /// <summary>
    /// Releases mManaged first, then the native capture object. Nulling both fields makes a second
    /// call, from the finalizer or a repeated Dispose, harmless.
    /// </summary>
    unsafe private void destroy()
    {
      ManagedCapture* lManaged = mManaged;
      if (lManaged != null)
      {
        Module1.ManagedCaptureState_destruct((ManagedCaptureState*)lManaged);
        Module1.delete(lManaged, (uint)sizeof(ManagedCapture));
      }
      mManaged = null;
      SIGNDOC_Capture* lCapture = mCapture;
      if (lCapture != null)
      {
        Module1.SIGNDOC_Capture_delete(lCapture);
        mCapture = null;
      }
    }

    /// <summary>
    /// Joins a device, its display and the listener of one capture, and hands this capture to the
    /// display.
    /// </summary>
    public SignDocCapture(SignDocCaptureDevice aDevice, SignDocCaptureDisplay aDisplay, SignDocCaptureListener aListener)
    {
      mCapDevice = aDevice;
      mCapDisplay = aDisplay;
      mCapListener = aListener;
      aDisplay.setCaptureObject(this);
      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Maps a sample from capture coordinates into aSystem: Window applies the transformation
    /// that the device gives for the display, Capture keeps the sample as it is.
    /// </summary>
    public SignDocImagePoint mapCoordinates(CaptureCoordinateSystem aSystem, int aX, int aY)
    {
      if (aSystem == CaptureCoordinateSystem.Capture)
        return new SignDocImagePoint(aX, aY);
      if (aSystem != CaptureCoordinateSystem.Window)
        throw new SignDocNotSupportedException("coordinate system not supported");
      SignDocCaptureTransformation lTransformation = mCapDevice.getTransformation(mCapDisplay);
      int lX = lTransformation.getAddX() + (int)(aX * lTransformation.getFactorX());
      int lY = lTransformation.getAddY() + (int)(aY * lTransformation.getFactorY());
      System.GC.KeepAlive(this);
      return new SignDocImagePoint(lX, lY);
    }

    /// <summary>
    /// Stops the device's capture and reports aEvent with aButtonId to the listener.
    /// </summary>
    public void stopCapture(CaptureEvent aEvent, int aButtonId)
    {
      mCapDevice.stopCapture();
      mCapListener.gotEvent(aEvent, aButtonId);
      System.GC.KeepAlive(this);
    }

    [System.Runtime.CompilerServices.SpecialName]
    unsafe internal SIGNDOC_Capture* op_Implicit()
    {
      return mCapture;
    }


    ~SignDocCapture()
    {
      destroy();
    }


    /// <summary>
    /// aDisposing is ignored because disposal and finalization run the same cleanup.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions] protected void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool aDisposing)
    {
      destroy();
    }

    public void Dispose()
    {
      Dispose(true);
      System.GC.SuppressFinalize(this);
      // Keeps the object alive until cleanup has finished.
      System.GC.KeepAlive(this);
    }


  }

}
