/*
 * Color models: Gray at 0 and RGB at 1.
 */
namespace de.garrotix.doc {
  public enum ColorType {
    Gray = 0,
    RGB = 1,
  }
}
