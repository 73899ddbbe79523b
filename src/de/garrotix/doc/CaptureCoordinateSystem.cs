/*
 * Digitizer through Image take the values 1 to 4; Per1000 is bit 8 and can be combined with them.
 */
using System;

namespace de.garrotix.doc
{
	[Flags]
	public enum CaptureCoordinateSystem : uint
	{
		Digitizer = 1,
		Capture,
		Window,
		Image,
		Per1000 = 256
	}

}
