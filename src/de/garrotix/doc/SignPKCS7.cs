/*
 * Declares a PKCS #7 signer contract and its 32-byte native wrapper.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using std;

namespace de.garrotix.doc {
  public interface SignPKCS7 {
    byte[] sign(Source aSource, [MarshalAs(UnmanagedType.U1)] bool aDetached, string aHashAlgorithm, TimeStamper aTimeStamper);
    /// <summary>
    /// getSignatureSize takes the same aDetached flag and hash algorithm as sign, with the bool
    /// marshalled as one byte.
    /// </summary>
    int getSignatureSize([MarshalAs(UnmanagedType.U1)] bool aDetached, string aHashAlgorithm);
    string getSubjectCommonName();
    String getErrorMessage();
  }

  [NativeCppClass]
  [StructLayout(LayoutKind.Sequential, Size = 32)]
  internal struct SignPKCS7Wrapper {
    long data;
  }
}
