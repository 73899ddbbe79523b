/*
 * Outcome of certificate chain checking, with OK at 0 and Error at 7.
 */
namespace de.garrotix.doc {
  public enum CertificateChainState {
    OK = 0,
    BrokenChain = 1,
    UntrustedRoot = 2,
    CriticalExtension = 3,
    NotTimeValid = 4,
    PathLength = 5,
    Invalid = 6,
    Error = 7,
  }
}
