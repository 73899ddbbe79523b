/*
 * Text iterator creation bits; Zero, value 0, is the only member.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum CreateTextIteratorFlags : uint {
    Zero = 0u,
  }
}
