/*
 * Opaque 32-byte native holder with a nested 16-byte explicit-layout union.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace std {
  [NativeCppClass]
  [UnsafeValueType]
  [StructLayout(LayoutKind.Sequential, Size = 32)]
  internal struct NativeContainer {
    long data;

    /// <summary>
    /// Public, but nested in an internal struct, so it is reachable only inside the assembly.
    /// </summary>
    [CLSCompliant(false)]
    [NativeCppClass]
    [UnsafeValueType]
    [StructLayout(LayoutKind.Explicit, Size = 16)]
    public struct NativeUnion {
      [FieldOffset(0)]
      long data;
    }
  }
}
