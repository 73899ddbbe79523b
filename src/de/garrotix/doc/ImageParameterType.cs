/*
 * Image parameter type tags, sharing the parameter codes up to Color at 5.
 */
namespace de.garrotix.doc {
  public enum ImageParameterType {
    Undefined = 0,
    Boolean = 1,
    Integer = 2,
    Number = 3,
    String = 4,
    Color = 5,
  }
}
