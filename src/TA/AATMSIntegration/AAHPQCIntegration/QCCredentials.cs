namespace TA.AATMSIntegration.AAHPQCIntegration
{
    /// <summary>
    /// The keys of the HP QC connection's credentials.
    /// </summary>
    public enum QCCredentials
    {
        QCHost,
        QCPort,
        QCLogin,
        QCPassword
    }
}
