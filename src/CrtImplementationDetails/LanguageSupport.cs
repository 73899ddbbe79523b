/*
 * Opaque 8-byte native C++ class layout, exposing only one private field.
 */
using System.Runtime.InteropServices;

namespace CrtImplementationDetails
{
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[System.Runtime.CompilerServices.NativeCppClass]
	internal struct LanguageSupport
	{
		private long storage;
	}
}
