/*
 * Text placement, Overlay at 0 through LeftOf at 5.
 */
namespace de.garrotix.doc {
  public enum TextPosition {
    Overlay = 0,
    Below = 1,
    Underlay = 2,
    RightOf = 3,
    Above = 4,
    LeftOf = 5,
  }
}
