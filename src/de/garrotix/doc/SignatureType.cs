/*
 * Field signature kinds, from NotASignatureField at 0 to DocumentTimeStamp at 4.
 */
namespace de.garrotix.doc {
  public enum SignatureType {
    NotASignatureField = 0,
    NotSigned = 1,
    Approval = 2,
    Certification = 3,
    DocumentTimeStamp = 4,
  }
}
