/*
 * Owns a native document loader and turns its file loads into managed documents. loadFromFile
 * converts the path to a native string, asks the loader for a document and wraps the result. When
 * no wrapper comes back, fail reads the loader's last error message and throws it as a document
 * exception. destroy deletes the loader once and clears the pointer for both Dispose and the
 * finalizer.
 */
namespace de.garrotix.doc
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public sealed partial class SignDocDocumentLoader : IDisposable
    {
        private unsafe SIGNDOC_DocumentLoader* mLoader;

        private unsafe void destroy()
        {
            SIGNDOC_DocumentLoader* loader = this.mLoader;
            if (loader != null)
            {
                Module1.SIGNDOC_DocumentLoader_delete(loader);
                this.mLoader = null;
            }
        }

        /// <summary>
        /// A new native loader owned by this wrapper.
        /// </summary>
        public unsafe SignDocDocumentLoader()
        {
            this.mLoader = Module1.SIGNDOC_DocumentLoader_new();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Loads the document stored in the file aPath; a failure raises the loader's error.
        /// </summary>
        public unsafe SignDocDocument loadFromFile(string aPath)
        {
            UnmanagedArray lPathBuffer = null;
            sbyte* lPath = Module1.makeCString(aPath, ref lPathBuffer, false);
            SignDocDocument document = Memory.makeManagedDocument(Module1.SIGNDOC_DocumentLoader_loadFromFile(this.mLoader, lPath));
            // A null wrapper is the only failure signal checked here.
            if (object.ReferenceEquals(document, null))
            {
                // fail always throws, so the return below is reached only with a loaded document.
                this.fail();
            }
            GC.KeepAlive(this);
            return document;
        }

        /// <summary>
        /// The message of the loader's last failure.
        /// </summary>
        public unsafe string getErrorMessage()
        {
            // The native error text is copied into a managed string, and the wrapper is kept alive
            // while the native side is read.
            string message = Memory.makeFromCString(Module1.SIGNDOC_DocumentLoader_getErrorMessage(this.mLoader));
            GC.KeepAlive(this);
            return message;
        }

        private void fail()
        {
            // Every load failure is reported under InvalidArgument whatever its cause; only the
            // message tells failures apart.
            throw Memory.makeDocumentException((int)ErrorCode.InvalidArgument, this.getErrorMessage());
        }

        ~SignDocDocumentLoader()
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
