/*
 * Button freezing choice; Freeze is 0, so default(PDFAButtons) is Freeze.
 */
namespace de.garrotix.doc {
  public enum PDFAButtons {
    Freeze = 0,
    DontFreeze = 1,
    Auto = 2,
  }
}
