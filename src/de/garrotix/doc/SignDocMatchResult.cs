/*
 * Owns a native match result and deletes it on Dispose or finalization, clearing the pointer so
 * repeated disposal does nothing. Copying is shut off: the only copy constructor is private and
 * throws.
 */
namespace de.garrotix.doc
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public sealed class SignDocMatchResult : IDisposable
    {
        private unsafe SIGNDOC_MatchResult* mResult;

        private unsafe void destroy()
        {
            SIGNDOC_MatchResult* result = this.mResult;
            if (result != null)
            {
                Module1.SIGNDOC_MatchResult_delete(result);
                this.mResult = null;
            }
        }

        internal unsafe SignDocMatchResult(SIGNDOC_MatchResult* aResult)
        {
            // Takes over aResult, which destroy deletes later.
            this.mResult = aResult;
        }
        private unsafe SignDocMatchResult(SignDocMatchResult aSource)
        {
            // The pointer is cleared before the throw, so the finalizer of the abandoned object
            // deletes nothing.
            this.mResult = null;
            throw Memory.makeUnexpectedErrorException("copy constructor not available");
        }

        internal unsafe SIGNDOC_MatchResult* op_Implicit()
        {
            return this.mResult;
        }

        ~SignDocMatchResult()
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
