/*
 * Return codes sharing numbers with ErrorCode, e.g. NotVerified 10 and NoBiometricData 18.
 */
namespace de.garrotix.doc {
  public enum VerificationResultReturnCode {
    OK = 0,
    InvalidArgument = 1,
    NotSupported = 8,
    NotVerified = 10,
    NotFound = 11,
    NoBiometricData = 18,
    UnexpectedError = 16,
  }
}
