/*
 * Field flattening bits; the two IncludeSignature flags take 1 and 2.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum FlattenFieldsFlags : uint {
    Zero = 0u,
    IncludeSignatureUnsigned = 1u,
    IncludeSignatureSigned = 2u,
    IncludeHidden = 4u,
    KeepStructure = 8u,
  }
}
