/*
 * Wraps native clean parameters that only this wrapper owns. destroy deletes them and nulls the
 * field, and both Dispose and the finalizer call it. clone and the copy constructor duplicate the
 * native object, so each wrapper deletes only its own copy.
 */
namespace de.garrotix.doc
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public sealed partial class SignDocCleanParameters : IDisposable
    {
        private unsafe SIGNDOC_CleanParameters* mParameters;

        private unsafe void destroy()
        {
            SIGNDOC_CleanParameters* parameters = this.mParameters;
            if (parameters != null)
            {
                Module1.SIGNDOC_CleanParameters_delete(parameters);
                // A null field makes any later Dispose or finalizer run do nothing.
                this.mParameters = null;
            }
        }

        /// <summary>
        /// Takes its own copy of the native parameters of aSource.
        /// </summary>
        public unsafe SignDocCleanParameters(SignDocCleanParameters aSource)
        {
            this.mParameters = Module1.SIGNDOC_CleanParameters_clone(aSource.mParameters);
            // Prevents aSource from being finalized while the native clone is still reading its
            // parameters.
            GC.KeepAlive(aSource);
            GC.KeepAlive(this);
        }

        internal unsafe SIGNDOC_CleanParameters* op_Implicit()
        {
            return this.mParameters;
        }

        ~SignDocCleanParameters()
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

        public SignDocCleanParameters clone()
        {
            // Same as new SignDocCleanParameters(this).
            return new SignDocCleanParameters(this);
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
