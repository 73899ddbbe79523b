/*
 * Two locations: Attr is 0 and the default, and Contents is 1.
 */
namespace de.garrotix.doc
{
	public enum BiometricHashLocation
	{
		Attr,
		Contents
	}

}
