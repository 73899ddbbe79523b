/*
 * Declares the capture display contract and its 112-byte opaque native wrapper. A display exposes
 * read-only named parameters of six types, shows images and accepts samples through addSample. It
 * runs a loop given a SignDocCaptureListener, and quitDisplayLoop is that loop's counterpart.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using std;

namespace de.garrotix.doc {
  /// <summary>
  /// Reserves 112 bytes as one native object; only the first 8 are named by the long field.
  /// </summary>
  [NativeCppClass]
  [StructLayout(LayoutKind.Sequential, Size = 112)]
  [UnsafeValueType]
  internal struct SignDocCaptureDisplayWrapper {
    long data;
  }

  public interface SignDocCaptureDisplay {
    /// <summary>
    /// Display parameters have getters only; no matching setters are declared.
    /// </summary>
    ValueType getDisplayBoolean(string aName);
    ValueType getDisplayInteger(string aName);
    ValueType getDisplayNumber(string aName);
    string getDisplayString(string aName);
    SignDocColor getDisplayColor(string aName);
    byte[] getDisplayBlob(string aName);
    void showImage(byte[] aBlob, SignDocColor aMarginColor, SignDocImageParameters aImageParameters);
    void clearDisplay();
    /// <summary>
    /// The handle comes back as a 64-bit long, wide enough for a native pointer in 32-bit or 64-bit
    /// processes.
    /// </summary>
    long getWindowHandle();
    void enableDisplay();
    void setDisplayEventListener(SignDocCaptureDisplayEventListener aListener);
    void setDisplayParameters(SignDocCaptureDevice aCaptureDevice, SignDocCaptureParameters aCaptureParameters, SignDocImageParameters aImageParameters);
    void setPenWidth(double aPenWidth);
    /// <summary>
    /// addSample takes the same aX, aY, aP, aT order as SignDocCaptureListener.gotSample and
    /// returns a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool addSample(int aX, int aY, int aP, int aT);
    void runDisplayLoop(SignDocCaptureListener aListener);
    void quitDisplayLoop();
    void cleanupDisplay();
    void setCaptureObject(SignDocCapture aCapture);
    String getErrorMessage();
    void setErrorMessage(String aMessage);
  }
}
