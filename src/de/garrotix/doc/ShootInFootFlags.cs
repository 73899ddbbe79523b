/*
 * Override bits, ten contiguous powers of two from 1 to 512, combinable with OR.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum ShootInFootFlags : uint {
    Zero = 0u,
    AllowBreakingSignatures = 1u,
    AllowBreakingPermissions = 2u,
    AllowInvalidCertificate = 4u,
    AllowNonStandardExternalFonts = 8u,
    /// <summary>
    /// AssumeAPNotShared and AssumeAPShared are separate bits, so both can be set at once.
    /// </summary>
    AssumeAPNotShared = 16u,
    AssumeAPShared = 32u,
    DontVerifyAfterSigning = 64u,
    AllowAllCurves = 128u,
    AllowBreakingTaggedPDF = 256u,
    DontAddExtensions = 512u,
  }
}
