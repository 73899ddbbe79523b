/*
 * Field update bits; the values 2, 4, 1024 and 2048 are unused.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum SetFieldFlags : uint {
    Zero = 0u,
    FontFail = 1u,
    Move = 8u,
    KeepAP = 16u,
    UpdateAP = 32u,
    FitHeightOnly = 64u,
    ForceBorderWidth = 128u,
    DontBreakLines = 256u,
    AutoAlignment = 512u,
    /// <summary>
    /// These direction bits share values with TextItemDirection and WatermarkFlags.
    /// </summary>
    LTR = 4096u,
    RTL = 8192u,
    DefaultLTR = 16384u,
    DefaultRTL = 32768u,
  }
}
