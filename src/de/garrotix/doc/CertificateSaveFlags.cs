/*
 * Certificate save format bits: DER is 1, PEM is 2, CRLF is 16.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum CertificateSaveFlags : uint {
    Zero = 0u,
    DER = 1u,
    PEM = 2u,
    CRLF = 16u,
  }
}
