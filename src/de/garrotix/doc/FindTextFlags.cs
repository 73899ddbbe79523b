/*
 * Text search option bits 1, 2 and 4, combinable with OR.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum FindTextFlags : uint {
    Zero = 0u,
    IgnoreHSpace = 1u,
    IgnoreHyphenation = 2u,
    IgnoreSequence = 4u,
  }
}
