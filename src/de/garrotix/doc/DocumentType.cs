/*
 * Document format tags; FDF is 4, placed after Other at 3.
 */
namespace de.garrotix.doc {
  public enum DocumentType {
    Unknown = 0,
    PDF = 1,
    TIFF = 2,
    Other = 3,
    FDF = 4,
  }
}
