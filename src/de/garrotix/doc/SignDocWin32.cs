/*
 * Wraps native SignDoc library objects in managed classes, one per native type, each holding a
 * single pointer that it passes to Module1 functions. Most wrappers own their pointer. A
 * constructor adopts it, clones it or, for text clusters, adds a reference to it. Dispose or the
 * finalizer later deletes or unreferences it and sets the field to null, so a second release does
 * nothing. Most getters pass the pointer to a native call, convert C strings through Memory, and
 * then call GC.KeepAlive so the finalizer cannot free the pointer while the call is still using
 * it. The internal operator_NativeType lends the raw pointer to other code in the assembly without
 * giving up ownership.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace de.garrotix.doc {
    /// <summary>
    /// Shares a reference-counted native text cluster. Each wrapper that holds the pointer owns
    /// exactly one reference and gives it back in destroy. Several wrappers, such as one returned
    /// by getCluster and a copy of it, can therefore hold the same cluster, and each one's disposal
    /// removes only its own reference.
    /// </summary>
    public sealed class SignDocTextCluster: IDisposable {
        /// <summary>
        /// Null once this wrapper's reference has been given back.
        /// </summary>
        private unsafe SIGNDOC_TextCluster* mTextCluster;

        /// <summary>
        /// With aAddRef true the wrapper takes a new reference of its own and leaves the caller's
        /// reference untouched, as getCluster does. With false it adopts a reference the caller
        /// already holds, so the caller must not remove that reference again. A null pointer is
        /// stored as is and no reference is taken.
        /// </summary>
        unsafe internal SignDocTextCluster(SIGNDOC_TextCluster* aTextCluster, bool aAddRef) {
            this.mTextCluster = aTextCluster;
            if (this.mTextCluster != null && aAddRef) Module1.SIGNDOC_TextCluster_addReference(this.mTextCluster);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Shares aSource's cluster and adds one reference, so disposing either wrapper leaves the
        /// other usable. With a null source pointer both wrappers hold null and nothing is counted.
        /// </summary>
        unsafe public SignDocTextCluster(SignDocTextCluster aSource) {
            this.mTextCluster = aSource.mTextCluster;
            if (this.mTextCluster != null) Module1.SIGNDOC_TextCluster_addReference(this.mTextCluster);
            GC.KeepAlive(this);
        }
        unsafe private SignDocTextCluster() {
            mTextCluster = null;
        }
        /// <summary>
        /// Removes exactly this wrapper's reference and clears the field. Dispose followed by the
        /// finalizer, or two Dispose calls, therefore removes it only once.
        /// </summary>
        unsafe private void destroy() {
            if (this.mTextCluster != null) {
                Module1.SIGNDOC_TextCluster_removeReference(this.mTextCluster);
                this.mTextCluster = null;
            }
        }

        /// <summary>
        /// Lends the pointer without adding a reference, so the caller must keep this wrapper alive
        /// and undisposed while using it.
        /// </summary>
        unsafe internal SIGNDOC_TextCluster* operator_NativeType() {
            return this.mTextCluster;
        }

        unsafe public string getText() {
            // The native text arrives as a C string and is turned into a managed string before the
            // wrapper stops being protected.
            string lResult = Memory.makeFromCString(Module1.SIGNDOC_TextCluster_getText(this.mTextCluster));
            // Keeps this wrapper reachable until the native call has returned. Without it the
            // finalizer could run destroy and drop the reference while the call still reads the
            // cluster.
            GC.KeepAlive(this);
            return lResult;
        }

        unsafe public int getPage() {
            int lResult = Module1.SIGNDOC_TextCluster_getPage(this.mTextCluster);
            GC.KeepAlive(this);
            return lResult;
        }

        unsafe public int getUnicodeDirection() {
            int lResult = Module1.SIGNDOC_TextCluster_getUnicodeDirection(this.mTextCluster);
            GC.KeepAlive(this);
            return lResult;
        }

        unsafe public int getNumberOfGlyphs() {
            int lResult = Module1.SIGNDOC_TextCluster_getNumberOfGlyphs(this.mTextCluster);
            GC.KeepAlive(this);
            return lResult;
        }

        /// <summary>
        /// aIndex reaches the native call without any range check here; getNumberOfGlyphs gives the
        /// count to index against. The other per-glyph getters do the same.
        /// </summary>
        unsafe public int getGlyphPage(int aIndex) {
            int lResult = Module1.SIGNDOC_TextCluster_getGlyphPage(this.mTextCluster, aIndex);
            GC.KeepAlive(this);
            return lResult;
        }

        unsafe public int getGlyphTextRenderingMode(int aIndex) {
            int lResult = Module1.SIGNDOC_TextCluster_getGlyphTextRenderingMode(this.mTextCluster, aIndex);
            GC.KeepAlive(this);
            return lResult;
        }

        unsafe public double getGlyphFontSize(int aIndex) {
            double lResult = Module1.SIGNDOC_TextCluster_getGlyphFontSize(this.mTextCluster, aIndex);
            GC.KeepAlive(this);
            return lResult;
        }

        unsafe public double getGlyphAdvanceWidth(int aIndex) {
            double lResult = Module1.SIGNDOC_TextCluster_getGlyphAdvanceWidth(this.mTextCluster, aIndex);
            GC.KeepAlive(this);
            return lResult;
        }

        /// <summary>
        /// The finalizer takes the same path as Dispose, because the only resource is the native
        /// reference.
        /// </summary>
        ~SignDocTextCluster() {
            this.Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose(bool aDisposing) {
            if (aDisposing) {
                this.destroy();
                return;
            }
            this.destroy();
        }

        public void Dispose() {
            this.Dispose(true);
            // After an explicit Dispose the finalizer has nothing left to do, so it is suppressed.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
    /// <summary>
    /// Owns one native find-text occurrence and deletes it on disposal. Its clusters are handed out
    /// as separately counted SignDocTextCluster wrappers.
    /// </summary>
    public sealed class SignDocFindTextOccurrence: IDisposable {
        private unsafe SIGNDOC_FindTextOccurrence* mOccurrence;

        /// <summary>
        /// Takes a copy of aOccurrence when aClone is true, else ownership of aOccurrence itself.
        /// </summary>
        unsafe internal SignDocFindTextOccurrence(SIGNDOC_FindTextOccurrence* aOccurrence, bool aClone) {
            // Either way, destroy later deletes whatever pointer ends up stored here.
            this.mOccurrence = aClone ? Module1.SIGNDOC_FindTextOccurrence_clone(aOccurrence) : aOccurrence;
            GC.KeepAlive(this);
        }

        unsafe internal SIGNDOC_FindTextOccurrence* operator_NativeType() {
            return this.mOccurrence;
        }

        unsafe private void destroy() {
            if (this.mOccurrence != null) {
                Module1.SIGNDOC_FindTextOccurrence_delete(this.mOccurrence);
                this.mOccurrence = null;
            }
        }

        unsafe public int getNumberOfClusters() {
            int lResult = Module1.SIGNDOC_FindTextOccurrence_getNumberOfClusters(this.mOccurrence);
            GC.KeepAlive(this);
            return lResult;
        }

        unsafe public SignDocTextCluster getCluster(int aIndex) {
            // The pointer is borrowed from the occurrence. The wrapper built below takes its own
            // reference, which it gives back on its own disposal, independently of this
            // occurrence.
            SIGNDOC_TextCluster* lCluster = Module1.SIGNDOC_FindTextOccurrence_getCluster(this.mOccurrence, aIndex);
            // A null native result becomes a null return rather than a wrapper around null.
            SignDocTextCluster lResult = (lCluster == null) ? null : new SignDocTextCluster(lCluster, true);
            GC.KeepAlive(this);
            return lResult;
        }

        unsafe public int getPage() {
            int lResult = Module1.SIGNDOC_FindTextOccurrence_getPage(this.mOccurrence);
            GC.KeepAlive(this);
            return lResult;
        }

        unsafe public int getUnicodeDirection() {
            int lResult = Module1.SIGNDOC_FindTextOccurrence_getUnicodeDirection(this.mOccurrence);
            GC.KeepAlive(this);
            return lResult;
        }

        ~SignDocFindTextOccurrence() {
            this.Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose(bool aDisposing) {
            if (aDisposing) {
                this.destroy();
                return;
            }
            this.destroy();
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
    /// <summary>
    /// Owns a native text iterator that only other code in the assembly can supply, through the
    /// internal constructor. The public constructor leaves the pointer null, so disposing such an
    /// instance deletes nothing.
    /// </summary>
    public sealed class SignDocTextIterator: IDisposable {
        private unsafe SIGNDOC_TextIterator* mTextIterator;

        unsafe public SignDocTextIterator() {
            mTextIterator = null;
        }

        /// <summary>
        /// Adopts aTextIterator without copying it or checking it for null; this wrapper becomes
        /// the one that deletes it.
        /// </summary>
        unsafe internal SignDocTextIterator(SIGNDOC_TextIterator* aTextIterator) {
            this.mTextIterator = aTextIterator;
        }

        /// <summary>
        /// Copying is refused because this constructor always throws: two wrappers deleting one
        /// iterator would free it twice.
        /// </summary>
        unsafe private SignDocTextIterator(SignDocTextIterator aSource) {
            mTextIterator = null;
            throw Memory.makeUnexpectedErrorException("copy constructor not available");
        }

        unsafe internal SIGNDOC_TextIterator* operator_NativeType() {
            return this.mTextIterator;
        }

        unsafe private void destroy() {
            if (this.mTextIterator != null) {
                Module1.SIGNDOC_TextIterator_delete(this.mTextIterator);
                this.mTextIterator = null;
            }
        }

        ~SignDocTextIterator() {
            this.Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose(bool aDisposing) {
            if (aDisposing) {
                this.destroy();
                return;
            }
            this.destroy();
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
    /// <summary>
    /// Owns a native page-label range and deletes it on disposal. Like the iterator, it adopts its
    /// pointer without a null check and cannot be copied.
    /// </summary>
    public sealed class SignDocPageLabelRange: IDisposable {
        private unsafe SIGNDOC_PageLabelRange* mPageLabelRange;

        unsafe public SignDocPageLabelRange() {
            mPageLabelRange = null;
        }

        unsafe internal SignDocPageLabelRange(SIGNDOC_PageLabelRange* aPageLabelRange) {
            this.mPageLabelRange = aPageLabelRange;
        }

        /// <summary>
        /// Always throws, so no second wrapper can take over the same range and delete it again.
        /// </summary>
        unsafe private SignDocPageLabelRange(SignDocPageLabelRange aSource) {
            mPageLabelRange = null;
            throw Memory.makeUnexpectedErrorException("copy constructor not available");
        }

        unsafe internal SIGNDOC_PageLabelRange* operator_NativeType() {
            return this.mPageLabelRange;
        }

        unsafe private void destroy() {
            if (this.mPageLabelRange != null) {
                Module1.SIGNDOC_PageLabelRange_delete(this.mPageLabelRange);
                this.mPageLabelRange = null;
            }
        }

        unsafe public int getFirstPage() {
            int lResult = Module1.SIGNDOC_PageLabelRange_getFirstPage(this.mPageLabelRange);
            GC.KeepAlive(this);
            return lResult;
        }

        unsafe public int getLastPage() {
            int lResult = Module1.SIGNDOC_PageLabelRange_getLastPage(this.mPageLabelRange);
            GC.KeepAlive(this);
            return lResult;
        }

        unsafe public string getStyle() {
            // The style is converted from a C string into a managed string while this wrapper is
            // still kept alive.
            string lResult = Memory.makeFromCString(Module1.SIGNDOC_PageLabelRange_getStyle(this.mPageLabelRange));
            GC.KeepAlive(this);
            return lResult;
        }

        unsafe public int getStart() {
            int lResult = Module1.SIGNDOC_PageLabelRange_getStart(this.mPageLabelRange);
            GC.KeepAlive(this);
            return lResult;
        }

        ~SignDocPageLabelRange() {
            this.Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose(bool aDisposing) {
            if (aDisposing) {
                this.destroy();
                return;
            }
            this.destroy();
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
    /// <summary>
    /// Owns native text-field attributes. Every constructor funnels through the pointer
    /// constructor, so a null result from the native new or clone call is reported as an exception
    /// instead of being wrapped.
    /// </summary>
    public sealed class SignDocTextFieldAttributes: IDisposable {
        private unsafe SIGNDOC_TextFieldAttributes* mTextFieldAttributes;

        unsafe internal SignDocTextFieldAttributes(SIGNDOC_TextFieldAttributes* aTextFieldAttributes) {
            this.mTextFieldAttributes = aTextFieldAttributes;
            // The field is stored before the check. If the exception is thrown, the finalizer
            // still runs on the half-built object, and destroy then sees null and does nothing.
            if (aTextFieldAttributes == null) {
                throw Memory.makeUnexpectedErrorException("aTextFieldAttributes must not be NULL");
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// New native attributes owned by this wrapper.
        /// </summary>
        unsafe internal SignDocTextFieldAttributes() : this(Module1.SIGNDOC_TextFieldAttributes_new()) {
        }

        /// <summary>
        /// Takes its own copy of the native attributes of aSource.
        /// </summary>
        unsafe internal SignDocTextFieldAttributes(SignDocTextFieldAttributes aSource) : this(Module1.SIGNDOC_TextFieldAttributes_clone(aSource.mTextFieldAttributes)) {
            // The chained clone call has already read aSource's pointer. KeepAlive stops aSource
            // from being finalized, and its attributes deleted, before that clone has finished.
            GC.KeepAlive(aSource);
        }

        unsafe internal SIGNDOC_TextFieldAttributes* operator_NativeType() {
            return this.mTextFieldAttributes;
        }

        unsafe private void destroy() {
            if (this.mTextFieldAttributes != null) {
                Module1.SIGNDOC_TextFieldAttributes_delete(this.mTextFieldAttributes);
                this.mTextFieldAttributes = null;
            }
        }

        ~SignDocTextFieldAttributes() {
            this.Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose(bool aDisposing) {
            if (aDisposing) {
                this.destroy();
                return;
            }
            this.destroy();
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        public SignDocTextFieldAttributes clone() {
            // The copy is made by Memory.createTextFieldAttributes and not by the internal copy
            // constructor in this class.
            SignDocTextFieldAttributes lResult = Memory.createTextFieldAttributes(this);
            GC.KeepAlive(this);
            return lResult;
        }
    }
    /// <summary>
    /// Owns one native form field and deletes it on disposal. Like the occurrence wrapper, it
    /// either clones the native pointer or adopts it.
    /// </summary>
    public sealed class SignDocField: IDisposable {
        private unsafe SIGNDOC_Field* mField;

        /// <summary>
        /// Takes a copy of aField when aClone is true, else ownership of aField itself.
        /// </summary>
        unsafe internal SignDocField(SIGNDOC_Field* aField, bool aClone) {
            // There is no null check: a null aField with aClone false gives an empty wrapper whose
            // destroy does nothing.
            this.mField = aClone ? Module1.SIGNDOC_Field_clone(aField) : aField;
            GC.KeepAlive(this);
        }

        unsafe internal SIGNDOC_Field* operator_NativeType() {
            return this.mField;
        }

        unsafe private void destroy() {
            if (this.mField != null) {
                Module1.SIGNDOC_Field_delete(this.mField);
                this.mField = null;
            }
        }

        ~SignDocField() {
            this.Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose(bool aDisposing) {
            if (aDisposing) {
                this.destroy();
                return;
            }
            this.destroy();
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
    public sealed partial class SignDocOutputStream: IDisposable {
        /// <summary>
        /// The native stream that close releases; it is null until assigned and null again after
        /// close.
        /// </summary>
        private unsafe SIGNDOC_OutputStream* mOutputStream;
        /// <summary>
        /// The managed stream given to the constructor, kept by reference only.
        /// </summary>
        private System.IO.Stream mStream;

        /// <summary>
        /// Wraps aStream, which the wrapper hands back through getStream and never closes.
        /// </summary>
        public SignDocOutputStream(System.IO.Stream aStream) {
            this.mStream = aStream;
        }

        /// <summary>
        /// Releases the native stream, if one is held; a second call does nothing.
        /// </summary>
        unsafe public void close() {
            if (this.mOutputStream != null) {
                Module1.SIGNDOC_OutputStream_delete(this.mOutputStream);
                this.mOutputStream = null;
            }
            GC.KeepAlive(this);
        }

        unsafe internal SIGNDOC_OutputStream* operator_NativeType() {
            return this.mOutputStream;
        }

        ~SignDocOutputStream() {
            this.Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose(bool aDisposing) {
            if (aDisposing) {
                this.close();
                return;
            }
            this.close();
        }

        public System.IO.Stream getStream() {
            System.IO.Stream lResult = this.mStream;
            GC.KeepAlive(this);
            return lResult;
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
    /// <summary>
    /// Borrows a native source pointer without owning it. The class has no destroy or finalizer, so
    /// the code that supplied the pointer stays responsible for freeing it and for keeping it valid
    /// while fetch is called.
    /// </summary>
    sealed class LibrarySource: Source {
        private unsafe SIGNDOC_Source* mSource;

        unsafe internal LibrarySource(SIGNDOC_Source* aSource) {
            this.mSource = aSource;
        }

        unsafe internal SIGNDOC_Source* operator_NativeType() {
            return this.mSource;
        }

        /// <summary>
        /// The engine hands out at most aMaxSize bytes of the source; the result is a managed copy.
        /// </summary>
        unsafe public byte[] fetch(int aMaxSize) {
            // lSize is passed by address and receives the number of bytes the native call
            // returned. It starts at 0, so the conversion sees zero if nothing is written.
            uint lSize = 0;
            byte* lData = Module1.SIGNDOC_Source_fetch(this.mSource, aMaxSize, &lSize);
            // The conversion happens before KeepAlive ends the protection, so the native buffer is
            // read while the source is still reachable.
            byte[] lResult = Memory.convertToByteArray(lData, lSize);
            GC.KeepAlive(this);
            return lResult;
        }
    }
    /// <summary>
    /// Owns a native watermark. The constructor rejects null, so a live wrapper holds a pointer
    /// until it is disposed.
    /// </summary>
    public sealed class SignDocWatermark: IDisposable {
        private unsafe SIGNDOC_Watermark* mWatermark;

        unsafe internal SIGNDOC_Watermark* operator_NativeType() {
            return this.mWatermark;
        }

        unsafe private void destroy() {
            if (this.mWatermark != null) {
                Module1.SIGNDOC_Watermark_delete(this.mWatermark);
                this.mWatermark = null;
            }
        }

        unsafe internal SignDocWatermark(SIGNDOC_Watermark* aWatermark) {
            this.mWatermark = aWatermark;
            // The check runs after assignment; on failure the stored null makes the finalizer's
            // destroy do nothing.
            if (aWatermark == null) {
                throw Memory.makeUnexpectedErrorException("aWatermark must not be NULL");
            }
            GC.KeepAlive(this);
        }

        ~SignDocWatermark() {
            this.Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose(bool aDisposing) {
            if (aDisposing) {
                this.destroy();
                return;
            }
            this.destroy();
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
    /// <summary>
    /// Owns a native property with the same rule: null is rejected on construction, and the pointer
    /// is deleted once on disposal.
    /// </summary>
    public sealed class SignDocProperty: IDisposable {
        private unsafe SIGNDOC_Property* mProperty;

        unsafe internal SignDocProperty(SIGNDOC_Property* aProperty) {
            this.mProperty = aProperty;
            if (aProperty == null) {
                throw Memory.makeUnexpectedErrorException("aProperty must not be NULL");
            }
            GC.KeepAlive(this);
        }

        unsafe internal SIGNDOC_Property* operator_NativeType() {
            return this.mProperty;
        }

        unsafe private void destroy() {
            if (this.mProperty != null) {
                Module1.SIGNDOC_Property_delete(this.mProperty);
                this.mProperty = null;
            }
        }

        ~SignDocProperty() {
            this.Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose(bool aDisposing) {
            if (aDisposing) {
                this.destroy();
                return;
            }
            this.destroy();
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
    /// <summary>
    /// Owns native render output and deletes it on disposal.
    /// </summary>
    public sealed class SignDocRenderOutput: IDisposable {
        private unsafe SIGNDOC_RenderOutput* mRenderOutput;

        unsafe internal SIGNDOC_RenderOutput* operator_NativeType() {
            return this.mRenderOutput;
        }

        unsafe private void destroy() {
            if (this.mRenderOutput != null) {
                Module1.SIGNDOC_RenderOutput_delete(this.mRenderOutput);
                this.mRenderOutput = null;
            }
        }

        ~SignDocRenderOutput() {
            this.Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose(bool aDisposing) {
            if (aDisposing) {
                this.destroy();
                return;
            }
            this.destroy();
        }

        unsafe public int getWidth() {
            // Reads the width straight from the first int at the start of the native record rather
            // than through a Module1 call.
            return *((int*)this.mRenderOutput);
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
    /// <summary>
    /// Wraps a native time stamper that it checks for null but never deletes. The class is not
    /// IDisposable, so the stamper's lifetime belongs to the code that created it.
    /// </summary>
    public sealed class TimeStamper {
        private unsafe SIGNDOC_TimeStamper* mStamper;

        unsafe internal TimeStamper(SIGNDOC_TimeStamper* aStamper) {
            this.mStamper = aStamper;
            if (aStamper == null) {
                throw Memory.makeUnexpectedErrorException("aStamper must not be NULL");
            }
            GC.KeepAlive(this);
        }

        unsafe internal SIGNDOC_TimeStamper* operator_NativeType() {
            return this.mStamper;
        }

        unsafe public string getHashAlgorithmOID() {
            // Both OID getters and getErrorMessage convert the native C string into a managed
            // string while this wrapper is kept alive.
            string lResult = Memory.makeFromCString(Module1.SIGNDOC_TimeStamper_getHashAlgorithmOID(this.mStamper));
            GC.KeepAlive(this);
            return lResult;
        }

        unsafe public string getFallbackHashAlgorithmOID() {
            string lResult = Memory.makeFromCString(Module1.SIGNDOC_TimeStamper_getFallbackHashAlgorithmOID(this.mStamper));
            GC.KeepAlive(this);
            return lResult;
        }

        unsafe public void stop() {
            // Forwards the stop request to the native stamper; no result comes back here.
            Module1.SIGNDOC_TimeStamper_stop(this.mStamper);
            GC.KeepAlive(this);
        }

        unsafe public string getErrorMessage() {
            string lResult = Memory.makeFromCString(Module1.SIGNDOC_TimeStamper_getErrorMessage(this.mStamper));
            GC.KeepAlive(this);
            return lResult;
        }
    }
    /// <summary>
    /// Holds one text item entirely as managed values: the string, its text group, horizontal
    /// alignment and direction. No native object is involved.
    /// </summary>
    public sealed class SignDocTextItem: IDisposable {
        private string mItem;
        private TextGroup mGroup;
        private SignatureParametersHAlignment mHAlignment;
        private TextItemDirection mDirection;

        ~SignDocTextItem() {
            this.Dispose(false);
        }

        /// <summary>
        /// Copies all four fields. The string is shared, which is harmless because strings are
        /// immutable.
        /// </summary>
        public SignDocTextItem(SignDocTextItem aSource) {
            this.mItem = aSource.mItem;
            this.mGroup = aSource.mGroup;
            this.mHAlignment = aSource.mHAlignment;
            this.mDirection = aSource.mDirection;
        }

        public SignDocTextItem(string aItem, TextGroup aGroup, SignatureParametersHAlignment aHAlignment, TextItemDirection aDirection) {
            this.mItem = aItem;
            this.mGroup = aGroup;
            this.mHAlignment = aHAlignment;
            this.mDirection = aDirection;
        }

        public string getItem() {
            return this.mItem;
        }

        public TextGroup getGroup() {
            return this.mGroup;
        }

        public SignatureParametersHAlignment getHAlignment() {
            return this.mHAlignment;
        }

        public TextItemDirection getDirection() {
            return this.mDirection;
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose(bool aDisposing) {
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
    public sealed partial class SignDocRenderParameters: IDisposable {
        /// <summary>
        /// Owns native render parameters. clone and the public copy constructor give each copy its
        /// own native object, so disposing one never affects the other.
        /// </summary>
        private unsafe SIGNDOC_RenderParameters* mParameters;

        unsafe internal SignDocRenderParameters(SIGNDOC_RenderParameters* aParameters) {
            this.mParameters = aParameters;
            if (aParameters == null) {
                throw Memory.makeUnexpectedErrorException("aParameters must not be NULL");
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Takes its own copy of the native parameters of aSource.
        /// </summary>
        unsafe public SignDocRenderParameters(SignDocRenderParameters aSource) : this(Module1.SIGNDOC_RenderParameters_clone(aSource.mParameters)) {
            // Keeps aSource alive until the native clone has finished reading its pointer.
            GC.KeepAlive(aSource);
        }

        unsafe internal SIGNDOC_RenderParameters* operator_NativeType() {
            return this.mParameters;
        }

        unsafe private void destroy() {
            if (this.mParameters != null) {
                Module1.SIGNDOC_RenderParameters_delete(this.mParameters);
                this.mParameters = null;
            }
        }

        ~SignDocRenderParameters() {
            this.Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose(bool aDisposing) {
            if (aDisposing) {
                this.destroy();
                return;
            }
            this.destroy();
        }

        public SignDocRenderParameters clone() {
            // Goes through the copy constructor, so a null native clone throws the same exception
            // as the pointer constructor.
            SignDocRenderParameters lResult = new SignDocRenderParameters(this);
            GC.KeepAlive(this);
            return lResult;
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
    /// <summary>
    /// Owns native signature parameters together with seven native wrapper objects: DSA, ECDSA, RSA
    /// and PKCS7 signing, user time stamper, certificate picker and password provider. destroy
    /// releases all of them in one pass.
    /// </summary>
    public sealed class SignDocSignatureParameters: IDisposable {
        private unsafe SIGNDOC_SignatureParameters* mParameters;
        /// <summary>
        /// Each wrapper pointer is null until a wrapper is attached. destroy frees it in two steps
        /// and clears it.
        /// </summary>
        private unsafe SignDSAWrapper* mSignDSAWrapper;
        private unsafe SignECDSAWrapper* mSignECDSAWrapper;
        private unsafe SignRSAWrapper* mSignRSAWrapper;
        private unsafe SignPKCS7Wrapper* mSignPKCS7Wrapper;
        private unsafe UserTimeStamperWrapper* mUserTimeStamperWrapper;
        private unsafe CertificatePickerWrapper* mCertificatePickerWrapper;
        private unsafe PasswordProviderWrapper* mPasswordProviderWrapper;
        private SignDSA mSignDSA;
        private SignECDSA mSignECDSA;
        private SignRSA mSignRSA;
        private SignPKCS7 mSignPKCS7;
        private UserTimeStamper mUserTimeStamper;
        private CertificatePicker mCertificatePicker;
        private PasswordProvider mPasswordProvider;

        unsafe internal SignDocSignatureParameters(SIGNDOC_SignatureParameters* aParameters) {
            // The wrapper pointers are cleared before the null check, so if the exception is
            // thrown the finalizer's destroy finds nothing to free.
            this.mSignDSAWrapper = null;
            this.mSignECDSAWrapper = null;
            this.mSignRSAWrapper = null;
            this.mSignPKCS7Wrapper = null;
            this.mUserTimeStamperWrapper = null;
            this.mCertificatePickerWrapper = null;
            this.mPasswordProviderWrapper = null;
            if (aParameters == null) {
                throw Memory.makeUnexpectedErrorException("aParameters must not be null");
            }
            // Assigned only after the check, so a rejected pointer is never stored.
            this.mParameters = aParameters;
        }

        unsafe internal SIGNDOC_SignatureParameters* operator_NativeType() {
            return this.mParameters;
        }

        /// <summary>
        /// Public, so callers can release everything before disposal. Each pointer is nulled after
        /// release, which makes a repeat call, a later Dispose or the finalizer do nothing.
        /// </summary>
        unsafe public void destroy() {
            SIGNDOC_SignatureParameters* parameters = this.mParameters;
            if (parameters != null) {
                // The native parameters are released first, then each wrapper in a fixed order.
                // Each block tests only its own pointer, so a null pointer skips just that block.
                Module1.SIGNDOC_SignatureParameters_delete(parameters);
                this.mParameters = null;
            }
            SignDSAWrapper* signDSAWrapper = this.mSignDSAWrapper;
            if (signDSAWrapper != null) {
                // Runs the wrapper's destructor first, then frees its memory with Module1.delete,
                // passing the byte size of the type. The other six blocks follow the same two
                // steps.
                Module1.SignDSAWrapper_destruct(signDSAWrapper);
                Module1.delete(signDSAWrapper, (ulong)sizeof(SignDSAWrapper));
                this.mSignDSAWrapper = null;
            }
            SignECDSAWrapper* signECDSAWrapper = this.mSignECDSAWrapper;
            if (signECDSAWrapper != null) {
                Module1.SignECDSAWrapper_destruct(signECDSAWrapper);
                Module1.delete(signECDSAWrapper, (ulong)sizeof(SignECDSAWrapper));
                this.mSignECDSAWrapper = null;
            }
            SignRSAWrapper* signRSAWrapper = this.mSignRSAWrapper;
            if (signRSAWrapper != null) {
                Module1.SignRSAWrapper_destruct(signRSAWrapper);
                Module1.delete(signRSAWrapper, (ulong)sizeof(SignRSAWrapper));
                this.mSignRSAWrapper = null;
            }
            SignPKCS7Wrapper* signPKCS7Wrapper = this.mSignPKCS7Wrapper;
            if (signPKCS7Wrapper != null) {
                Module1.SignPKCS7Wrapper_destruct(signPKCS7Wrapper);
                Module1.delete(signPKCS7Wrapper, (ulong)sizeof(SignPKCS7Wrapper));
                this.mSignPKCS7Wrapper = null;
            }
            UserTimeStamperWrapper* userTimeStamperWrapper = this.mUserTimeStamperWrapper;
            if (userTimeStamperWrapper != null) {
                Module1.UserTimeStamperWrapper_destruct(userTimeStamperWrapper);
                Module1.delete(userTimeStamperWrapper, (ulong)sizeof(UserTimeStamperWrapper));
                this.mUserTimeStamperWrapper = null;
            }
            CertificatePickerWrapper* certificatePickerWrapper = this.mCertificatePickerWrapper;
            if (certificatePickerWrapper != null) {
                Module1.CertificatePickerWrapper_destruct(certificatePickerWrapper);
                Module1.delete(certificatePickerWrapper, (ulong)sizeof(CertificatePickerWrapper));
                this.mCertificatePickerWrapper = null;
            }
            PasswordProviderWrapper* passwordProviderWrapper = this.mPasswordProviderWrapper;
            if (passwordProviderWrapper != null) {
                Module1.PasswordProviderWrapper_destruct(passwordProviderWrapper);
                Module1.delete(passwordProviderWrapper, (ulong)sizeof(PasswordProviderWrapper));
                this.mPasswordProviderWrapper = null;
            }
            GC.KeepAlive(this);
        }

        ~SignDocSignatureParameters() {
            this.Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose(bool aDisposing) {
            if (aDisposing) {
                this.destroy();
                return;
            }
            this.destroy();
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
    /// <summary>
    /// Owns native verification parameters. It checks for null before storing, so a rejected
    /// pointer never reaches the field.
    /// </summary>
    public sealed class SignDocVerificationParameters: IDisposable {
        private unsafe SIGNDOC_VerificationParameters* mParameters;

        unsafe internal SignDocVerificationParameters(SIGNDOC_VerificationParameters* aParameters) {
            if (aParameters == null) {
                throw Memory.makeUnexpectedErrorException("aParameters must not be null");
            }
            this.mParameters = aParameters;
        }

        unsafe internal SIGNDOC_VerificationParameters* operator_NativeType() {
            return this.mParameters;
        }

        unsafe private void destroy() {
            if (this.mParameters != null) {
                Module1.SIGNDOC_VerificationParameters_delete(this.mParameters);
                this.mParameters = null;
            }
        }

        ~SignDocVerificationParameters() {
            this.Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose(bool aDisposing) {
            if (aDisposing) {
                this.destroy();
                return;
            }
            this.destroy();
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
    /// <summary>
    /// Owns one native change record and deletes it on disposal. The constructor rejects null.
    /// </summary>
    public sealed class SignDocChange: IDisposable {
        private unsafe SIGNDOC_Change* mChange;

        unsafe internal SIGNDOC_Change* operator_NativeType() {
            return this.mChange;
        }

        unsafe internal SignDocChange(SIGNDOC_Change* aChange) {
            this.mChange = aChange;
            if (aChange == null) {
                throw Memory.makeUnexpectedErrorException("aChange must not be NULL");
            }
            GC.KeepAlive(this);
        }

        ~SignDocChange() {
            this.Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose(bool aDisposing) {
            if (aDisposing) {
                this.destroy();
                return;
            }
            this.destroy();
        }

        unsafe private void destroy() {
            if (this.mChange != null) {
                Module1.SIGNDOC_Change_delete(this.mChange);
                this.mChange = null;
            }
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
    /// <summary>
    /// Owns a native verification result. destroy is internal, so other code in the assembly can
    /// release the result early; after that, Dispose and the finalizer find null and do nothing.
    /// </summary>
    public sealed class SignDocVerificationResult: IDisposable {
        private unsafe SIGNDOC_VerificationResult* mResult;

        unsafe internal SignDocVerificationResult(SIGNDOC_VerificationResult* aResult) {
            this.mResult = aResult;
            if (aResult == null) {
                throw Memory.makeUnexpectedErrorException("aResult must not be NULL");
            }
            GC.KeepAlive(this);
        }

        unsafe internal SIGNDOC_VerificationResult* operator_NativeType() {
            return this.mResult;
        }

        unsafe internal void destroy() {
            if (this.mResult != null) {
                Module1.SIGNDOC_VerificationResult_delete(this.mResult);
                this.mResult = null;
            }
        }

        ~SignDocVerificationResult() {
            this.Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose(bool aDisposing) {
            if (aDisposing) {
                this.destroy();
                return;
            }
            this.destroy();
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
    /// <summary>
    /// Owns a native signature and deletes it on disposal. A null pointer is rejected on
    /// construction.
    /// </summary>
    public sealed class SignDocSignature: IDisposable {
        private unsafe SIGNDOC_Signature* mSignature;

        unsafe internal SignDocSignature(SIGNDOC_Signature* aSignature) {
            this.mSignature = aSignature;
            if (aSignature == null) {
                throw Memory.makeUnexpectedErrorException("aSignature must not be NULL");
            }
            GC.KeepAlive(this);
        }

        unsafe internal SIGNDOC_Signature* operator_NativeType() {
            return this.mSignature;
        }

        unsafe private void destroy() {
            if (this.mSignature != null) {
                Module1.SIGNDOC_Signature_delete(this.mSignature);
                this.mSignature = null;
            }
        }

        ~SignDocSignature() {
            this.Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose(bool aDisposing) {
            if (aDisposing) {
                this.destroy();
                return;
            }
            this.destroy();
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
