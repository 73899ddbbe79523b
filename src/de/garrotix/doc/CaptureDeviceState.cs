/*
 * Names three capture device states, from Idle at 0 to Capturing at 2.
 */
namespace de.garrotix.doc {
  public enum CaptureDeviceState {
    Idle = 0,
    Connected = 1,
    Capturing = 2,
  }
}
