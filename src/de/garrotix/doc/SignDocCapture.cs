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
        Module1.sw((ManagedCaptureState*)lManaged);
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
