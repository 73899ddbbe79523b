/*
 * Export option bits; Top is the one non-zero flag.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum ExportFlags : uint {
    Zero = 0u,
    Top = 1u,
  }
}
