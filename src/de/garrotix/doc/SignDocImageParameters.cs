namespace de.garrotix.doc
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public sealed partial class SignDocImageParameters : IDisposable
    {
        /// <summary>
        /// Native parameters; they are deleted only when mOwn is true.
        /// </summary>
        private unsafe SIGNDOC_ImageParameters* mParameters;
        /// <summary>
        /// False when the native object belongs to another owner and must only be dropped, not
        /// deleted.
        /// </summary>
        private bool mOwn;

        private unsafe void destroy()
        {
            SIGNDOC_ImageParameters* parameters = this.mParameters;
            if (parameters != null)
            {
                // A borrowed handle is just forgotten, because its owner still deletes it.
                if (this.mOwn)
                {
                    Module1.SIGNDOC_ImageParameters_delete(this.mParameters);
                }
                this.mParameters = null;
            }
        }

        /// <summary>
        /// aOwn decides whether this wrapper deletes aParameters when it is destroyed.
        /// </summary>
        internal unsafe SignDocImageParameters(SIGNDOC_ImageParameters* aParameters, [MarshalAs(UnmanagedType.U1)] bool aOwn)
        {
            this.mParameters = aParameters;
            this.mOwn = aOwn;
        }

        internal unsafe SIGNDOC_ImageParameters* op_Implicit()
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

        public SignDocImageParameters clone()
        {
            return new SignDocImageParameters(this);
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
