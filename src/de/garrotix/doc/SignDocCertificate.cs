/*
 * Owns a native certificate and deletes it when disposed or finalized, clearing the pointer so
 * repeated disposal does nothing. Instances come either from interop code, which chooses between
 * copying a native certificate and taking it over, or from copying another wrapper. In the second
 * case the native certificate is cloned, so the two wrappers never share one object.
 */
namespace de.garrotix.doc
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public sealed partial class SignDocCertificate : IDisposable
    {
        private unsafe SIGNDOC_Certificate* mCertificate;

        private unsafe void destroy()
        {
            SIGNDOC_Certificate* certificate = this.mCertificate;
            if (certificate != null)
            {
                Module1.SIGNDOC_Certificate_delete(certificate);
                this.mCertificate = null;
            }
        }

        /// <summary>
        /// Takes a copy of aCertificate when aClone is true, else ownership of aCertificate itself.
        /// </summary>
        internal unsafe SignDocCertificate(SIGNDOC_Certificate* aCertificate, [MarshalAs(UnmanagedType.U1)] bool aClone)
        {
            // Either way destroy later deletes whatever pointer is stored, so with aClone false
            // the caller must not delete aCertificate itself.
            this.mCertificate = aClone ? Module1.SIGNDOC_Certificate_clone(aCertificate) : aCertificate;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Takes its own copy of the native certificate of aSource.
        /// </summary>
        public unsafe SignDocCertificate(SignDocCertificate aSource)
        {
            this.mCertificate = Module1.SIGNDOC_Certificate_clone(aSource.mCertificate);
            // Keeps aSource reachable until the clone has been made, so its finalizer cannot
            // delete the certificate being copied.
            GC.KeepAlive(aSource);
            GC.KeepAlive(this);
        }

        internal unsafe SIGNDOC_Certificate* op_Implicit()
        {
            return this.mCertificate;
        }

        ~SignDocCertificate()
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

        /// <summary>
        /// Goes through the copy constructor, so the result holds a separate native certificate.
        /// </summary>
        public SignDocCertificate clone()
        {
            return new SignDocCertificate(this);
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
