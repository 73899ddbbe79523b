/*
 * Length bases: absolute, field height or field width, numbered 0 to 2.
 */
namespace de.garrotix.doc {
  public enum LengthType {
    Abs = 0,
    FieldHeight = 1,
    FieldWidth = 2,
  }
}
