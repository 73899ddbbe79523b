/*
 * Stream copy option bits; Unsaved is the one non-zero flag.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum CopyToStreamFlags : uint {
    Zero = 0u,
    Unsaved = 1u,
  }
}
