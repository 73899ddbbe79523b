/*
 * Bit flags for certificate seed values; the bit value 16 is unused.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum CertSeedValueFlags : uint {
    Zero = 0u,
    SubjectCert = 1u,
    IssuerCert = 2u,
    Policy = 4u,
    SubjectIDN = 8u,
    KeyUsage = 32u,
    URL = 64u,
  }
}
