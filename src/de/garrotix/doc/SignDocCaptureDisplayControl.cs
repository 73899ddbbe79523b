/*
 * Implements the capture display interface in managed code on a Windows Forms PictureBox and draws
 * pen samples into the control's own bitmap. setDisplayParameters reads the device's display type
 * and digitizer size, together with the image parameters, to choose the coordinate mode, the
 * colours and the pen. setCaptureObject stores the SignDocCapture that is used for managed-mode
 * mapping and for reporting the end of the loop. addSample appends to mSamples and runs
 * paintStrokes on the control's thread, which draws only the samples not yet painted unless mClear
 * asks for a full redraw. runDisplayLoop blocks in a modal dialog or a message loop until
 * quitDisplayLoop ends it, then calls stopCapture on the stored capture.
 */
namespace de.garrotix.doc
{
  using System;
  using System.Collections.Generic;
  using System.Windows.Forms;
  using System.Drawing;

  public partial class SignDocCaptureDisplayControl : System.Windows.Forms.PictureBox, SignDocCaptureDisplay
  {

    private SignDocCaptureDisplayEventListener mListener;
    private SignDocCapture mCapture;
    private System.Windows.Forms.ApplicationContext mApplicationContext = null;
    private System.Windows.Forms.Form mForm = null;
    /// <summary>
    /// Boxed System.Drawing.Color values, set in setDisplayParameters and unboxed in paintStrokes.
    /// </summary>
    private System.ValueType mSignatureColor;
    private System.ValueType mBackgroundColor;
    /// <summary>
    /// paintStrokes fills with these brushes whenever it clears, so setDisplayParameters must run
    /// before any sample is painted or the display is cleared.
    /// </summary>
    private System.Drawing.Brush mWindowMarginBrush;
    private System.Drawing.Brush mBackgroundBrush;
    private System.Drawing.Pen mPen;
    /// <summary>
    /// -1 matches no real width, so paintStrokes is forced to set mPen.Width on its first segment.
    /// </summary>
    private double mCurrentPenWidth = -1;
    /// <summary>
    /// True when the device reports DisplayType Managed. Samples are then already in window
    /// coordinates instead of per-1000 of the signature area.
    /// </summary>
    private bool mManaged = false;
    /// <summary>
    /// Digitizer width divided by height; 0 makes the whole client area the signature area.
    /// </summary>
    private double mDigitizerAspectRatio = 0;
    /// <summary>
    /// Base pen width, scaled by pressure per 1000 when mWidthModePressureLinear is set.
    /// </summary>
    private double mPenWidth = 0;
    private bool mWidthModePressureLinear;
    private bool mColorModePressure;
    private System.Collections.Generic.List<SignDocSignatureSample> mSamples;
    /// <summary>
    /// Index of the first sample in mSamples that paintStrokes has not yet drawn.
    /// </summary>
    private int mSampleIndex = 0;
    /// <summary>
    /// Requests a full repaint: the margin and background are refilled and drawing restarts at
    /// sample 0.
    /// </summary>
    private bool mClear = false;
    /// <summary>
    /// The previous sample in window coordinates. A line is drawn from it only when both it and the
    /// current sample have positive pressure.
    /// </summary>
    private int mLastX = 0;
    private int mLastY = 0;
    private int mLastP = 0;

    private delegate void PaintStrokesDelegate();
    /// <summary>
    /// Kept for Control.Invoke so that painting runs on the control's thread.
    /// </summary>
    private PaintStrokesDelegate mPaintStrokes;
    private delegate void CloseFormDelegate();
    private string mError = "";

    /* Implementation. */

    public SignDocCaptureDisplayControl(int aWidth, int aHeight)
    {

      /* Mark the object as not fully initialized. */

      bool lIntegrityCheck = false;

      // If any step below throws, lIntegrityCheck stays false and the finally block disposes the
      // control before the exception leaves the constructor.
      try
      {

        /* Configure the display size. */

        this.ClientSize = new System.Drawing.Size(aWidth, aHeight);

        /* Allocate the sample list. */

        mSamples = new List<SignDocSignatureSample>();

        /* Remember delegate. */

        mPaintStrokes = new PaintStrokesDelegate(paintStrokes);

        /* Mark the object as fully initialized. */

        lIntegrityCheck = true;
      }
      finally
      {
        if (!lIntegrityCheck)
          this.Dispose();
      }

    }

    /* SignDocCaptureDisplay */

    public virtual System.ValueType getDisplayBoolean(string aName)
    {
      // aName must not be null, because Equals is called on it; names not listed fall through to
      // null. The other getters follow the same rule.
      if (aName.Equals("DeviceDisplay"))
      {
        GC.KeepAlive(this);
        return false;
      }

      else if (aName.Equals("DisplayLoop"))
      {
        GC.KeepAlive(this);
        return true;
      }

      else if (aName.Equals("MultiMonitor"))
      {
        GC.KeepAlive(this);
        return false;
      }

      else if (aName.Equals("Test.Boolean"))
      {
        GC.KeepAlive(this);
        return true;
      }
      return null;
    }

    public virtual System.ValueType getDisplayInteger(string aName)
    {
      int lBitsPerPixel;
      if (aName.Equals("BitsPerPixel"))
      {
        // Read from the screen that shows the largest part of the control.
        lBitsPerPixel = Screen.FromControl(this).BitsPerPixel;
        GC.KeepAlive(this);
        /* Returns 24 instead of 32. */
        return (lBitsPerPixel == 32) ? 24 : lBitsPerPixel;
      }

      else if (aName.Equals("Height"))
      {
        // Height and Width come from Size, which includes borders, while paintStrokes sizes its
        // bitmap from ClientSize.
        System.ValueType ret = this.Size.Height;
        GC.KeepAlive(this);
        return ret;
      }

      else if (aName.Equals("Width"))
      {
        System.ValueType ret = this.Size.Width;
        GC.KeepAlive(this);
        return ret;
      }

      else if (aName.Equals("Test.Integer"))
      {
        GC.KeepAlive(this);
        return 42;
      }
      return null;
    }

    public virtual System.ValueType getDisplayNumber(string aName)
    {
      if (aName.Equals("Resolution"))
      {
        System.ValueType ret;
        // Reading Handle creates the window handle if it does not exist yet. The resolution is
        // that window's horizontal DPI, boxed as a double.
        using (System.Drawing.Graphics lGraphics = System.Drawing.Graphics.FromHwnd(Handle))
          ret = (double) lGraphics.DpiX;
        GC.KeepAlive(this);
        return ret;
      }

      else if (aName.Equals("Test.Number"))
      {
        GC.KeepAlive(this);
        return 34.5;
      }
      return null;
    }

    public virtual string getDisplayString(string aName)
    {
      if (aName.Equals("Test.String"))
      {
        GC.KeepAlive(this);
        return "test string";
      }
      return null;
    }

    /// <summary>
    /// The control has no colour properties.
    /// </summary>
    public virtual SignDocColor getDisplayColor(string aName)
    {
      return null;
    }

    public virtual byte[] getDisplayBlob(string aName)
    {
      if (aName.Equals("Test.Blob"))
      {
        // A new array is made on each call, so changing one returned array does not affect later
        // calls.
        byte[] lTestBlob = new byte[3];
        lTestBlob[0] = 0x12; lTestBlob[1] = 0x34; lTestBlob[2] = 0xa5;
        GC.KeepAlive(this);
        return lTestBlob;
      }
      return null;
    }

    public virtual void showImage(byte[] aBlob, SignDocColor aMarginColor, SignDocImageParameters aImageParameters)
    {
      // Always throws, since this control does not show images.
      throw new SignDocUnexpectedErrorException("not implemented");
    }

    public virtual void clearDisplay()
    {
      // With the samples dropped and mClear set, the paint below only refills the margin and the
      // background.
      mSampleIndex = 0;
      mSamples.Clear();
      mClear = true;
      // Painting must run on the control's thread. From another thread it is marshalled with
      // Invoke, which waits until it has finished.
      if (InvokeRequired)
        Invoke(mPaintStrokes);
      else
        paintStrokes();
      GC.KeepAlive(this);
    }

    public virtual long getWindowHandle()
    {
      long ret = (long)Handle;
      GC.KeepAlive(this);
      return ret;
    }

    public virtual void enableDisplay()
    {
      Show();
      GC.KeepAlive(this);
    }

    public virtual void setDisplayEventListener(SignDocCaptureDisplayEventListener aListener)
    {
      mListener = aListener;
    }

    public virtual void setDisplayParameters(SignDocCaptureDevice aCaptureDevice,
      SignDocCaptureParameters aCaptureParameters, SignDocImageParameters aImageParameters)
    {
      // DisplayType Managed selects managed mode. addSample then maps samples to window
      // coordinates, and no digitizer aspect ratio is kept.
      System.ValueType lType = aCaptureDevice.getDeviceInteger("DisplayType");
      // A missing DisplayType counts as not managed.
      if (lType != null && (int)lType == (int)CaptureDisplayType.Managed)
        mManaged = true;
      else
        mManaged = false;
      mDigitizerAspectRatio = 0;
      if (!mManaged)
      {
        // A missing DigitizerWidth counts as 0, which gives ratio 0 and so the whole window; a
        // missing or non-positive height also leaves the ratio at 0. For example 2000 by 1000
        // gives 2.0.
        System.ValueType lDigitizerWidth = aCaptureDevice.getDeviceInteger("DigitizerWidth");
        int lDigitizerWidthInt;
        if (lDigitizerWidth != null)
          lDigitizerWidthInt = (int)lDigitizerWidth;
        else
          lDigitizerWidthInt = 0;
        lType = aCaptureDevice.getDeviceInteger("DigitizerHeight");
        if (lType != null)
        {
          int lDigitizerHeightInt = (int)lType;
          if (lDigitizerHeightInt > 0)
            mDigitizerAspectRatio = (double)lDigitizerWidthInt / (double)lDigitizerHeightInt;
        }
      }
      SignDocColor lWindowMarginColor = (aImageParameters != null) ? aImageParameters.getColor("WindowMarginColor") : null;
      // The brushes and pen of an earlier call are released as they are replaced.
      if (mWindowMarginBrush != null)
        mWindowMarginBrush.Dispose();
      // Without a WindowMarginColor the margin is white.
      if (lWindowMarginColor != null)
        mWindowMarginBrush = new SolidBrush((System.Drawing.Color)convertColor(lWindowMarginColor));
      else
        mWindowMarginBrush = new SolidBrush(Color.White);
      // Defaults are black ink on white, pressure-linear width and constant colour; the image
      // parameters below can override them.
      mSignatureColor = Color.Black;
      mBackgroundColor = Color.White;
      mWidthModePressureLinear = true;
      mColorModePressure = false;
      if (aImageParameters != null)
      {
        SignDocColor lColor = aImageParameters.getColor("BackgroundColor");
        if (lColor != null)
          mBackgroundColor = convertColor(lColor);
        lColor = aImageParameters.getColor("SignatureColor");
        if (lColor != null)
          mSignatureColor = convertColor(lColor);
        string lWidthMode = aImageParameters.getString("WidthMode");
        // Only the exact string "constant" turns pressure-linear width off; null or any other
        // value keeps it on.
        mWidthModePressureLinear = !(lWidthMode != null && lWidthMode.Equals("constant"));
        string lColorMode = aImageParameters.getString("ColorMode");
        if (lColorMode != null)
        {
          // ColorMode must be null, "pressure" or "constant". Any other value throws after the
          // margin brush and colours have already been replaced but before the pen and background
          // brush are rebuilt.
          if (lColorMode.Equals("pressure"))
          {
            mColorModePressure = true;
          }
          else
          {
            if (!lColorMode.Equals("constant"))
              throw new SignDocUnexpectedErrorException("specified ColorMode not implemented");
          }
        }
      }
      // aCaptureParameters must not be null, since PenWidth is read from it.
      mPenWidth = (System.Double)aCaptureParameters.getNumber("PenWidth");
      if (mBackgroundBrush != null)
        mBackgroundBrush.Dispose();
      if (mPen != null)
        mPen.Dispose();
      mBackgroundBrush = new System.Drawing.SolidBrush((System.Drawing.Color)mBackgroundColor);
      mPen = new System.Drawing.Pen((System.Drawing.Color)mSignatureColor);
      mPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
      mPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
      // paintStrokes does not know the new pen's width, so the sentinel makes it set the width on
      // the next segment.
      mCurrentPenWidth = -1;
      GC.KeepAlive(this);
    }

    public virtual void setPenWidth(double aPenWidth)
    {
      // mClear makes the next paint redraw every stored sample at the new width.
      mPenWidth = aPenWidth;
      mClear = true;
      this.Invoke(mPaintStrokes);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public virtual bool addSample(int aX, int aY, int aP, int aT)
    {
      if (mManaged)
      {
        // Managed mode maps through the stored capture, so setCaptureObject must have been called
        // first.
        SignDocImagePoint lWindowPoint = mCapture.mapCoordinates(CaptureCoordinateSystem.Window, aX, aY);
        aX = lWindowPoint.getX();
        aY = lWindowPoint.getY();
      }
      mSamples.Add(new SignDocSignatureSample(aX, aY, aP, aT));
      // Invoke waits until the new sample has been painted, and every sample is then reported as
      // accepted.
      Invoke(this.mPaintStrokes);
      return true;
    }

    public virtual void runDisplayLoop(SignDocCaptureListener aListener)
    {
      // Both fields are reset so that quitDisplayLoop acts only on what this run sets up.
      mForm = null;
      mApplicationContext = null;
      Control lControl = this;
      // Walks up the parent chain to the first enclosing Form.
      while (lControl != null)
      {
        Form lForm = lControl as Form;
        if (lForm != null)
        {
          mForm = lForm;
          break;
        }
        lControl = lControl.Parent;
      }
      if (mForm != null)
      {
        // ShowDialog refuses a form that is already visible, so the form is hidden first.
        mForm.Visible = false;
        DialogResult lDialogResult = mForm.ShowDialog();
        // The dialog result becomes the button id; for example DialogResult.OK is reported as 1.
        mCapture.stopCapture(CaptureEvent.UiButton, (int)lDialogResult);
      }
      else
      {
        // Without an enclosing form the control is shown and a message loop runs until
        // quitDisplayLoop calls ExitThread. The end is reported as Closed with button id -1.
        Show();
        ApplicationContext lApplicationContext = new ApplicationContext();
        mApplicationContext = lApplicationContext;
        Application.Run(lApplicationContext);
        mCapture.stopCapture(CaptureEvent.Closed, -1);
      }
      GC.KeepAlive(this);
    }

    public virtual void quitDisplayLoop()
    {
      if (mForm != null)
      {
        // Close must run on the form's thread, so from any other thread closeForm is invoked
        // through this control.
        if (mForm.InvokeRequired)
          Invoke(new CloseFormDelegate(closeForm));
        else
          mForm.Close();
      }
      else if (mApplicationContext != null)
      {
        mApplicationContext.ExitThread();
      }
      GC.KeepAlive(this);
    }

    public virtual void cleanupDisplay()
    {
    }

    public virtual void setCaptureObject(SignDocCapture aCapture)
    {
      mCapture = aCapture;
    }

    public virtual string getErrorMessage()
    {
      return mError;
    }

    public virtual void setErrorMessage(string aMessage)
    {
      // A null aMessage throws here.
      mError = (string)aMessage.Clone();
      GC.KeepAlive(this);
    }

    /* Utility methods. */

    private System.ValueType convertColor(SignDocColor aInput)
    {
      // Gray uses its intensity for all three channels, so 128 gives (128,128,128). Any type other
      // than Gray or RGB becomes black.
      if (aInput.getType() == ColorType.Gray)
      {
        System.ValueType ret = Color.FromArgb(aInput.getIntensity(), aInput.getIntensity(), aInput.getIntensity());
        GC.KeepAlive(this);
        return ret;
      }

      else if (aInput.getType() == ColorType.RGB)
      {
        System.ValueType ret = Color.FromArgb(aInput.getRed(), aInput.getGreen(), aInput.getBlue());
        GC.KeepAlive(this);
        return ret;
      }

      else
      {
        System.ValueType ret = Color.Black;
        GC.KeepAlive(this);
        return ret;
      }
    }

    /* Paint the samples not yet painted onto the control's picture. */

    private void paintStrokes()
    {
      int lWidth = ClientSize.Width;
      int lHeight = ClientSize.Height;
      // The bitmap is created once at the client size, and a new bitmap always starts with a full
      // clear.
      if (Image == null)
      {
        Image = new Bitmap(lWidth, lHeight);
        mClear = true;
      }

      /* The signature area: the whole window, or the largest centred area of the digitizer's
         aspect ratio. */

      double lAreaX = 0;
      double lAreaY = 0;
      double lAreaWidth = lWidth;
      double lAreaHeight = lHeight;
      // For example, a client area of 400 by 200 with ratio 1.5: 400 > 300, so the area is 300
      // wide, starts at x 50 and takes the full height.
      if (mDigitizerAspectRatio != 0)
      {
        if (lWidth > lHeight * mDigitizerAspectRatio)
        {
          lAreaWidth = lHeight * mDigitizerAspectRatio;
          lAreaX = (lWidth - lAreaWidth) / 2;
        }
        else
        {
          // Here the window is too tall for the ratio, so the area is shortened and centred
          // vertically.
          lAreaHeight = lWidth / mDigitizerAspectRatio;
          lAreaY = (lHeight - lAreaHeight) / 2;
        }
      }
      using (Graphics lGraphics = Graphics.FromImage(Image))
      {
        if (mClear)
        {
          // The whole window gets the margin colour first, then the signature area is painted over
          // it in the background colour.
          lGraphics.FillRectangle(mWindowMarginBrush, 0, 0, lWidth, lHeight);
          lGraphics.FillRectangle(mBackgroundBrush, (float)lAreaX, (float)lAreaY, (float)lAreaWidth, (float)lAreaHeight);
          mSampleIndex = 0;
          // With mLastP at 0, the first sample after a clear starts a new stroke instead of
          // joining the old last point.
          mLastP = 0;
          mClear = false;
        }
        Color lSignatureColor = (Color)mSignatureColor;
        Color lBackgroundColor = (Color)mBackgroundColor;
        // Drawing continues from mSampleIndex, so only samples added since the last paint are
        // drawn.
        for (; mSampleIndex < mSamples.Count; ++mSampleIndex)
        {
          SignDocSignatureSample lSample = mSamples[mSampleIndex];
          int lX = lSample.GetX();
          int lY = lSample.GetY();
          int lP = lSample.GetPressure();

          /* Outside managed mode the samples are per-1000 of the signature area. */

          if (!mManaged)
          {
            // With the area above, x 500 becomes 50 + 500 * 300 / 1000 = 200.
            lX = (int)(lAreaX + lX * lAreaWidth / 1000);
            lY = (int)(lAreaY + lY * lAreaHeight / 1000);
          }
          // A pressure of 0 lifts the pen, so a segment needs both this sample and the previous
          // one to be pressed.
          if (lP > 0 && mLastP > 0)
          {
            // For example, mPenWidth 3 and pressure 500 give a width of 1.5.
            double lPenWidth = mWidthModePressureLinear ? mPenWidth * lP / 1000 : mPenWidth;
            // The pen width is set only when it changes.
            if (lPenWidth != mCurrentPenWidth)
            {
              mPen.Width = (float)lPenWidth;
              mCurrentPenWidth = lPenWidth;
            }
            // Integer blend from the background colour to the signature colour by pressure per
            // 1000. For example, background 255, signature 0 and pressure 500 give 255 + (-255 *
            // 500) / 1000 = 255 - 127 = 128, since C# division truncates toward zero.
            if (mColorModePressure)
              mPen.Color = Color.FromArgb(
                lBackgroundColor.R + (lSignatureColor.R - lBackgroundColor.R) * lP / 1000,
                lBackgroundColor.G + (lSignatureColor.G - lBackgroundColor.G) * lP / 1000,
                lBackgroundColor.B + (lSignatureColor.B - lBackgroundColor.B) * lP / 1000);
            lGraphics.DrawLine(mPen, mLastX, mLastY, lX, lY);
          }
          // Updated for every sample, pressed or not, so a lifted pen also moves the start of the
          // next segment.
          mLastX = lX;
          mLastY = lY;
          mLastP = lP;
        }
      }
      // The bitmap was changed in place, so the PictureBox is told to repaint.
      Invalidate();
      GC.KeepAlive(this);
    }

    /* Close form in Forms environment. */

    private void closeForm()
    {
      if (mForm != null)
      {
        mForm.Close();
      }
      GC.KeepAlive(this);
    }

  }
}
