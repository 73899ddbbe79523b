/*
 * Serial number kind bits, eight contiguous powers of two from 1 through 128.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum SerialNumberType : uint {
    Zero = 0u,
    UID = 1u,
    UID2 = 2u,
    ESerial = 4u,
    PNPId = 8u,
    Legacy = 16u,
    Unknown = 32u,
    GenericBinary = 64u,
    GenericASCII = 128u,
  }
}
