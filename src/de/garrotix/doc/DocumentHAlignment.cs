/*
 * Horizontal alignment; Auto is 4, which leaves 3 unused.
 */
namespace de.garrotix.doc {
  public enum DocumentHAlignment {
    Left = 0,
    Center = 1,
    Right = 2,
    Auto = 4,
  }
}
