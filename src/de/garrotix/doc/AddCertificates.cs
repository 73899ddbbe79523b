/*
 * Three choices, All, None and Trusted, numbered 0 to 2 in order.
 */
namespace de.garrotix.doc
{
	public enum AddCertificates
	{
		All,
		None,
		Trusted
	}

}
