/*
 * Image import bits; both together make 3.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum ImportImageFlags : uint {
    Zero = 0u,
    KeepAspectRatio = 1u,
    BrightestTransparent = 2u,
  }
}
