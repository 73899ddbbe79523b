/*
 * Matching option bits: engine choices in the low four bits, other options from 256 up; 16 to 128
 * are unused.
 */
using System;

namespace de.garrotix.doc {
  [Flags]
  public enum MatchParametersFlags : uint {
    Zero = 0u,
    EngineAuto = 1u,
    EngineStatic = 2u,
    EngineDynamic = 4u,
    EngineDStat = 8u,
    NormalizeSampleRates = 256u,
    Mirror = 512u,
    KeepResolution = 1024u,
    AcceptSimilarImages = 2048u,
  }
}
