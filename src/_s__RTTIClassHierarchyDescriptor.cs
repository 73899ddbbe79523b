/*
 * Opaque 20-byte native C++ class layout holding one private int.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size=20)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _s__RTTIClassHierarchyDescriptor
{
	private int storage;
}
