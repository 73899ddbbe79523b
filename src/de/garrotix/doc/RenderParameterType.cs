/*
 * Render parameter type tags; String2 takes code 6 beside String at 4.
 */
namespace de.garrotix.doc {
  public enum RenderParameterType {
    Undefined = 0,
    Boolean = 1,
    Integer = 2,
    Number = 3,
    String = 4,
    String2 = 6,
  }
}
