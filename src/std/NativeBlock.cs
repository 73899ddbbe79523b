/*
 * Opaque 32-byte native holder; only the first 8 bytes are named by its long field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace std {
  [NativeCppClass]
  [UnsafeValueType]
  [StructLayout(LayoutKind.Sequential, Size = 32)]
  internal struct NativeBlock {
    long data;
  }
}
