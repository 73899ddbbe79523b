/*
 * Verification models: Minimal 0, Chain 1, ModifiedShell 2, Shell 3.
 */
namespace de.garrotix.doc {
  public enum VerificationModel {
    Minimal = 0,
    Chain = 1,
    ModifiedShell = 2,
    Shell = 3,
  }
}
