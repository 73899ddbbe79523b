/*
 * Bits naming seed values to ignore; all three together make 7.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum IgnoreSeedValues : uint {
    Zero = 0u,
    SubFilter = 1u,
    DigestMethod = 2u,
    TimeStamp = 4u,
  }
}
