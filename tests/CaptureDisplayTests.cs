/*
 * Drives the capture display control on a real WinForms form, with samples fed straight to the
 * control through addSample instead of coming from a device. Each test sets display parameters
 * from the pad and the parameter sets, then reads pixels from the control's bitmap to see where
 * strokes, background and margins land; one test also runs the display loop and checks the
 * listener's last event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using de.garrotix.doc;
using stubs;
using Xunit;

namespace de.garrotix.doc.Tests
{
  public class CaptureDisplayTests : IDisposable
  {
    private class RecordingListener : DefaultSignDocCaptureListener
    {
      public CaptureEvent mEvent = CaptureEvent.Error;
      public int mButtonId = 0;

      public override CaptureListenerReturnValue gotEvent(CaptureEvent aEvent, int aButtonId)
      {
        mEvent = aEvent;
        mButtonId = aButtonId;
        return CaptureListenerReturnValue.Continue;
      }
    }

    private static readonly Color Signature = Color.FromArgb(0, 0, 255);
    private static readonly Color Background = Color.FromArgb(255, 255, 255);
    private static readonly Color Margin = Color.FromArgb(255, 0, 0);

    private Form mForm = new Form();
    private Button mOk = new Button();
    private SignDocCaptureDisplayControl mControl = new SignDocCaptureDisplayControl(300, 100);
    private SignaturePad mPad = new SignaturePad();
    private RecordingListener mListener = new RecordingListener();
    private SignDocCaptureParameters mCaptureParameters = new SignDocCaptureParameters();
    private SignDocImageParameters mImageParameters = new SignDocImageParameters();

    /* The control on a form with an OK button, a square digitizer, and blue strokes of constant
       width on white in red margins. */

    public CaptureDisplayTests()
    {
      mOk.DialogResult = DialogResult.OK;
      mOk.Location = new System.Drawing.Point(0, 120);
      mForm.ClientSize = new Size(300, 150);
      mForm.Controls.Add(mControl);
      mForm.Controls.Add(mOk);
      new SignDocCapture(mPad, mControl, mListener);
      mPad.setDeviceInteger("DigitizerWidth", 1000);
      mPad.setDeviceInteger("DigitizerHeight", 1000);
      mCaptureParameters.setNumber("PenWidth", 4);
      mImageParameters.setColor("SignatureColor", SignDocColor.createRGB(0, 0, 255));
      mImageParameters.setColor("BackgroundColor", SignDocColor.createGray(255));
      mImageParameters.setColor("WindowMarginColor", SignDocColor.createRGB(255, 0, 0));
      mImageParameters.setString("WidthMode", "constant");
      // Reading Handle makes WinForms create the control's window before a test draws into it.
      IntPtr lHandle = mControl.Handle;
    }

    public void Dispose()
    {
      mForm.Dispose();
      mCaptureParameters.Dispose();
      mImageParameters.Dispose();
    }

    private Color pixel(int aX, int aY)
    {
      Color lColor = ((Bitmap)mControl.Image).GetPixel(aX, aY);
      // Rebuilding from R, G and B gives alpha 255 and no name, so equality with the expected
      // colours compares channels only.
      return Color.FromArgb(lColor.R, lColor.G, lColor.B);
    }

    /* A horizontal stroke across the middle of the digitizer, at full pressure. */

    private void addStroke()
    {
      // Two samples at pressure 1000 along digitizer row 500, then the end point again at pressure
      // 0.
      mControl.addSample(100, 500, 1000, 0);
      mControl.addSample(900, 500, 1000, 10);
      mControl.addSample(900, 500, 0, 20);
    }

    [Fact]
    public void samplesArePaintedAndTheFormsButtonEndsTheCapture()
    {
      mControl.setDisplayParameters(mPad, mCaptureParameters, mImageParameters);
      addStroke();

      /* The square signature area stands in the middle of the 300 x 100 window. */

      Assert.Equal(Signature, pixel(150, 50));
      // The square is 100 x 100 at columns 100 to 200, so digitizer row 500 lies near row 50, row
      // 10 is background, and columns 50 and 250 are margin.
      Assert.Equal(Background, pixel(150, 10));
      Assert.Equal(Margin, pixel(50, 50));
      Assert.Equal(Margin, pixel(250, 50));

      // Clicking OK as soon as the form is shown ends the display loop without user input; the
      // listener then holds the UiButton event with button id 1.
      mForm.Shown += delegate { mOk.PerformClick(); };
      mControl.runDisplayLoop(mListener);
      Assert.Equal(CaptureEvent.UiButton, mListener.mEvent);
      Assert.Equal(1, mListener.mButtonId);
    }

    [Fact]
    public void managedModeMapsSamplesThroughTheCapture()
    {
      // With no margins the pad scales by 300 / 3000 = 0.1 across and 100 / 1000 = 0.1 down, so x
      // 300 and 600 land at columns 30 and 60, column 45 is on the stroke, and columns 5 and 150
      // stay background.
      mPad.setDeviceInteger("DisplayType", 2);
      mPad.setDeviceInteger("DigitizerWidth", 3000);
      mControl.setDisplayParameters(mPad, mCaptureParameters, mImageParameters);

      /* The pad scales 3000 x 1000 down to the window; there are no margins. */

      mControl.addSample(300, 500, 1000, 0);
      mControl.addSample(600, 500, 1000, 10);
      Assert.Equal(Signature, pixel(45, 50));
      Assert.Equal(Background, pixel(150, 50));
      Assert.Equal(Background, pixel(5, 50));
    }

    [Fact]
    public void badParametersFail()
    {
      mImageParameters.setString("ColorMode", "rainbow");
      // An unknown ColorMode raises an unexpected-error exception; capture parameters without
      // PenWidth together with null image parameters end in a NullReferenceException.
      Assert.Throws<SignDocUnexpectedErrorException>(() => mControl.setDisplayParameters(mPad, mCaptureParameters, mImageParameters));
      using (SignDocCaptureParameters lNoPenWidth = new SignDocCaptureParameters())
      {
        Assert.Throws<NullReferenceException>(() => mControl.setDisplayParameters(mPad, lNoPenWidth, null));
      }
    }

    [Fact]
    public void clearDisplayEmptiesThePicture()
    {
      mControl.setDisplayParameters(mPad, mCaptureParameters, mImageParameters);
      addStroke();
      mControl.clearDisplay();
      // clearDisplay removes the stroke while the margin stays red.
      Assert.Equal(Background, pixel(150, 50));
      Assert.Equal(Margin, pixel(50, 50));
    }

    [Fact]
    public void setPenWidthRepaintsTheKeptSamplesWider()
    {
      mControl.setDisplayParameters(mPad, mCaptureParameters, mImageParameters);
      addStroke();
      // Row 56 lies six rows below the stroke: width 4 leaves it white and width 16 covers it, so
      // setPenWidth repaints the samples the control has kept without their being added again.
      Assert.Equal(Background, pixel(150, 56));
      mControl.setPenWidth(16);
      Assert.Equal(Signature, pixel(150, 56));
    }
  }
}
