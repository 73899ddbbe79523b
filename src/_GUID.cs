/*
 * Opaque 16-byte native C++ layout, flagged as an unsafe value type.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size=16)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct _GUID
{
	private int storage;
}
