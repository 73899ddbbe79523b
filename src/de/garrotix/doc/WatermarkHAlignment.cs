/*
 * Watermark horizontal alignment: Left, Center or Right, numbered 0 to 2.
 */
namespace de.garrotix.doc {
  public enum WatermarkHAlignment {
    Left = 0,
    Center = 1,
    Right = 2,
  }
}
