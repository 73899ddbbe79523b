/*
 * Bit-flag enum whose only named value, Zero, has no bits set.
 */
using System;

namespace de.garrotix.doc
{
	[Flags]
	public enum AddAttachmentFlags : uint
	{
		Zero = 0
	}

}
