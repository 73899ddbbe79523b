/*
 * Opaque 64-byte native C++ layout with a short field, flagged unsafe value type.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size=64)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _IMAGE_DOS_HEADER
{
	private short storage;
}
