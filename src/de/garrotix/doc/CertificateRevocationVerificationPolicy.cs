/*
 * Revocation checking policy: DontCheck, Offline or Online, numbered 0 to 2.
 */
namespace de.garrotix.doc {
  public enum CertificateRevocationVerificationPolicy {
    DontCheck = 0,
    Offline = 1,
    Online = 2,
  }
}
