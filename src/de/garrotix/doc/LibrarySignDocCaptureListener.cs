/*
 * Wraps a native capture listener and forwards samples, events and error messages to it through
 * the SignDocCaptureListener interface. Each forwarding method passes the stored pointer and its
 * arguments to the matching native function, then keeps the wrapper alive until that call returns.
 * gotError first turns the managed message into a native string held in a temporary buffer, which
 * it disposes after the call. The wrapper does not delete the native listener, since destroy and
 * the protected Dispose are empty.
 */
namespace de.garrotix.doc
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    internal class LibrarySignDocCaptureListener : SignDocCaptureListener, IDisposable
    {
        private unsafe SIGNDOC_CaptureListener* mListener;

        private void destroy()
        {
        }

        internal unsafe LibrarySignDocCaptureListener(SIGNDOC_CaptureListener* aListener)
        {
            // The pointer is checked once here, so the forwarding methods never test it again.
            if (aListener == null)
            {
                throw Memory.makeUnexpectedErrorException("aListener must not be null");
            }
            this.mListener = aListener;
        }

        internal unsafe SIGNDOC_CaptureListener* op_Implicit()
        {
            return this.mListener;
        }

        private void @finalize()
        {
            this.destroy();
        }
        private void @finalize_builtin()
        {
            this.destroy();
        }

        public virtual unsafe CaptureListenerReturnValue gotSample(int aX, int aY, int aP, int aT)
        {
            int result = Module1.SIGNDOC_CaptureListener_gotSample(this.mListener, aX, aY, aP, aT);
            GC.KeepAlive(this);
            // The native int is cast straight to the enum with no range check, so a number the
            // enum does not name is passed on unchanged.
            return (CaptureListenerReturnValue)result;
        }
        public virtual unsafe CaptureListenerReturnValue gotEvent(CaptureEvent aEvent, int aButtonId)
        {
            int result = Module1.SIGNDOC_CaptureListener_gotEvent(this.mListener, (int)aEvent, aButtonId);
            GC.KeepAlive(this);
            // Same unchecked cast as gotSample; aEvent itself goes to the native side as its plain
            // int value.
            return (CaptureListenerReturnValue)result;
        }
        public virtual unsafe void gotError(string aMessage)
        {
            UnmanagedArray lMessageBuffer = null;
            // Converts the message to a native string; lMessageBuffer holds the converted memory
            // until it is disposed after the native call.
            sbyte* lMessage = Module1.makeCString(aMessage, ref lMessageBuffer, false);
            Module1.SIGNDOC_CaptureListener_gotError(this.mListener, 1, lMessage);
            // The buffer is disposed only when makeCString filled it in.
            if (lMessageBuffer != null)
            {
                lMessageBuffer.Dispose();
            }
            GC.KeepAlive(this);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
