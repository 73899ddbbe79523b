/*
 * Result of an attachment checksum check: Match, NoChecksum or Mismatch.
 */
namespace de.garrotix.doc {
  public enum CheckAttachmentResult {
    Match = 0,
    NoChecksum = 1,
    Mismatch = 2,
  }
}
