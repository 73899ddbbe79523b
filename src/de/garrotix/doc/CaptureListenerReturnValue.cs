/*
 * Return codes of the listener's gotSample and gotEvent; NotImplemented sits at -1, below the
 * 0-to-2 range.
 */
namespace de.garrotix.doc {
  public enum CaptureListenerReturnValue {
    NotImplemented = -1,
    Continue = 0,
    End = 1,
    Ignore = 2,
  }
}
