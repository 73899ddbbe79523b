/*
 * Property type tags, listed in descending order but using the shared codes 4, 2 and 1.
 */
namespace de.garrotix.doc {
  public enum PropertyType {
    String = 4,
    Integer = 2,
    Boolean = 1,
  }
}
