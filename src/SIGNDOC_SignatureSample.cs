using System.Runtime.InteropServices;

/// <summary>
/// Opaque 16-byte native C++ layout, flagged as an unsafe value type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=16)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_SignatureSample
{
	private int storage;
}
