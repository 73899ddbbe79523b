/*
 * Holds captured signature data in a native object that the wrapper either owns or borrows, as
 * recorded in mOwn. destroy deletes the native data only when it is owned, then forgets the
 * pointer either way, so disposal can be repeated. Copies made by clone or the copy constructor
 * always own a native clone, so disposing the source does not delete their data.
 */
namespace de.garrotix.doc
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public sealed partial class SignDocSignatureData : IDisposable
    {
        private unsafe SIGNDOC_SignatureData* mSignatureData;
        /// <summary>
        /// False for wrappers such as the one SignDocCaptureResult.getSignatureData returns, which
        /// must not delete the native data.
        /// </summary>
        private bool mOwn;

        private unsafe void destroy()
        {
            SIGNDOC_SignatureData* signatureData = this.mSignatureData;
            if (signatureData != null)
            {
                // Borrowed data is left undeleted; only the pointer is dropped below.
                if (this.mOwn)
                {
                    Module1.SIGNDOC_SignatureData_delete(this.mSignatureData);
                }
                this.mSignatureData = null;
            }
        }

        internal unsafe SignDocSignatureData(SIGNDOC_SignatureData* aSignatureData, [MarshalAs(UnmanagedType.U1)] bool aOwn)
        {
            // Pointer and flag are stored unchecked, exactly as interop code passes them.
            this.mSignatureData = aSignatureData;
            this.mOwn = aOwn;
        }

        /// <summary>
        /// Takes its own copy of the native data of aSource, so the copy is always owned.
        /// </summary>
        public unsafe SignDocSignatureData(SignDocSignatureData aSource)
        {
            this.mSignatureData = Module1.SIGNDOC_SignatureData_clone(aSource.mSignatureData);
            this.mOwn = true;
            // Keeps aSource reachable until the native clone returns, so its finalizer cannot free
            // the data being copied.
            GC.KeepAlive(aSource);
            GC.KeepAlive(this);
        }

        internal unsafe SIGNDOC_SignatureData* op_Implicit()
        {
            return this.mSignatureData;
        }

        ~SignDocSignatureData()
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

        public SignDocSignatureData clone()
        {
            return new SignDocSignatureData(this);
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
