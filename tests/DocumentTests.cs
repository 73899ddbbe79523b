/*
 * Loads small PDF-like files from a fresh temporary folder and checks the document loader,
 * annotation creation, the errors for bad input, and that a document nothing references any more
 * is deleted by its finalizer.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using de.garrotix.doc;
using Xunit;

namespace de.garrotix.doc.Tests
{
  public class DocumentTests : IDisposable
  {
    /// <summary>
    /// Each fixture gets its own random folder under the temp path; Dispose deletes it together
    /// with every file the tests wrote.
    /// </summary>
    private string mFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    private SignDocDocumentLoader mLoader = new SignDocDocumentLoader();

    public DocumentTests()
    {
      Directory.CreateDirectory(mFolder);
    }

    public void Dispose()
    {
      mLoader.Dispose();
      Directory.Delete(mFolder, true);
    }

    private string write(string aName, string aContent)
    {
      string lPath = Path.Combine(mFolder, aName);
      File.WriteAllText(lPath, aContent);
      return lPath;
    }

    [Fact]
    public void aLoadedDocumentTakesAnnotations()
    {
      // A PDF header and end marker are enough content for the loader to accept the file.
      SignDocDocument lDocument = mLoader.loadFromFile(write("a.pdf", "%PDF-1.4\n%%EOF\n"));
      using (SignDocAnnotation lLine = lDocument.createLineAnnotation(new de.garrotix.doc.Point(10, 10), new de.garrotix.doc.Point(100, 20)))
      using (SignDocAnnotation lText = lDocument.createFreeTextAnnotation(new de.garrotix.doc.Point(10, 30), new de.garrotix.doc.Point(200, 60)))
      using (SignDocAnnotation lStamp = lDocument.createStampAnnotation(new de.garrotix.doc.Point(10, 70), new de.garrotix.doc.Point(80, 120)))
      {
        Assert.NotNull(lLine);
        Assert.NotNull(lText);
        Assert.NotNull(lStamp);
      }
      lDocument.closeDocument();
    }

    /// <summary>
    /// NoInlining keeps the strong reference inside this frame, so after it returns only the weak
    /// reference remains; trackResurrection true lets Target still return the object after its
    /// finalizer has run.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private WeakReference loadAndDrop(string aPath)
    {
      return new WeakReference(mLoader.loadFromFile(aPath), true);
    }

    [Fact]
    public unsafe void aDroppedDocumentIsDeletedByItsFinalizer()
    {
      WeakReference lDocument = loadAndDrop(write("c.pdf", "%PDF-1.4\n"));
      GC.Collect();
      GC.WaitForPendingFinalizers();
      FieldInfo lDoc = typeof(SignDocDocument).GetField("mDoc", BindingFlags.NonPublic | BindingFlags.Instance);
      // The private mDoc field is read by reflection and unboxed to a pointer; null shows the
      // finalizer released the native document.
      Assert.True(Pointer.Unbox(lDoc.GetValue(lDocument.Target)) == null);
    }

    [Fact]
    public void failedLoadsAndNullPointsRaise()
    {
      string lMissing = Path.Combine(mFolder, "missing.pdf");
      // A missing path and a file without a PDF header both raise invalid-argument errors, the
      // first naming the path; a null point raises an unexpected error naming the parameters.
      SignDocInvalidArgumentException lException = Assert.Throws<SignDocInvalidArgumentException>(() => mLoader.loadFromFile(lMissing));
      Assert.Contains(lMissing, lException.Message);
      lException = Assert.Throws<SignDocInvalidArgumentException>(() => mLoader.loadFromFile(write("a.txt", "plain text")));
      Assert.Equal("not a PDF document", lException.Message);

      using (SignDocDocument lDocument = mLoader.loadFromFile(write("b.pdf", "%PDF-1.7\n")))
      {
        Exception lNull = Assert.Throws<SignDocUnexpectedErrorException>(() => lDocument.createLineAnnotation(null, new de.garrotix.doc.Point(1, 1)));
        Assert.Equal("aStart or aEnd is null", lNull.Message);
      }
    }
  }
}
