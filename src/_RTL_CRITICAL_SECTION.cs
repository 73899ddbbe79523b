/*
 * Opaque 40-byte native C++ class layout with one private field.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size=40)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _RTL_CRITICAL_SECTION
{
	private long storage;
}
