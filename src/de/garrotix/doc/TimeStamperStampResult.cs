/*
 * Stamp outcome codes; OK is 0 and the other codes run 1 to 8.
 */
namespace de.garrotix.doc {
  public enum TimeStamperStampResult {
    OK = 0,
    InvalidInput = 1,
    Timeout = 2,
    Stopped = 3,
    TCPError = 4,
    SSLError = 5,
    HTTPError = 6,
    ServerError = 7,
    InvalidResponse = 8,
  }
}
