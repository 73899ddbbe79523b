namespace de.garrotix.doc
{
  partial class LibrarySignDocCaptureDevice : SignDocCaptureDevice, System.IDisposable
  {
    private unsafe SIGNDOC_CaptureDevice* mDevice;
    private unsafe ManagedCaptureDevice* mManaged;
    unsafe private SignDocCaptureListenerWrapper* mListenerWrapper;

    [System.Runtime.CompilerServices.SpecialName]
    unsafe internal SIGNDOC_CaptureDevice* op_Implicit()
    {
      return mDevice;
    }


    ~LibrarySignDocCaptureDevice()
    {
      destroy();
    }


    unsafe public virtual void setErrorMessage(string aMessage)
    {
      UnmanagedArray lDummy0 = null;
      sbyte* lMessage = Module1.lx(aMessage, ref lDummy0, false);
      Module1.SIGNDOC_CaptureDevice_setErrorMessage(mDevice, lMessage);
      // Prevents the finalizer, and so destroy(), from running while the native call still uses
      // mDevice.
      System.GC.KeepAlive(this);
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions] protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool aDisposing)
    {
      destroy();
    }

    public void Dispose()
    {
      Dispose(true);
      // The native device is already released, so finalization would have nothing left to do.
      System.GC.SuppressFinalize(this);
      System.GC.KeepAlive(this);
    }


  }

}
