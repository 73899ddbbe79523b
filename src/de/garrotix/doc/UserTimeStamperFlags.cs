/*
 * Stamp option bits; GetSize is the one non-zero flag.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum UserTimeStamperFlags : uint {
    Zero = 0u,
    GetSize = 1u,
  }
}
