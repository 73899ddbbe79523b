/*
 * Opaque 28-byte native C++ class layout holding one private int.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size=28)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _s__ThrowInfo
{
	private int storage;
}
