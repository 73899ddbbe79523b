namespace de.garrotix.doc
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public sealed partial class SignDocCaptureParameters : IDisposable
    {
        /// <summary>
        /// Native capture parameters; they are deleted only when mOwn is true.
        /// </summary>
        private unsafe SIGNDOC_CaptureParameters* mParameters;
        private bool mOwn;

        private unsafe void destroy()
        {
            SIGNDOC_CaptureParameters* parameters = this.mParameters;
            if (parameters != null)
            {
                // Borrowed parameters are only forgotten, because their owner deletes them.
                if (this.mOwn)
                {
                    Module1.SIGNDOC_CaptureParameters_delete(this.mParameters);
                }
                this.mParameters = null;
            }
        }

        internal unsafe SignDocCaptureParameters(SIGNDOC_CaptureParameters* aParameters, [MarshalAs(UnmanagedType.U1)] bool aOwn)
        {
            // Fields are cleared before the null check, so an object that throws here owns nothing
            // and its finalizer deletes nothing.
            this.mParameters = null;
            this.mOwn = false;
            // A null handle is rejected even for borrowed parameters.
            if (aParameters == null)
            {
                throw Memory.makeUnexpectedErrorException("aParameters must not be null");
            }
            this.mParameters = aParameters;
            this.mOwn = aOwn;
        }

        internal unsafe SIGNDOC_CaptureParameters* op_Implicit()
        {
            return this.mParameters;
        }

        private void @finalize()
        {
            this.destroy();
        }
        private void @finalize_builtin()
        {
            this.destroy();
        }

        /// <summary>
        /// Delegates to the copy constructor, so the copy has its own lifetime.
        /// </summary>
        public SignDocCaptureParameters clone()
        {
            return new SignDocCaptureParameters(this);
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
