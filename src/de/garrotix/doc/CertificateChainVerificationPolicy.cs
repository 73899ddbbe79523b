/*
 * Chain verification policies, from DontVerify at 0 to RequireTrustedRoot at 4.
 */
namespace de.garrotix.doc {
  public enum CertificateChainVerificationPolicy {
    DontVerify = 0,
    AcceptSelfSigned = 1,
    AcceptSelfSignedWithBio = 2,
    AcceptSelfSignedWithRSABio = 3,
    RequireTrustedRoot = 4,
  }
}
