/*
 * Modification states: Unmodified, Allowed or Prohibited, numbered 0 to 2.
 */
namespace de.garrotix.doc {
  public enum ModificationState {
    Unmodified = 0,
    Allowed = 1,
    Prohibited = 2,
  }
}
