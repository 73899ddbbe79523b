/*
 * Button styles, Default at 0 through Diamond at 7.
 */
namespace de.garrotix.doc {
  public enum FieldButtonStyle {
    Default = 0,
    Other = 1,
    CheckMark = 2,
    Cross = 3,
    Star = 4,
    Circle = 5,
    Square = 6,
    Diamond = 7,
  }
}
