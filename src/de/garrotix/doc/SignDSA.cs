/*
 * Declares a DSA signer contract fed through a Source, plus its opaque 32-byte native wrapper.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using std;

namespace de.garrotix.doc {
  public interface SignDSA {
    byte[] sign(Source aSource, string aHashAlgorithm);
    byte[] getSigningCertificate();
    /// <summary>
    /// getCertificateCount pairs with getCertificate(int) to read the certificate list by index.
    /// </summary>
    int getCertificateCount();
    byte[] getCertificate(int aIndex);
    String getErrorMessage();
  }

  [NativeCppClass]
  [StructLayout(LayoutKind.Sequential, Size = 32)]
  internal struct SignDSAWrapper {
    long data;
  }
}
