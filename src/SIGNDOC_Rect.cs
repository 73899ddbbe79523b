using System.Runtime.InteropServices;

/// <summary>
/// Opaque 32-byte native C++ layout with a double field, flagged unsafe value type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=32)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_Rect
{
	private double storage;
}
