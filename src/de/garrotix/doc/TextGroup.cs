/*
 * Text group selector; Master and Slave alias Primary and Secondary at 0 and 1.
 */
namespace de.garrotix.doc {
  public enum TextGroup {
    Primary = 0,
    Secondary = 1,
    Master = 0,
    Slave = 1,
  }
}
