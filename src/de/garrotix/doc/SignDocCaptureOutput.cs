/*
 * Owns a native capture output object, deletes it through Dispose or the finalizer, and reads its
 * event straight from native memory. destroy nulls the pointer after deleting, so repeated
 * disposal does nothing.
 */
namespace de.garrotix.doc
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public sealed class SignDocCaptureOutput : IDisposable
    {
        private unsafe SIGNDOC_CaptureOutput* mCaptureOutput;

        private unsafe void destroy()
        {
            SIGNDOC_CaptureOutput* output = this.mCaptureOutput;
            if (output != null)
            {
                Module1.SIGNDOC_CaptureOutput_delete(output);
                this.mCaptureOutput = null;
            }
        }

        internal unsafe SIGNDOC_CaptureOutput* op_Implicit()
        {
            return this.mCaptureOutput;
        }

        ~SignDocCaptureOutput()
        {
            this.@finalize();
        }

        private void @finalize()
        {
            this.destroy();
        }
        private void @finalize_builtin()
        {
            this.destroy();
        }

        public unsafe CaptureEvent getEvent()
        {
            // Reads the int at the very start of the native object instead of calling a native
            // getter. This depends on the event being the first field of that layout, and the
            // method must not be called after Dispose has nulled the pointer.
            return (CaptureEvent)(*(int*)this.mCaptureOutput);
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            this.destroy();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
