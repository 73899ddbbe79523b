/*
 * Signature data kinds: Empty 0, Signature 1, Reference 2.
 */
namespace de.garrotix.doc {
  public enum SignatureDataType {
    Empty = 0,
    Signature = 1,
    Reference = 2,
  }
}
