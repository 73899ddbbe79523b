/*
 * Change listing option bits: All is 1, DSS is 2.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum GetChangeFlags : uint {
    Zero = 0u,
    All = 1u,
    DSS = 2u,
  }
}
