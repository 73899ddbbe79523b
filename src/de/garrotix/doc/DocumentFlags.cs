/*
 * Document behaviour bits, each a single power of two from 1 to 16384, with 16 unused.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum DocumentFlags : uint {
    Zero = 0u,
    /// <summary>
    /// Combine with bitwise OR, e.g. RelaxByteRange | UseDSSOnly is 5.
    /// </summary>
    RelaxByteRange = 1u,
    AmbiguousButtonValueEmpty = 2u,
    UseDSSOnly = 4u,
    NoKerningForStandardFonts = 8u,
    KeepEscapeSequences = 32u,
    RequireAlternateFieldName = 64u,
    RequireLang = 128u,
    InsertAtEnd = 256u,
    UseEscapeSequences = 512u,
    FailForBrokenTargetStructure = 1024u,
    NoActualText = 2048u,
    DontAddDADR = 4096u,
    AutoRemovePermissions = 8192u,
    UnlockFields = 16384u,
  }
}
