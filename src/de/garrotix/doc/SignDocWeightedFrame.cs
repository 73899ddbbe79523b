/*
 * Wraps a native weighted frame and reads its width, height, x1, y1, x2, y2 and weight. Each
 * getter passes the pointer to the matching native function and keeps the wrapper alive until the
 * call returns, so a finalizer cannot delete the frame mid-call. The wrapper always deletes the
 * pointer it holds, whether it cloned the frame at construction or took it over, and then clears
 * the pointer so repeated disposal does nothing.
 */
namespace de.garrotix.doc
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public sealed class SignDocWeightedFrame : IDisposable
    {
        private unsafe SIGNDOC_WeightedFrame* mWeightedFrame;

        private unsafe void destroy()
        {
            SIGNDOC_WeightedFrame* frame = this.mWeightedFrame;
            if (frame != null)
            {
                Module1.SIGNDOC_WeightedFrame_delete(frame);
                this.mWeightedFrame = null;
            }
        }

        /// <summary>
        /// Takes a copy of aFrame when aClone is true, else ownership of aFrame itself.
        /// </summary>
        internal unsafe SignDocWeightedFrame(SIGNDOC_WeightedFrame* aFrame, [MarshalAs(UnmanagedType.U1)] bool aClone)
        {
            // Because destroy deletes whatever is stored here, a caller passing false must not
            // delete aFrame itself.
            this.mWeightedFrame = aClone ? Module1.SIGNDOC_WeightedFrame_clone(aFrame) : aFrame;
            GC.KeepAlive(this);
        }

        internal unsafe SIGNDOC_WeightedFrame* op_Implicit()
        {
            return this.mWeightedFrame;
        }

        ~SignDocWeightedFrame()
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

        public unsafe int getWidth()
        {
            int width = Module1.SIGNDOC_WeightedFrame_getWidth(this.mWeightedFrame);
            GC.KeepAlive(this);
            return width;
        }
        public unsafe int getHeight()
        {
            int height = Module1.SIGNDOC_WeightedFrame_getHeight(this.mWeightedFrame);
            GC.KeepAlive(this);
            return height;
        }
        public unsafe int getX1()
        {
            int x1 = Module1.SIGNDOC_WeightedFrame_getX1(this.mWeightedFrame);
            GC.KeepAlive(this);
            return x1;
        }
        public unsafe int getY1()
        {
            int y1 = Module1.SIGNDOC_WeightedFrame_getY1(this.mWeightedFrame);
            GC.KeepAlive(this);
            return y1;
        }
        public unsafe int getX2()
        {
            int x2 = Module1.SIGNDOC_WeightedFrame_getX2(this.mWeightedFrame);
            GC.KeepAlive(this);
            return x2;
        }
        public unsafe int getY2()
        {
            int y2 = Module1.SIGNDOC_WeightedFrame_getY2(this.mWeightedFrame);
            GC.KeepAlive(this);
            return y2;
        }
        public unsafe double getWeight()
        {
            // The weight is the native double returned unchanged.
            double weight = Module1.SIGNDOC_WeightedFrame_getWeight(this.mWeightedFrame);
            GC.KeepAlive(this);
            return weight;
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The disposing flag is not read, so Dispose and the finalizer release the frame the
            // same way.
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
