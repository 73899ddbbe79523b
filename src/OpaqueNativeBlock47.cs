/*
 * Opaque 47-byte native C++ layout, flagged as an unsafe value type.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size=47)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct OpaqueNativeBlock47
{
	private long storage;
}
