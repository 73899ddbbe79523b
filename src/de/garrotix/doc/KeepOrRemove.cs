/*
 * Keep (0) or Remove (1), ORed with page-label bits; Remove | RenumberPageLabels is 5.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum KeepOrRemove : uint {
    Keep = 0u,
    Remove = 1u,
    AdjustPageLabels = 2u,
    RenumberPageLabels = 4u,
  }
}
