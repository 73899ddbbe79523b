/*
 * Field text justification, None at 0 through Right at 3.
 */
namespace de.garrotix.doc {
  public enum FieldJustification {
    None = 0,
    Left = 1,
    Center = 2,
    Right = 3,
  }
}
