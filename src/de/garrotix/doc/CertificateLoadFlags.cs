/*
 * Certificate load option bits; Add is the one non-zero flag.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum CertificateLoadFlags : uint {
    Zero = 0u,
    Add = 1u,
  }
}
