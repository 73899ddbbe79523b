/*
 * Verification option bits, twelve contiguous powers of two from 1 to 2048.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum VerificationFlags : uint {
    Zero = 0u,
    /// <summary>
    /// Combine with OR, e.g. CheckRevocation | UseOCSPOnly is 5.
    /// </summary>
    CheckRevocation = 1u,
    UseCRLOnly = 2u,
    UseOCSPOnly = 4u,
    Offline = 8u,
    EnforceNextUpdate = 16u,
    EnforceOCSPSigner = 32u,
    Online = 64u,
    NoOCSPNonce = 128u,
    CRLFirst = 256u,
    IgnoreNoRevocation = 512u,
    OCSPUseCurrentTime = 1024u,
    OCSPUseThisUpdate = 2048u,
  }
}
