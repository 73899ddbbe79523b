/*
 * Horizontal alignment; Default is -1, so default(T) yields Left, not Default.
 */
namespace de.garrotix.doc {
  public enum SignatureParametersHAlignment {
    Left = 0,
    Center = 1,
    Right = 2,
    Justify = 3,
    Auto = 4,
    Default = -1,
  }
}
