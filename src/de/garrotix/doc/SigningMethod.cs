/*
 * Signing methods 0 to 6; SigningMethodFlags holds one bit per non-default method.
 */
namespace de.garrotix.doc {
  public enum SigningMethod {
    Default = 0,
    DigSigPKCS1 = 1,
    DigSigPKCS7Detached = 2,
    DigSigPKCS7SHA1 = 3,
    Hash = 4,
    DigSigCadesDetached = 5,
    DigSigCadesRFC3161 = 6,
  }
}
