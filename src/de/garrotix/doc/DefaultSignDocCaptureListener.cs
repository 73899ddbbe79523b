/*
 * Supplies a capture listener that does nothing. Both callbacks answer NotImplemented and gotError
 * drops the message, so a subclass overrides only the callbacks it needs.
 */
namespace de.garrotix.doc
{
    public class DefaultSignDocCaptureListener : SignDocCaptureListener
    {
        public virtual CaptureListenerReturnValue gotSample(int aX, int aY, int aP, int aT)
        {
            return CaptureListenerReturnValue.NotImplemented;
        }

        public virtual CaptureListenerReturnValue gotEvent(CaptureEvent aEvent, int aButtonId)
        {
            return CaptureListenerReturnValue.NotImplemented;
        }

        public virtual void gotError(string aMessage)
        {
        }

        public DefaultSignDocCaptureListener()
        {
        }
    }
}
