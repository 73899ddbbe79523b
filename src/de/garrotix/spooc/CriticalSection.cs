/*
 * Two opaque native holders, 8 and 16 bytes, each naming only a single long field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace de.garrotix.spooc {
  [NativeCppClass]
  [StructLayout(LayoutKind.Sequential, Size = 8)]
  internal struct CriticalSection {
    long data;
  }

  /// <summary>
  /// Twice the size of CriticalSection; only its first 8 bytes are named by the long field.
  /// </summary>
  [NativeCppClass]
  [StructLayout(LayoutKind.Sequential, Size = 16)]
  internal struct AutoCriticalSection {
    long data;
  }
}
