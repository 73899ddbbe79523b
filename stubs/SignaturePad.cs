// A stand-in for a signature pad, not a device driver: it keeps the device's properties by name as
// the caller sets them, gives the transformation from its digitizer to a display, and records the
// state that the capture calls put it in. The samples themselves come from the caller.
using System;
using System.Collections.Generic;
using de.garrotix.doc;

namespace stubs
{
  public class SignaturePad : SignDocCaptureDevice
  {
    private Dictionary<string, object> mValues = new Dictionary<string, object>();
    private CaptureDeviceState mState = CaptureDeviceState.Idle;
    private string mError = "";

    private object getValue(string aName)
    {
      object lValue;
      return mValues.TryGetValue(aName, out lValue) ? lValue : null;
    }

    public ValueType getDeviceBoolean(string aName)
    {
      return getValue(aName) as bool?;
    }

    public ValueType getDeviceInteger(string aName)
    {
      return getValue(aName) as int?;
    }

    public ValueType getDeviceNumber(string aName)
    {
      return getValue(aName) as double?;
    }

    public string getDeviceString(string aName)
    {
      return getValue(aName) as string;
    }

    public SignDocColor getDeviceColor(string aName)
    {
      return getValue(aName) as SignDocColor;
    }

    public byte[] getDeviceBlob(string aName)
    {
      return getValue(aName) as byte[];
    }

    public byte[] getSerialNumber(SerialNumberType aType)
    {
      return getDeviceBlob("SerialNumber");
    }

    /// <summary>
    /// The pad has no display of its own; the caller gives it one.
    /// </summary>
    public SignDocCaptureDisplay createDisplay()
    {
      return null;
    }

    public void connect()
    {
      mState = CaptureDeviceState.Connected;
    }

    public void disconnect()
    {
      mState = CaptureDeviceState.Idle;
    }

    public void setDeviceBoolean(string aName, bool aValue)
    {
      mValues[aName] = aValue;
    }

    public void setDeviceInteger(string aName, int aValue)
    {
      mValues[aName] = aValue;
    }

    public void setDeviceNumber(string aName, double aValue)
    {
      mValues[aName] = aValue;
    }

    public void setDeviceString(string aName, string aValue)
    {
      mValues[aName] = aValue;
    }

    public void setDeviceColor(string aName, SignDocColor aValue)
    {
      mValues[aName] = aValue;
    }

    public void setDeviceBlob(string aName, byte[] aValue)
    {
      mValues[aName] = aValue;
    }

    /// <summary>
    /// The pad has no screen, so there is nothing to clip.
    /// </summary>
    public void setDeviceParameters(SignDocCaptureParameters aCaptureParameters, SignDocImageRect aClipRect)
    {
    }

    public void setClipRect(SignDocImageRect aClipRect)
    {
    }

    /// <summary>
    /// Scales the digitizer to the display's size; without those sizes the samples stay as they are.
    /// </summary>
    public SignDocCaptureTransformation getTransformation(SignDocCaptureDisplay aDisplay)
    {
      ValueType lWidth = aDisplay.getDisplayInteger("Width");
      ValueType lHeight = aDisplay.getDisplayInteger("Height");
      ValueType lDigitizerWidth = getDeviceInteger("DigitizerWidth");
      ValueType lDigitizerHeight = getDeviceInteger("DigitizerHeight");
      if (lWidth == null || lHeight == null || lDigitizerWidth == null || lDigitizerHeight == null
          || (int)lDigitizerWidth == 0 || (int)lDigitizerHeight == 0)
        return new SignDocCaptureTransformation(0, 1, 0, 1);
      return new SignDocCaptureTransformation(0, (double)(int)lWidth / (int)lDigitizerWidth,
        0, (double)(int)lHeight / (int)lDigitizerHeight);
    }

    public void startCapture(SignDocCaptureListener aListener, SignDocCaptureDisplay aDisplay)
    {
      mState = CaptureDeviceState.Capturing;
    }

    public void stopCapture()
    {
      mState = CaptureDeviceState.Connected;
    }

    /// <summary>
    /// The caller sends the samples itself, so there is no loop to run.
    /// </summary>
    public void runDeviceLoop()
    {
    }

    public void finishCapture()
    {
      mState = CaptureDeviceState.Connected;
    }

    public string getErrorMessage()
    {
      return mError;
    }

    public void setErrorMessage(string aMessage)
    {
      mError = aMessage;
    }
  }
}
