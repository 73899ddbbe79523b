/*
 * Save option bits, six contiguous powers of two from 1 to 32.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum SaveFlags : uint {
    Zero = 0u,
    Incremental = 1u,
    RemoveUnused = 2u,
    Linearized = 4u,
    PDF_1_4 = 8u,
    PDFAButtons = 16u,
    AutoIncremental = 32u,
  }
}
