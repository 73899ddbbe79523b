/*
 * Opaque 12-byte native C++ layout, flagged as an unsafe value type.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size=12)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_CaptureOutput
{
	private int storage;
}
