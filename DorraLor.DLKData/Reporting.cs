namespace DorraLor.DLKData.Reporting
{
    /// <summary>The namespace of the quality reports.</summary>
    internal static class ReportingNamespace
    {
    }
}
