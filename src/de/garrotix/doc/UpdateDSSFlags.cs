/*
 * DSS update bits; Simulate | VRI is 3.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum UpdateDSSFlags : uint {
    Zero = 0u,
    Simulate = 1u,
    VRI = 2u,
  }
}
