/*
 * Signature states, Unmodified at 0 through Empty at 5.
 */
namespace de.garrotix.doc {
  public enum SignatureState {
    Unmodified = 0,
    DocumentExtended = 1,
    DocumentModified = 2,
    UnsupportedSignature = 3,
    InvalidCertificate = 4,
    Empty = 5,
  }
}
