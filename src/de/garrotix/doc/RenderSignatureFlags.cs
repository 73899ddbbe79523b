/*
 * Signature rendering bits 1 to 8; e.g. Gray | Antialias is 6.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum RenderSignatureFlags : uint {
    Zero = 0u,
    BW = 1u,
    Gray = 2u,
    Antialias = 4u,
    LimitSize = 8u,
  }
}
