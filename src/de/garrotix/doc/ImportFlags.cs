/*
 * Import option bits; Atomic is the one non-zero flag.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum ImportFlags : uint {
    Zero = 0u,
    Atomic = 1u,
  }
}
