/*
 * Time stamp states: Valid 0, Missing 1, Invalid 2.
 */
namespace de.garrotix.doc {
  public enum TimeStampState {
    Valid = 0,
    Missing = 1,
    Invalid = 2,
  }
}
