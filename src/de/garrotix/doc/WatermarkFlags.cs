/*
 * Watermark direction bits, the same values as TextItemDirection.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum WatermarkFlags : uint {
    Zero = 0u,
    LTR = 4096u,
    RTL = 8192u,
    DefaultLTR = 16384u,
    DefaultRTL = 32768u,
  }
}
