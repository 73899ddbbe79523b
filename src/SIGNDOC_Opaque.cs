// Opaque native engine objects. The managed code only holds pointers to them, so their layout is
// left to the engine.
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_Annotation
{
}
/// <summary>
/// Like every struct in this file it declares no fields, so C# code never reads or writes through a
/// SIGNDOC_ pointer; the struct exists only to give each engine class its own pointer type for the
/// bindings.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_Attachment
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_Capture
{
}
/// <summary>
/// With a separate empty struct per engine class, the compiler rejects a SIGNDOC_CaptureDisplay*
/// passed where a SIGNDOC_CaptureDevice* is expected, which a shared void* or IntPtr would let
/// through.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_CaptureDevice
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_CaptureDisplay
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_CaptureDisplayEventListener
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_CaptureFilters
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_CaptureListener
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_CaptureParameters
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_CaptureResult
{
}
/// <summary>
/// In C#, sizeof of an empty struct is 1, which has nothing to do with the engine's object size, so
/// managed code must not allocate, copy or index arrays of these structs.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_Certificate
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_Change
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_CheckSignatureParameters
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_CleanParameters
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_Color
{
}
/// <summary>
/// The struct carries no lifetime or ownership information; both depend entirely on which binding
/// returned the pointer and which _delete binding receives it.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_Document
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_DocumentLoader
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_Field
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_FindTextOccurrence
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_Image
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_ImageParameters
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_MatchParameters
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_MatchResult
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_OutputStream
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_PageLabelRange
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_Property
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_RenderParameters
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_Signature
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_SignatureData
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_SignatureParameters
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_Source
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_TextCluster
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_TextFieldAttributes
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_TextIterator
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_TimeStamper
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_VerificationParameters
{
}
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_VerificationResult
{
}
/// <summary>
/// A new engine type needs another empty struct here before any binding can name its pointer type.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SIGNDOC_Watermark
{
}
