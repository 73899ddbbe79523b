/*
 * Opaque 4-byte native C++ class layout holding one private int.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size=4)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct HWND__
{
	private int storage;
}
