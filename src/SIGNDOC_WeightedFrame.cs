using System.Runtime.InteropServices;

/// <summary>
/// Opaque 24-byte native C++ layout, flagged as an unsafe value type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=24)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_WeightedFrame
{
	private long storage;
}
