/*
 * Declares the certificate picker callback contract, its opaque 32-byte native wrapper and picker
 * result codes.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using std;

namespace de.garrotix.doc {
  public interface CertificatePicker {
    [return: MarshalAs(UnmanagedType.U1)]
    bool addCertificate(byte[] aCertificate, int aId);
    int pick(SignDocSignatureParameters aParameters);
    String getErrorMessage();
  }

  [NativeCppClass]
  [StructLayout(LayoutKind.Sequential, Size = 32)]
  internal struct CertificatePickerWrapper {
    long data;
  }

  /// <summary>
  /// All three codes are negative, so none equals a non-negative id given to addCertificate.
  /// </summary>
  public enum CertificatePickerResult {
    CreateSelfSigned = -1,
    Cancelled = -2,
    Error = -3,
  }
}
