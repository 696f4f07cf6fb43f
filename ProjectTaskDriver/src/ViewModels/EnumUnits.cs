namespace ProjectTaskDriver.ViewModels
{
    /// <summary>
    /// Picks how sign-in reaches the project server, either by forms or by Windows credentials.
    /// </summary>
    public enum ProjectServerAuthenticationType
    {
        FormsAuthentication,
        WindowsAuthentication
    }
    /// <summary>
    /// Different authentication methods for database access
    /// </summary>
    public enum PrimaveraAuthenticationType
    {
        /// <summary>
        /// Database authentication needs a user name and password; Windows authentication uses the
        /// current account.
        /// </summary>
        DatabaseAuthentication,
        WindowsAuthentication
    }
    /// <summary>
    /// Primavera DBA database type
    /// </summary>
    public enum PrimaveraDatabaseType
    {
        /// <summary>
        /// Order gives the stored numeric values, so append new kinds rather than inserting them.
        /// </summary>
        SQLServer,
        Oracle,
    }
}
