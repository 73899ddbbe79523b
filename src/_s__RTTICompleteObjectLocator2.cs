/*
 * Opaque 36-byte native C++ class layout holding one private int.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size=36)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _s__RTTICompleteObjectLocator2
{
	private int storage;
}
