/*
 * Loader option bits; KeepNeedAppearances is bit 30, far above the low three bits.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum DocumentLoaderFlags : uint {
    Zero = 0u,
    MapIntoMemory = 1u,
    DontCreateAppearances = 2u,
    SpeedUp = 4u,
    KeepNeedAppearances = 1073741824u,
  }
}
