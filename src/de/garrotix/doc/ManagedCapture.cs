/*
 * Opaque 8-byte native holder, exactly the size of its one long field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace de.garrotix.doc {
  [NativeCppClass]
  [StructLayout(LayoutKind.Sequential, Size = 8)]
  internal struct ManagedCapture {
    long data;
  }
}
