namespace de.garrotix.doc
{
  /**
   * An UnmanagedArray holds a copy of a C# byte[] array in an unmanaged
   * memory area. The constructor allocates the buffer and copies the data;
   * the buffer is released by destroy(), which is called on disposal or
   * finalization. The data can be accessed using the
   * <code>getUnmanagedData()</code> method, which must not be used after
   * the buffer has been released.
   */

  sealed class UnmanagedArray : System.IDisposable
  {

    /// <summary>
    /// Zero means that no buffer is held, either because none was allocated yet or because it was
    /// already freed.
    /// </summary>
    private System.IntPtr mUnmanagedData = System.IntPtr.Zero;
    private int mLength;

    /* Internal... */

    /**
     * Release the unmanaged memory area.
     */

    private void destroy()
    {
      // The zero check and reset make this idempotent, so the buffer is freed only once however
      // many times it is called.
      if (mUnmanagedData != System.IntPtr.Zero)
      {
        System.Runtime.InteropServices.Marshal.FreeHGlobal(mUnmanagedData);
        mUnmanagedData = System.IntPtr.Zero;
      }
    }

    /**
     * Allocate the unmanaged memory area and copy the input data into it.
     *
     * @param aManagedData The input data.
     */

    internal UnmanagedArray(byte[] aManagedData)
    {
      int lLength = aManagedData.Length;
      mLength = lLength;
      // An empty input still gets an allocation; only the copy is skipped.
      mUnmanagedData = System.Runtime.InteropServices.Marshal.AllocHGlobal(lLength);
      if (lLength > 0)
      {
        System.Runtime.InteropServices.Marshal.Copy(aManagedData, 0, mUnmanagedData, lLength);
      }
      System.GC.KeepAlive(this);
    }

    /**
     * Access to the contents of the array.
     *
     * @return The pointer to the unmanaged memory area.
     */

    unsafe internal byte* getUnmanagedData()
    {
      // The pointer is valid only until disposal or finalization. The caller must keep this object
      // reachable while using it, because KeepAlive here covers only this method.
      byte* lUnmanagedData = (byte*)mUnmanagedData;
      System.GC.KeepAlive(this);
      return lUnmanagedData;
    }

    /**
     * Retrieve the length of the unmanaged data area.
     * @return The length.
     */
    internal int getLength()
    {
      return mLength;
    }

    /**
     * Convert a byte[] array from managed to unmanaged format.
     *
     * @param aManagedData The input array.
     * @return The unmanaged array, or null if the input array is null.
     */

    internal static UnmanagedArray convert(byte[] aManagedData)
    {
      // A null input is passed through as null, so callers can forward optional arrays.
      if (object.ReferenceEquals(aManagedData, null)) return null;
      return Memory.makeUnmanagedArray(aManagedData);
    }

    ~UnmanagedArray()
    {
      destroy();
    }

    #region Dispose

    /// <summary>
    /// aDisposing is ignored because only unmanaged memory is released.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions] protected void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool aDisposing)
    {
      destroy();
    }

    public void Dispose()
    {
      Dispose(true);
      System.GC.SuppressFinalize(this);
      System.GC.KeepAlive(this);
    }

    #endregion Dispose
  
  }

}
