/*
 * Bounding box option bits 1, 2 and 4, combinable with OR.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum GetBoundingBoxesFlags : uint {
    Zero = 0u,
    Single = 1u,
    Individual = 2u,
    Logical = 4u,
  }
}
