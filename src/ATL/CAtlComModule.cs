/*
 * Opaque 72-byte native C++ class layout with one private field.
 */
using System.Runtime.InteropServices;

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size=72)]
	[System.Runtime.CompilerServices.NativeCppClass]
	internal struct CAtlComModule
	{
		private long storage;
	}
}
