/*
 * Boolean and Integer use the same codes, 1 and 2, as the other parameter type enums.
 */
namespace de.garrotix.doc {
  public enum CheckSignatureParameterType {
    Undefined = 0,
    Boolean = 1,
    Integer = 2,
  }
}
