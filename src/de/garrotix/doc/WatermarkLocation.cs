/*
 * Watermark placement: Overlay at 0 or Underlay at 1.
 */
namespace de.garrotix.doc {
  public enum WatermarkLocation {
    Overlay = 0,
    Underlay = 1,
  }
}
