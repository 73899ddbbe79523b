/*
 * Result codes of UserTimeStamper.stamp, OK at 0 through Error at 4.
 */
namespace de.garrotix.doc {
  public enum UserTimeStamperResult {
    OK = 0,
    InvalidArgument = 1,
    Timeout = 2,
    Stopped = 3,
    Error = 4,
  }
}
