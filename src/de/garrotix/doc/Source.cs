/*
 * Byte source passed to the sign methods; fetch takes an int size limit.
 */
namespace de.garrotix.doc {
  public interface Source {
    byte[] fetch(int aMaxSize);
  }
}
