/*
 * Field border styles, Other at 0 through Underline at 5.
 */
namespace de.garrotix.doc {
  public enum FieldBorderStyle {
    Other = 0,
    Solid = 1,
    Dashed = 2,
    Beveled = 3,
    Inset = 4,
    Underline = 5,
  }
}
