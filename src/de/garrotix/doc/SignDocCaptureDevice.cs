/*
 * Declares the capture device contract together with its 128-byte opaque native wrapper. A device
 * holds named parameters of six types, each with a matching typed getter and setter. It creates a
 * SignDocCaptureDisplay, and startCapture takes both a SignDocCaptureListener and such a display.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using std;

namespace de.garrotix.doc {
  /// <summary>
  /// Reserves 128 bytes as one native object; only the first 8 are named by the long field, and
  /// UnsafeValueType marks it as holding storage that could overrun.
  /// </summary>
  [NativeCppClass]
  [StructLayout(LayoutKind.Sequential, Size = 128)]
  [UnsafeValueType]
  internal struct SignDocCaptureDeviceWrapper {
    long data;
  }

  public interface SignDocCaptureDevice {
    /// <summary>
    /// Boolean, integer and number getters return a boxed System.ValueType, so callers must unbox
    /// to bool, int or double, and the type itself permits null.
    /// </summary>
    ValueType getDeviceBoolean(string aName);
    ValueType getDeviceInteger(string aName);
    ValueType getDeviceNumber(string aName);
    string getDeviceString(string aName);
    SignDocColor getDeviceColor(string aName);
    byte[] getDeviceBlob(string aName);
    /// <summary>
    /// aType is a Flags enum, so more than one kind bit can be passed.
    /// </summary>
    byte[] getSerialNumber(SerialNumberType aType);
    SignDocCaptureDisplay createDisplay();
    void connect();
    void disconnect();
    /// <summary>
    /// The bool is marshalled as one byte (U1), as are the bool returns elsewhere in these
    /// interfaces.
    /// </summary>
    void setDeviceBoolean(string aName, [MarshalAs(UnmanagedType.U1)] bool aValue);
    void setDeviceInteger(string aName, int aValue);
    void setDeviceNumber(string aName, double aValue);
    void setDeviceString(string aName, string aValue);
    void setDeviceColor(string aName, SignDocColor aValue);
    void setDeviceBlob(string aName, byte[] aValue);
    /// <summary>
    /// setDeviceParameters and setClipRect both take a SignDocImageRect clip rectangle.
    /// </summary>
    void setDeviceParameters(SignDocCaptureParameters aCaptureParameters, SignDocImageRect aClipRect);
    void setClipRect(SignDocImageRect aClipRect);
    SignDocCaptureTransformation getTransformation(SignDocCaptureDisplay aDisplay);
    void startCapture(SignDocCaptureListener aListener, SignDocCaptureDisplay aDisplay);
    void stopCapture();
    void runDeviceLoop();
    void finishCapture();
    /// <summary>
    /// getErrorMessage and setErrorMessage give the device a readable and writable message slot.
    /// </summary>
    String getErrorMessage();
    void setErrorMessage(String aMessage);
  }
}
