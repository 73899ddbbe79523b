namespace de.garrotix.doc
{
  /**
   * A utility class holding a copy of a C# int[] array in an unmanaged
   * memory area.
   *
   * @see UnmanagedArray
   */

  sealed class UnmanagedIntArray : System.IDisposable
  {

    private System.IntPtr mUnmanagedData = System.IntPtr.Zero;
    private int mLength;

    /* Internal... */

    /**
     * Release the unmanaged memory area.
     */

    private void destroy()
    {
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

    internal UnmanagedIntArray(int[] aManagedData)
    {
      int lLength = aManagedData.Length;
      mLength = lLength;
      // Four bytes per element; for example, 10 ints allocate 40 bytes.
      mUnmanagedData = System.Runtime.InteropServices.Marshal.AllocHGlobal(lLength * 4);
      if (lLength > 0)
      {
        // Marshal.Copy counts elements here, not bytes, so the element count is passed rather than
        // the byte size.
        System.Runtime.InteropServices.Marshal.Copy(aManagedData, 0, mUnmanagedData, lLength);
      }
      System.GC.KeepAlive(this);
    }

    /**
     * Access to the contents of the array.
     *
     * @return The unmanaged data pointer.
     */

    unsafe internal int* getUnmanagedData()
    {
      // Valid only while this object is alive and undisposed. The caller must keep it reachable
      // while using the pointer.
      int* lUnmanagedData = (int*)mUnmanagedData;
      System.GC.KeepAlive(this);
      return lUnmanagedData;
    }

    /**
     * Retrieve the length of the unmanaged data area.
     * @return The length.
     */
    internal int getLength()
    {
      // This is the element count, not the byte size of the buffer.
      return mLength;
    }

    /**
     * Convert the managed int[] to unmanaged data format.
     *
     * @see UnmanagedArray .convert( byte[] ).
     *
     * @param aManagedData The array.
     * @return The unmanaged array, or null if the input array is null.
     */

    internal static UnmanagedIntArray convert(int[] aManagedData)
    {
      // A null input stays null. Any other input, including an empty array, is copied.
      if (object.ReferenceEquals(aManagedData, null)) return null;
      return Memory.makeUnmanagedIntArray(aManagedData);
    }

    ~UnmanagedIntArray()
    {
      destroy();
    }

    #region Dispose

    /// <summary>
    /// aDisposing is ignored because disposal and finalization free the same buffer.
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
