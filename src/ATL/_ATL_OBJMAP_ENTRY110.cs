/*
 * Opaque 64-byte native C++ class layout with one private field.
 */
using System.Runtime.InteropServices;

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size=64)]
	[System.Runtime.CompilerServices.NativeCppClass]
	internal struct _ATL_OBJMAP_ENTRY110
	{
		private long storage;
	}
}
