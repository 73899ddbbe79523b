/*
 * XFA removal policy; Always is 0, so it is the default value.
 */
namespace de.garrotix.doc {
  public enum RemoveXFA {
    Always = 0,
    IfAllowed = 1,
    Never = 2,
  }
}
