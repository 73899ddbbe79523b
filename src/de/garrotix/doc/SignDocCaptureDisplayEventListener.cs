/*
 * Callback with two argument-free notifications, resized and moved.
 */
namespace de.garrotix.doc {
  public interface SignDocCaptureDisplayEventListener {
    void resized();
    void moved();
  }
}
