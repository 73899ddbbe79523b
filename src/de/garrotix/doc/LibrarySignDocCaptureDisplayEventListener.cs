/*
 * Wraps a native display event listener so managed callers can pass resized and moved
 * notifications to it through the SignDocCaptureDisplayEventListener interface. The constructor
 * stores a non-null pointer, each notification hands that pointer to the matching native function,
 * and op_Implicit gives the pointer back to other interop code. The wrapper frees nothing itself,
 * since destroy and the protected Dispose have empty bodies.
 */
namespace de.garrotix.doc
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    internal class LibrarySignDocCaptureDisplayEventListener : SignDocCaptureDisplayEventListener, IDisposable
    {
        private unsafe SIGNDOC_CaptureDisplayEventListener* mListener;

        private void destroy()
        {
        }

        internal unsafe LibrarySignDocCaptureDisplayEventListener(SIGNDOC_CaptureDisplayEventListener* aListener)
        {
            // A null pointer is refused here, so every later native call receives a real listener.
            if (aListener == null)
            {
                throw Memory.makeUnexpectedErrorException("aListener must not be null");
            }
            this.mListener = aListener;
        }

        internal unsafe SIGNDOC_CaptureDisplayEventListener* op_Implicit()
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

        public virtual unsafe void resized()
        {
            Module1.SIGNDOC_CaptureDisplayEventListener_resized(this.mListener);
            // Keeps the wrapper reachable until the native call has returned, so it cannot be
            // collected while mListener is in use.
            GC.KeepAlive(this);
        }
        public virtual unsafe void moved()
        {
            Module1.SIGNDOC_CaptureDisplayEventListener_moved(this.mListener);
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
