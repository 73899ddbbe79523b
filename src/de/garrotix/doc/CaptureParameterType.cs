/*
 * Type tags for capture parameters; Blob is 8, so 6 and 7 go unused here.
 */
namespace de.garrotix.doc {
  public enum CaptureParameterType {
    Undefined = 0,
    Boolean = 1,
    Integer = 2,
    Number = 3,
    String = 4,
    Color = 5,
    Blob = 8,
  }
}
