/*
 * Optimization choice; Yes is 0, so default(Optimize) is Yes.
 */
namespace de.garrotix.doc {
  public enum Optimize {
    Yes = 0,
    No = 1,
    IfPossible = 2,
  }
}
