/*
 * Owns a native image, deletes it on Dispose or finalization, and can duplicate it. The internal
 * constructor takes over a pointer from interop code. The copy constructor and clone make a native
 * copy, so each wrapper frees only its own image.
 */
namespace de.garrotix.doc
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public sealed partial class SignDocImage : IDisposable
    {
        private unsafe SIGNDOC_Image* mImage;

        private unsafe void destroy()
        {
            SIGNDOC_Image* image = this.mImage;
            if (image != null)
            {
                Module1.SIGNDOC_Image_delete(image);
                this.mImage = null;
            }
        }

        internal unsafe SignDocImage(SIGNDOC_Image* aImage)
        {
            // Ownership passes here: destroy will delete aImage, so the caller must not.
            this.mImage = aImage;
        }

        /// <summary>
        /// Takes its own copy of the native image of aSource.
        /// </summary>
        public unsafe SignDocImage(SignDocImage aSource)
        {
            this.mImage = Module1.SIGNDOC_Image_clone(aSource.mImage);
            // Holds aSource alive until the native clone returns, so its image cannot be freed
            // mid-copy.
            GC.KeepAlive(aSource);
            GC.KeepAlive(this);
        }

        internal unsafe SIGNDOC_Image* op_Implicit()
        {
            return this.mImage;
        }

        ~SignDocImage()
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

        public SignDocImage clone()
        {
            // Returns an independent image through the copy constructor.
            return new SignDocImage(this);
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
