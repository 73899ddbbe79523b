// Shows a handwritten signature while it is captured: the samples of a text file, one "x y p t" a
// line, are played into the display control as a signature pad would send them.
//
//   SignatureExample.exe SAMPLES [PICTURE.png]
//
// With a PNG file named, the control's picture is saved after the last sample and the form closes
// with OK by itself.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using de.garrotix.doc;
using stubs;

namespace example
{
  class PrintingListener : DefaultSignDocCaptureListener
  {
    public CaptureEvent mEvent = CaptureEvent.Error;
    public int mButtonId = 0;

    public override CaptureListenerReturnValue gotEvent(CaptureEvent aEvent, int aButtonId)
    {
      Console.WriteLine("event " + aEvent + ", button " + aButtonId);
      mEvent = aEvent;
      mButtonId = aButtonId;
      return CaptureListenerReturnValue.Continue;
    }
  }

  static class Program
  {
    [STAThread]
    static int Main(string[] aArgs)
    {
      if (aArgs.Length < 1)
      {
        Console.Error.WriteLine("usage: SignatureExample.exe SAMPLES [PICTURE.png]");
        return 2;
      }
      string[] lSamples = File.ReadAllLines(aArgs[0]);
      string lPicture = (aArgs.Length > 1) ? aArgs[1] : null;

      /* A form with the control and an OK button. */

      Form lForm = new Form();
      lForm.Text = "Signature";
      lForm.ClientSize = new Size(500, 250);
      SignDocCaptureDisplayControl lControl = new SignDocCaptureDisplayControl(500, 210);
      Button lOk = new Button();
      lOk.Text = "OK";
      lOk.DialogResult = DialogResult.OK;
      lOk.Location = new System.Drawing.Point(210, 220);
      lForm.Controls.Add(lControl);
      lForm.Controls.Add(lOk);
      lForm.AcceptButton = lOk;

      /* The pad, its parameters, and the capture that joins them to the control. */

      SignaturePad lPad = new SignaturePad();
      lPad.setDeviceInteger("DigitizerWidth", 10000);
      lPad.setDeviceInteger("DigitizerHeight", 5000);
      SignDocCaptureParameters lCaptureParameters = new SignDocCaptureParameters();
      lCaptureParameters.setNumber("PenWidth", 3);
      SignDocImageParameters lImageParameters = new SignDocImageParameters();
      lImageParameters.setColor("SignatureColor", SignDocColor.createRGB(0, 0, 140));
      lImageParameters.setColor("BackgroundColor", SignDocColor.createGray(255));
      lImageParameters.setColor("WindowMarginColor", SignDocColor.createGray(210));
      lImageParameters.setString("WidthMode", "constant");
      PrintingListener lListener = new PrintingListener();
      SignDocCapture lCapture = new SignDocCapture(lPad, lControl, lListener);
      lControl.setDisplayParameters(lPad, lCaptureParameters, lImageParameters);
      lPad.connect();
      lPad.startCapture(lListener, lControl);

      /* The samples arrive one by one, as from the pad. */

      int lNext = 0;
      Timer lTimer = new Timer();
      lTimer.Interval = 15;
      lTimer.Tick += delegate
      {
        if (lNext < lSamples.Length)
        {
          string[] lValues = lSamples[lNext++].Split(' ');
          lControl.addSample(int.Parse(lValues[0]), int.Parse(lValues[1]), int.Parse(lValues[2]), int.Parse(lValues[3]));
          return;
        }
        lTimer.Stop();
        if (lPicture != null)
        {
          lControl.Image.Save(lPicture, ImageFormat.Png);
          lOk.PerformClick();
        }
      };
      lForm.Shown += delegate
      {
        lControl.clearDisplay();
        lTimer.Start();
      };
      lControl.runDisplayLoop(lListener);
      Console.WriteLine("capture ended with " + lListener.mEvent + ", button " + lListener.mButtonId);
      lCapture.Dispose();
      return 0;
    }
  }
}
