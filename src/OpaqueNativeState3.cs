/*
 * Opaque 8-byte native C++ class layout with one private field.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size=8)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct OpaqueNativeState3
{
	private long storage;
}
