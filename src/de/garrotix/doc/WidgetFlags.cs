/*
 * Widget option bits, ten contiguous powers of two from 1 to 512, combinable with OR.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum WidgetFlags : uint {
    Zero = 0u,
    Invisible = 1u,
    Hidden = 2u,
    Print = 4u,
    NoZoom = 8u,
    NoRotate = 16u,
    NoView = 32u,
    ReadOnly = 64u,
    Locked = 128u,
    ToggleNoView = 256u,
    LockedContents = 512u,
  }
}
