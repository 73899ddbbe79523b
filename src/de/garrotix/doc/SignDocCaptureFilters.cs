/*
 * Owns one native capture filters object and deletes it when disposed or finalized. destroy clears
 * the pointer after deleting, so a second Dispose, or the finalizer after a Dispose, finds null
 * and does nothing. Dispose also suppresses finalization. op_Implicit lends the raw pointer to
 * interop code without giving up ownership.
 */
namespace de.garrotix.doc
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public sealed class SignDocCaptureFilters : IDisposable
    {
        private unsafe SIGNDOC_CaptureFilters* mFilters;

        private unsafe void destroy()
        {
            SIGNDOC_CaptureFilters* filters = this.mFilters;
            if (filters != null)
            {
                Module1.SIGNDOC_CaptureFilters_delete(filters);
                // Without clearing the field, a repeated Dispose would delete the same native
                // object twice.
                this.mFilters = null;
            }
        }

        internal unsafe SignDocCaptureFilters(SIGNDOC_CaptureFilters* aFilters)
        {
            if (aFilters == null)
            {
                // Refusing null here means destroy and op_Implicit start from a real filters
                // object.
                throw Memory.makeUnexpectedErrorException("aFilters must not be null");
            }
            this.mFilters = aFilters;
        }

        internal unsafe SIGNDOC_CaptureFilters* op_Implicit()
        {
            return this.mFilters;
        }

        ~SignDocCaptureFilters()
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
