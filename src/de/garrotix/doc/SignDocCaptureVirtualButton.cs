/*
 * Owns a native virtual button object and deletes it through Dispose or the finalizer, clearing
 * the pointer so repeated disposal does nothing. Its coordinate system is read and written
 * directly in native memory rather than through native functions.
 */
namespace de.garrotix.doc
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public sealed class SignDocCaptureVirtualButton : IDisposable
    {
        private unsafe SIGNDOC_CaptureVirtualButton* mCaptureVirtualButton;

        private unsafe void destroy()
        {
            SIGNDOC_CaptureVirtualButton* button = this.mCaptureVirtualButton;
            if (button != null)
            {
                Module1.SIGNDOC_CaptureVirtualButton_delete(button);
                this.mCaptureVirtualButton = null;
            }
        }

        internal unsafe SIGNDOC_CaptureVirtualButton* op_Implicit()
        {
            return this.mCaptureVirtualButton;
        }

        ~SignDocCaptureVirtualButton()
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

        public unsafe CaptureCoordinateSystem getCoordinateSystem()
        {
            // Reads the first int of the native object, so the coordinate system must be that
            // object's first field and the button must not have been disposed.
            return (CaptureCoordinateSystem)(*(int*)this.mCaptureVirtualButton);
        }

        /// <summary>
        /// Writes the enum's int value over the first int of the native object. Any value, named by
        /// the enum or not, is stored as given, and anything holding the same native pointer sees
        /// the change.
        /// </summary>
        public unsafe void setCoordinateSystem(CaptureCoordinateSystem aCoordinateSystem)
        {
            *(int*)this.mCaptureVirtualButton = (int)aCoordinateSystem;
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
