/*
 * Two opaque native C++ layouts, of 12 and 28 bytes, each with one private int field.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size=12)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct OpaqueNativeBlock12
{
	private int storage;
}
[StructLayout(LayoutKind.Sequential, Size=28)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct OpaqueNativeBlock28A
{
	private int storage;
}
