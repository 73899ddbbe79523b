/*
 * Names whether a capture display is absent, dedicated or managed, as 0 to 2.
 */
namespace de.garrotix.doc {
  public enum CaptureDisplayType {
    None = 0,
    Dedicated = 1,
    Managed = 2,
  }
}
