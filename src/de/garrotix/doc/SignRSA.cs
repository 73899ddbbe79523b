/*
 * Declares an RSA signer contract and its 32-byte native wrapper.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using std;

namespace de.garrotix.doc {
  public interface SignRSA {
    /// <summary>
    /// Unlike the DSA and ECDSA signers, sign here also takes a signature scheme name and a salt
    /// length.
    /// </summary>
    byte[] sign(Source aSource, string aSignatureScheme, string aHashAlgorithm, int aSaltLength);
    int getSignatureSize();
    byte[] getSigningCertificate();
    int getCertificateCount();
    byte[] getCertificate(int aIndex);
    String getErrorMessage();
  }

  [NativeCppClass]
  [StructLayout(LayoutKind.Sequential, Size = 32)]
  internal struct SignRSAWrapper {
    long data;
  }
}
