/*
 * Bit flags: AutoAlignment is bit 9, and the direction flags use bits 12 to 15.
 */
using System;

namespace de.garrotix.doc
{
	[Flags]
	public enum AnnotationFlags : uint
	{
		Zero = 0,
		AutoAlignment = 512,
		LTR = 4096,
		RTL = 8192,
		DefaultLTR = 16384,
		DefaultRTL = 32768
	}

}
