/*
 * Vertical alignment: Top, Center or Bottom, numbered 0 to 2.
 */
namespace de.garrotix.doc {
  public enum DocumentVAlignment {
    Top = 0,
    Center = 1,
    Bottom = 2,
  }
}
