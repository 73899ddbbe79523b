/*
 * Owns a native capture result and exposes its event, button id, sample rate and signature data.
 * The scalar getters each pass the pointer to a native function and keep the wrapper alive for the
 * call. getSignatureData builds its wrapper on first use and caches it in mSigData. That wrapper
 * is created without ownership, so it never deletes the native signature data whose pointer it got
 * from this result.
 */
namespace de.garrotix.doc
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public sealed class SignDocCaptureResult : IDisposable
    {
        private unsafe SIGNDOC_CaptureResult* mCaptureResult;
        /// <summary>
        /// Null until getSignatureData first runs; later calls return this same instance.
        /// </summary>
        internal SignDocSignatureData mSigData;

        private unsafe void destroy()
        {
            SIGNDOC_CaptureResult* result = this.mCaptureResult;
            if (result != null)
            {
                Module1.SIGNDOC_CaptureResult_delete(result);
                this.mCaptureResult = null;
            }
        }

        internal unsafe SIGNDOC_CaptureResult* op_Implicit()
        {
            return this.mCaptureResult;
        }

        ~SignDocCaptureResult()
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

        public unsafe SignDocSignatureData getSignatureData()
        {
            // Caching means every caller shares one wrapper, so one caller disposing it clears the
            // pointer for all of them.
            if (object.ReferenceEquals(this.mSigData, null))
            {    
                SIGNDOC_SignatureData* signatureData = Module1.SIGNDOC_CaptureResult_getSignatureData(this.mCaptureResult);
                // With the flag false, disposing the returned wrapper only forgets its pointer and
                // deletes nothing.
                this.mSigData = new SignDocSignatureData(signatureData, false);
            }
            return this.mSigData;
        }
        public unsafe CaptureEvent getEvent()
        {
            int captureEvent = Module1.SIGNDOC_CaptureResult_getEvent(this.mCaptureResult);
            GC.KeepAlive(this);
            // The native int is cast to CaptureEvent unchecked.
            return (CaptureEvent)captureEvent;
        }
        public unsafe int getButtonId()
        {
            int buttonId = Module1.SIGNDOC_CaptureResult_getButtonId(this.mCaptureResult);
            GC.KeepAlive(this);
            return buttonId;
        }
        public unsafe int getSampleRate()
        {
            int sampleRate = Module1.SIGNDOC_CaptureResult_getSampleRate(this.mCaptureResult);
            GC.KeepAlive(this);
            return sampleRate;
        }

        internal unsafe SignDocCaptureResult(SIGNDOC_CaptureResult* aResult)
        {
            this.mCaptureResult = aResult;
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
