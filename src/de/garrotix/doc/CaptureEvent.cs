/*
 * Event kinds passed to SignDocCaptureListener.gotEvent, from Error at 0 to Closed at 6.
 */
namespace de.garrotix.doc {
  public enum CaptureEvent {
    Error = 0,
    Timeout = 1,
    VirtualButton = 2,
    HardwareButton = 3,
    Callback = 4,
    UiButton = 5,
    Closed = 6,
  }
}
