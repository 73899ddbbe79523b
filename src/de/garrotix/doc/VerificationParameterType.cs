/*
 * Verification parameter tags, using the shared codes 2, 4 and 8.
 */
namespace de.garrotix.doc {
  public enum VerificationParameterType {
    Undefined = 0,
    Integer = 2,
    String = 4,
    Blob = 8,
  }
}
