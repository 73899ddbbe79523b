/*
 * Page import bits; CopyPageLabels is the one non-zero flag.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum ImportPagesFlags : uint {
    Zero = 0u,
    CopyPageLabels = 1u,
  }
}
