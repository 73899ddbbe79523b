/*
 * Bit flags: Compat is bit 0, and the direction flags use bits 12 to 15.
 */
using System;

namespace de.garrotix.doc
{
	[Flags]
	public enum AddTextRectFlags : uint
	{
		Zero = 0,
		Compat = 1,
		LTR = 4096,
		RTL = 8192,
		DefaultLTR = 16384,
		DefaultRTL = 32768
	}

}
