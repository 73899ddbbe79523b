/*
 * Form field option bits occupying bits 0 to 18 and 28 to 30.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum FieldFlags : uint {
    Zero = 0u,
    /// <summary>
    /// Bits 19 to 27 and 31 are unused; combine with OR, e.g. ReadOnly | Required is 3.
    /// </summary>
    ReadOnly = 1u,
    Required = 2u,
    NoExport = 4u,
    NoToggleToOff = 8u,
    Radio = 16u,
    Pushbutton = 32u,
    RadiosInUnison = 64u,
    MultiLine = 128u,
    Password = 256u,
    FileSelect = 512u,
    DoNotSpellCheck = 1024u,
    DoNotScroll = 2048u,
    Comb = 4096u,
    RichText = 8192u,
    Combo = 16384u,
    Edit = 32768u,
    Sort = 65536u,
    MultiSelect = 131072u,
    CommitOnSelChange = 262144u,
    SinglePage = 268435456u,
    EnableAddAfterSigning = 536870912u,
    Invisible = 1073741824u,
  }
}
