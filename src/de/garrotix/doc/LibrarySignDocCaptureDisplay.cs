namespace de.garrotix.doc
{
  class LibrarySignDocCaptureDisplay : SignDocCaptureDisplay, System.IDisposable
  {
    private unsafe SIGNDOC_CaptureDisplay* mDisplay;
    private unsafe ManagedCaptureDisplay* mManaged;

    /// <summary>
    /// Frees mManaged before deleting the native display. Both fields end up null, so a repeated
    /// call, such as Dispose followed by the finalizer, does nothing.
    /// </summary>
    unsafe private void destroy()
    {
      ManagedCaptureDisplay* lManaged = mManaged;
      if (lManaged != null)
      {
        Module1.ss((ManagedDisplayState*)lManaged);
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

    [System.Runtime.CompilerServices.SpecialName]
    unsafe internal SIGNDOC_CaptureDisplay* op_Implicit()
    {
      return mDisplay;
    }


    ~LibrarySignDocCaptureDisplay()
    {
      destroy();
    }


    unsafe public virtual void setErrorMessage(string aMessage)
    {
      UnmanagedArray lDummy0 = null;
      sbyte* lMessage = Module1.lx(aMessage, ref lDummy0, false);
      Module1.SIGNDOC_CaptureDisplay_setErrorMessage(mDisplay, lMessage);
      // Keeps this object reachable until the native call returns, so the finalizer cannot delete
      // mDisplay while it is still in use.
      System.GC.KeepAlive(this);
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions] protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool aDisposing)
    {
      destroy();
    }

    public void Dispose()
    {
      Dispose(true);
      System.GC.SuppressFinalize(this);
      System.GC.KeepAlive(this);
    }


  }

}
