/*
 * Image transparency modes: Opaque at 0 or Brightest at 1.
 */
namespace de.garrotix.doc {
  public enum ImageTransparency {
    Opaque = 0,
    Brightest = 1,
  }
}
