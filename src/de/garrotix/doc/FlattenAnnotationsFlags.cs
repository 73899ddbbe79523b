/*
 * Annotation flattening bits, sharing values 4 and 8 with FlattenFieldsFlags.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum FlattenAnnotationsFlags : uint {
    Zero = 0u,
    IncludeHidden = 4u,
    KeepStructure = 8u,
  }
}
