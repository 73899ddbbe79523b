/*
 * Opaque 32-byte native C++ layout, flagged as an unsafe value type, one private field.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size=32)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct SIGNDOC_CaptureTransformation
{
	private long storage;
}
