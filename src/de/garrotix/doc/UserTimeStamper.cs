/*
 * Declares a user-supplied time stamper contract and its 40-byte native wrapper, larger than the
 * 32-byte signer wrappers.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using std;

namespace de.garrotix.doc {
  public interface UserTimeStamper {
    void init(SignDocSignatureParameters aParameters, string aHashAlgorithmOID, string aOverrideURL, string aDocumentHashAlgorithmOID);
    string getHashAlgorithmOID();
    /// <summary>
    /// stamp returns a result code and passes back the output bytes and a size through out
    /// parameters; its options come as UserTimeStamperFlags.
    /// </summary>
    UserTimeStamperResult stamp(byte[] aHash, uint aRandomNonceSize, UserTimeStamperFlags aFlags, out byte[] aOutput, out uint aSize);
    void stop();
    String getErrorMessage();
  }

  [NativeCppClass]
  [StructLayout(LayoutKind.Sequential, Size = 40)]
  internal struct UserTimeStamperWrapper {
    long data;
  }
}
