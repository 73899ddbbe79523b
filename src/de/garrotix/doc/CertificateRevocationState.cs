/*
 * Outcome of a certificate revocation check, OK at 0 through Error at 4.
 */
namespace de.garrotix.doc {
  public enum CertificateRevocationState {
    OK = 0,
    NotChecked = 1,
    Offline = 2,
    Revoked = 3,
    Error = 4,
  }
}
