/*
 * Each bit is 1 << SigningMethod value, e.g. Hash (4) gives 16.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum SigningMethodFlags : uint {
    Zero = 0u,
    DigSigPKCS1 = 2u,
    DigSigPKCS7Detached = 4u,
    DigSigPKCS7SHA1 = 8u,
    Hash = 16u,
    DigSigCadesDetached = 32u,
    DigSigCadesRFC3161 = 64u,
  }
}
