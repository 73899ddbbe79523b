/*
 * Single named value Add equals 1, so the default 0 has no name.
 */
namespace de.garrotix.doc
{
	public enum AddRevocationInfo
	{
		Add = 1
	}

}
