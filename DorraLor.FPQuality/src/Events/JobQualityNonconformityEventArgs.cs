/*
 * Carries one production nonconformity to handlers of the nonconformity events; the constructor
 * stores the given reference without checking it, null included, and it is never replaced.
 */
using DorraLor.DLKData;

namespace DorraLor.FPQuality.Events {
  public class JobQualityNonconformityEventArgs : BaseEventArgs {
    private readonly IJobQualityProductionNonconformity _nonconformity;

    public IJobQualityProductionNonconformity Nonconformity => _nonconformity;

    public JobQualityNonconformityEventArgs( IJobQualityProductionNonconformity nonconformity ) {
      _nonconformity = nonconformity;
    }
  }
}
