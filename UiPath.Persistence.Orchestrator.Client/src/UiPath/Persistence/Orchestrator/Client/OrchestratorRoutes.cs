namespace UiPath.Persistence.Orchestrator.Client
{
    /// <summary>
    /// The relative routes of the operations, in one place. OData sets serve the results named
    /// ODataValueOf…; the other operations live under api/{group}/{operation}.
    /// </summary>
    public static class OrchestratorRoutes
    {
        public const string CredentialStoreHosts = "odata/CredentialStoreHosts";

        /// <summary>{0} is the key.</summary>
        public const string CredentialStoreHostByKey = "odata/CredentialStoreHosts({0})";

        public const string MachineSessionUpdateLogs = "api/UpdateLogs/GetMachineSessionUpdateLogs";

        public const string UserSessionUpdateLogs = "api/UpdateLogs/GetUserSessionUpdateLogs";

        public const string AvailableVersions = "api/UpdatePolicies/GetAvailableVersions";

        public const string Tenants = "api/UserProvision/GetTenants";

        public const string MapLogin = "api/UserProvision/MapLogin";
    }
}
