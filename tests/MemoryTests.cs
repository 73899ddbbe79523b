/*
 * Checks the Memory helpers: mapping engine error codes to exception types, joining byte arrays,
 * and copying between managed arrays and unmanaged memory.
 */
using System;
using de.garrotix.doc;
using Xunit;

namespace de.garrotix.doc.Tests
{
  public class MemoryTests
  {
    [Fact]
    public void makeDocumentExceptionGivesTheTypeOfEachCode()
    {
      // Code 0 yields no exception; every other ErrorCode value yields an exception named SignDoc
      // plus the code's name plus Exception, with IoError spelled IOError, carrying both the code
      // and the message.
      Assert.Null(Memory.makeDocumentException(0, "no error"));
      foreach (ErrorCode lCode in Enum.GetValues(typeof(ErrorCode)))
      {
        if (lCode == ErrorCode.OK)
          continue;
        SignDocException lException = Assert.IsAssignableFrom<SignDocException>(Memory.makeDocumentException((int)lCode, "failed"));
        string lName = (lCode == ErrorCode.IoError) ? "IOError" : lCode.ToString();
        Assert.Equal("SignDoc" + lName + "Exception", lException.GetType().Name);
        Assert.Equal(lCode, lException.getErrorCode());
        Assert.Equal("failed", lException.Message);
      }
    }

    [Fact]
    public void makeDocumentExceptionGivesUnexpectedErrorForUnusedCodes()
    {
      // Codes that no ErrorCode member names fall back to the unexpected-error exception.
      foreach (int lCode in new int[] { 7, 19, 35, -1 })
      {
        SignDocUnexpectedErrorException lException = Assert.IsType<SignDocUnexpectedErrorException>(Memory.makeDocumentException(lCode, "odd"));
        Assert.Equal(ErrorCode.UnexpectedError, lException.getErrorCode());
      }
    }

    [Fact]
    public void appendArrayTreatsNullAsEmptyAndClampsTheSecondLength()
    {
      // The second length is capped at the second array's size: 3 + min(2, 5) = 5 bytes here and 1
      // + min(10, 2) = 3 next; null counts as empty and a negative length throws.
      Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, Memory.appendArray(new byte[] { 1, 2, 3 }, new byte[] { 4, 5, 6, 7, 8 }, 2));
      Assert.Equal(new byte[] { 1, 4, 5 }, Memory.appendArray(new byte[] { 1 }, new byte[] { 4, 5 }, 10));
      Assert.Equal(new byte[] { 4 }, Memory.appendArray(null, new byte[] { 4 }, 1));
      Assert.Equal(new byte[] { 1 }, Memory.appendArray(new byte[] { 1 }, null, 3));
      Assert.Empty(Memory.appendArray(null, null, 0));
      Assert.ThrowsAny<ArgumentException>(() => Memory.appendArray(new byte[] { 1, 2, 3 }, new byte[] { 4 }, -1));
    }

    [Fact]
    public unsafe void stringToUTF8NullTerminatedAppendsANul()
    {
      Assert.Null(Memory.stringToUTF8NullTerminated(null));
      // 'a' takes one UTF-8 byte and é two, so with the trailing NUL the array is 4 bytes long.
      using (UnmanagedArray lArray = Memory.stringToUTF8NullTerminated("a\u00e9"))
      {
        byte* lData = lArray.getUnmanagedData();
        Assert.Equal(4, lArray.getLength());
        Assert.Equal(new byte[] { 0x61, 0xc3, 0xa9, 0 }, new byte[] { lData[0], lData[1], lData[2], lData[3] });
      }
    }

    [Fact]
    public unsafe void convertToByteArrayCopiesTheCountGiven()
    {
      Assert.Null(Memory.convertToByteArray(null, 3));
      byte[] lSource = new byte[] { 9, 8, 7 };
      // fixed pins the array so the pointer stays valid while the helper reads through it.
      fixed (byte* lData = lSource)
      {
        Assert.Empty(Memory.convertToByteArray(lData, 0));
        Assert.Equal(new byte[] { 9, 8 }, Memory.convertToByteArray(lData, 2));
      }
    }
  }
}
