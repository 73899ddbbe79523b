/*
 * Field lock kinds, NA at 0 through Exclude at 4.
 */
namespace de.garrotix.doc {
  public enum LockType {
    NA = 0,
    None = 1,
    All = 2,
    Include = 3,
    Exclude = 4,
  }
}
