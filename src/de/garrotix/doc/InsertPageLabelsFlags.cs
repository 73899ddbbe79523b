/*
 * Page label insertion bits; Renumber is the one non-zero flag.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum InsertPageLabelsFlags : uint {
    Zero = 0u,
    Renumber = 1u,
  }
}
