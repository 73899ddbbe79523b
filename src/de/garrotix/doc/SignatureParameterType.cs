/*
 * Signature parameter type tags; Length is 9, above the shared Blob at 8.
 */
namespace de.garrotix.doc {
  public enum SignatureParameterType {
    Undefined = 0,
    Boolean = 1,
    Integer = 2,
    String = 4,
    Color = 5,
    Blob = 8,
    Length = 9,
  }
}
