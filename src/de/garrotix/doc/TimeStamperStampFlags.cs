/*
 * Stamp option bits; both together make 3.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum TimeStamperStampFlags : uint {
    Zero = 0u,
    DontCheckRevocation = 1u,
    DontHash = 2u,
  }
}
