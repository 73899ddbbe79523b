/*
 * Line ending styles: Unknown 0, None 1, Arrow 2.
 */
namespace de.garrotix.doc {
  public enum LineEnding {
    Unknown = 0,
    None = 1,
    Arrow = 2,
  }
}
