/*
 * Declares the capture callback contract and its 16-byte opaque native wrapper; sample and event
 * callbacks return a CaptureListenerReturnValue, and gotError returns nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using std;

namespace de.garrotix.doc {
  public interface SignDocCaptureListener {
    CaptureListenerReturnValue gotSample(int aX, int aY, int aP, int aT);
    CaptureListenerReturnValue gotEvent(CaptureEvent aEvent, int aButtonId);
    void gotError(String aMessage);
  }

  [NativeCppClass]
  [StructLayout(LayoutKind.Sequential, Size = 16)]
  internal struct SignDocCaptureListenerWrapper {
    long data;
  }
}
