/*
 * Numbered error codes, with OK at 0 and TooSimilar at 34.
 */
namespace de.garrotix.doc {
  public enum ErrorCode {
    OK = 0,
    InvalidArgument = 1,
    FieldNotFound = 2,
    InvalidProfile = 3,
    InvalidImage = 4,
    TypeMismatch = 5,
    FontNotFound = 6,
    /// <summary>
    /// Codes 7 and 19 are unused, so the values are not contiguous and a range check alone does not
    /// prove a code is named; Enum.IsDefined does.
    /// </summary>
    NotSupported = 8,
    IoError = 9,
    NotVerified = 10,
    PropertyNotFound = 11,
    PageNotFound = 12,
    WrongCollection = 13,
    FieldExists = 14,
    LicenseError = 15,
    UnexpectedError = 16,
    Cancelled = 17,
    NoBiometricData = 18,
    FieldNotSigned = 20,
    InvalidSignature = 21,
    AnnotationNotFound = 22,
    AttachmentNotFound = 23,
    AttachmentExists = 24,
    NoCertificate = 25,
    AmbiguousCertificate = 26,
    NotAllowed = 27,
    InvalidStructure = 28,
    UnknownParameter = 29,
    InvalidValue = 30,
    NotAvailable = 31,
    NoCaptureDevice = 32,
    WrongState = 33,
    TooSimilar = 34,
  }
}
