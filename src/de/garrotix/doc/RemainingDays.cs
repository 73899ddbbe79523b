/*
 * Remaining-days categories: Product at 0, Signing at 1.
 */
namespace de.garrotix.doc {
  public enum RemainingDays {
    Product = 0,
    Signing = 1,
  }
}
