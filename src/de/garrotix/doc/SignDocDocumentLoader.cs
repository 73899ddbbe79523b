namespace de.garrotix.doc
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public sealed partial class SignDocDocumentLoader : IDisposable
    {
        private unsafe SIGNDOC_DocumentLoader* mLoader;

        /// <summary>
        /// Idempotent: nulling the handle after deletion keeps disposal and finalization from
        /// deleting twice.
        /// </summary>
        private unsafe void destroy()
        {
            SIGNDOC_DocumentLoader* loader = this.mLoader;
            if (loader != null)
            {
                Module1.SIGNDOC_DocumentLoader_delete(loader);
                this.mLoader = null;
            }
        }

        private void fail()
        {
            // Wraps the loader's last error message in a document exception; this method never
            // returns normally.
            throw Memory.makeDocumentException(1, this.getErrorMessage());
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
