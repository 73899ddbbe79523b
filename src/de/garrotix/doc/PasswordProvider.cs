/*
 * Declares the password callback contract, its opaque 32-byte native wrapper, and the result codes
 * ask returns.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using std;

namespace de.garrotix.doc {
  public interface PasswordProvider {
    PasswordProviderResult ask(String aWhat);
    /// <summary>
    /// getPassword and getErrorMessage take no arguments, so any answer they give must be held as
    /// state in the implementation.
    /// </summary>
    String getPassword();
    String getErrorMessage();
  }

  [NativeCppClass]
  [StructLayout(LayoutKind.Sequential, Size = 32)]
  internal struct PasswordProviderWrapper {
    long data;
  }

  public enum PasswordProviderResult {
    OK = 0,
    Cancelled = 1,
    Error = 2,
  }
}
