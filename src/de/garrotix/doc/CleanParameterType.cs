/*
 * Type tags for clean parameters; Void takes 7, a code no other tag enum here uses.
 */
namespace de.garrotix.doc {
  public enum CleanParameterType {
    Undefined = 0,
    Boolean = 1,
    Integer = 2,
    Number = 3,
    Void = 7,
  }
}
