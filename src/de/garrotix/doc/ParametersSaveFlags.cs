/*
 * Parameter save bits: Xml at 1, the others at 256, 512 and 1024.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum ParametersSaveFlags : uint {
    Zero = 0u,
    Xml = 1u,
    Symbolic = 256u,
    Secret = 512u,
    Debug = 1024u,
  }
}
