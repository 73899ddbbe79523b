/*
 * Direction values matching the direction bits in SetFieldFlags and WatermarkFlags.
 */
namespace de.garrotix.doc {
  public enum TextItemDirection {
    LTR = 4096,
    RTL = 8192,
    DefaultLTR = 16384,
    DefaultRTL = 32768,
  }
}
