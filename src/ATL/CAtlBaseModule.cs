/*
 * Opaque 96-byte native C++ class layout with one private field.
 */
using System.Runtime.InteropServices;

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size=96)]
	[System.Runtime.CompilerServices.NativeCppClass]
	internal struct CAtlBaseModule
	{
		private long storage;
	}
}
