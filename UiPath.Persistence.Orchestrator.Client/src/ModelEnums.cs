/*
 * The enums that the models and their EnumExtension classes use but that no file declared. The
 * members and their wire texts are the ones the extension switches spell out, in the same order.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Newtonsoft.Json;
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines values for CredentialStoreHostResourceType.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum CredentialStoreHostResourceType
    {
        /// <summary>
        /// Newtonsoft's StringEnumConverter writes each member's EnumMember text, and here that
        /// text equals the extension class's text, so both paths produce "AssetCredential". As
        /// member 0 it is also what an unset non-nullable field holds.
        /// </summary>
        [EnumMember(Value = "AssetCredential")]
        AssetCredential = 0,
        [EnumMember(Value = "RobotCredential")]
        RobotCredential = 1,
        [EnumMember(Value = "BucketCredential")]
        BucketCredential = 2,
        [EnumMember(Value = "Secrets")]
        Secrets = 3,
        /// <summary>
        /// CredentialStore is 4, the last case in both switches of the extension class; a new
        /// member needs an EnumMember text here and cases there too.
        /// </summary>
        [EnumMember(Value = "CredentialStore")]
        CredentialStore = 4,
    }

    /// <summary>
    /// Defines values for AutoScalingProfileDtoType.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum AutoScalingProfileDtoType
    {
        /// <summary>
        /// CostEfficient is 0, so a default or never-assigned AutoScalingProfileDtoType serializes
        /// as "CostEfficient".
        /// </summary>
        [EnumMember(Value = "CostEfficient")]
        CostEfficient = 0,
        [EnumMember(Value = "Balanced")]
        Balanced = 1,
        [EnumMember(Value = "Fast")]
        Fast = 2,
        /// <summary>
        /// Custom is 3; an integer cast to the enum uses these numbers, so
        /// (AutoScalingProfileDtoType)3 is Custom.
        /// </summary>
        [EnumMember(Value = "Custom")]
        Custom = 3,
    }

    /// <summary>
    /// Defines values for DataRetentionPolicyDtoDataType.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum DataRetentionPolicyDtoDataType
    {
        /// <summary>
        /// The data types run contiguously from Audit at 0 to ProductInstallationIdentities at 13;
        /// inserting a member mid-list would renumber every later one for any code that stores the
        /// integer.
        /// </summary>
        [EnumMember(Value = "Audit")]
        Audit = 0,
        [EnumMember(Value = "Notifications")]
        Notifications = 1,
        [EnumMember(Value = "Logs")]
        Logs = 2,
        [EnumMember(Value = "QueueItems")]
        QueueItems = 3,
        [EnumMember(Value = "Jobs")]
        Jobs = 4,
        [EnumMember(Value = "TestExecutions")]
        TestExecutions = 5,
        [EnumMember(Value = "Tasks")]
        Tasks = 6,
        [EnumMember(Value = "TransientTestSets")]
        TransientTestSets = 7,
        [EnumMember(Value = "TestAutomationAudit")]
        TestAutomationAudit = 8,
        [EnumMember(Value = "TestAutomationLedger")]
        TestAutomationLedger = 9,
        /// <summary>
        /// Ledger at 10 and TestAutomationLedger at 9 are distinct members with distinct texts, so
        /// code switching on this enum must handle each.
        /// </summary>
        [EnumMember(Value = "Ledger")]
        Ledger = 10,
        [EnumMember(Value = "UpdateRequests")]
        UpdateRequests = 11,
        [EnumMember(Value = "UpdateServerLedger")]
        UpdateServerLedger = 12,
        [EnumMember(Value = "ProductInstallationIdentities")]
        ProductInstallationIdentities = 13,
    }

    /// <summary>
    /// Defines values for FeatureDefinitionDtoScope.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum FeatureDefinitionDtoScope
    {
        /// <summary>
        /// Edition is 0, so an unset FeatureDefinitionDtoScope reads as Edition, not All.
        /// </summary>
        [EnumMember(Value = "Edition")]
        Edition = 0,
        [EnumMember(Value = "Tenant")]
        Tenant = 1,
        [EnumMember(Value = "All")]
        All = 2,
    }

    /// <summary>
    /// Defines values for HypervisorAlertCreateRequestSeverity.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum HypervisorAlertCreateRequestSeverity
    {
        /// <summary>
        /// Severities are numbered 0 to 4 in declaration order, so comparing two values with &lt;
        /// compares their positions in this list.
        /// </summary>
        [EnumMember(Value = "Info")]
        Info = 0,
        [EnumMember(Value = "Success")]
        Success = 1,
        [EnumMember(Value = "Warn")]
        Warn = 2,
        [EnumMember(Value = "Error")]
        Error = 3,
        [EnumMember(Value = "Fatal")]
        Fatal = 4,
    }

    /// <summary>
    /// Defines values for HypervisorMaintenanceJobStopStrategy.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum HypervisorMaintenanceJobStopStrategy
    {
        /// <summary>
        /// None at 0 is the default, so a HypervisorMaintenanceJobStopStrategy left unset
        /// serializes as "None", not "Kill".
        /// </summary>
        [EnumMember(Value = "None")]
        None = 0,
        [EnumMember(Value = "Kill")]
        Kill = 1,
    }

    /// <summary>
    /// Defines values for RobotWithLicenseDtoCredentialType.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum RobotWithLicenseDtoCredentialType
    {
        /// <summary>
        /// RobotWithLicenseDtoCredentialType has the same names, numbers and texts as
        /// SimpleRobotDtoCredentialType, so an int cast converts between them member for member;
        /// they stay separate types and need an explicit cast.
        /// </summary>
        [EnumMember(Value = "Default")]
        Default = 0,
        [EnumMember(Value = "SmartCard")]
        SmartCard = 1,
    }

    /// <summary>
    /// Defines values for SimpleRobotDtoCredentialType.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum SimpleRobotDtoCredentialType
    {
        [EnumMember(Value = "Default")]
        Default = 0,
        [EnumMember(Value = "SmartCard")]
        SmartCard = 1,
    }

    /// <summary>
    /// Defines values for SimpleRobotDtoHostingType.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum SimpleRobotDtoHostingType
    {
        /// <summary>
        /// Standard is 0 and is what an unset hosting type holds.
        /// </summary>
        [EnumMember(Value = "Standard")]
        Standard = 0,
        [EnumMember(Value = "Floating")]
        Floating = 1,
    }

    /// <summary>
    /// Defines values for SimpleRobotDtoProvisionType.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum SimpleRobotDtoProvisionType
    {
        /// <summary>
        /// "Manual" and "Automatic" here match the texts that SimpleUserDtoProvisionType and the
        /// ExtendedFolderDtoProvisionType extension use, with Manual at 0 in both enums declared
        /// here.
        /// </summary>
        [EnumMember(Value = "Manual")]
        Manual = 0,
        [EnumMember(Value = "Automatic")]
        Automatic = 1,
    }

    /// <summary>
    /// Defines values for SimpleUserDtoProvisionType.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum SimpleUserDtoProvisionType
    {
        [EnumMember(Value = "Manual")]
        Manual = 0,
        [EnumMember(Value = "Automatic")]
        Automatic = 1,
    }

    /// <summary>
    /// Defines values for SimpleRobotDtoType.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum SimpleRobotDtoType
    {
        /// <summary>
        /// SimpleRobotDtoType and SimpleUserDtoLicenseType declare the same six members with the
        /// same numbers 0 to 5 and the same texts, so the wire text "StudioX" deserializes to
        /// member 5 in either.
        /// </summary>
        [EnumMember(Value = "NonProduction")]
        NonProduction = 0,
        [EnumMember(Value = "Attended")]
        Attended = 1,
        [EnumMember(Value = "Unattended")]
        Unattended = 2,
        [EnumMember(Value = "Studio")]
        Studio = 3,
        [EnumMember(Value = "Development")]
        Development = 4,
        /// <summary>
        /// StudioX at 5 is the last member; adding one after it keeps all existing numbers
        /// unchanged.
        /// </summary>
        [EnumMember(Value = "StudioX")]
        StudioX = 5,
    }

    /// <summary>
    /// Defines values for SimpleUserDtoLicenseType.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum SimpleUserDtoLicenseType
    {
        [EnumMember(Value = "NonProduction")]
        NonProduction = 0,
        [EnumMember(Value = "Attended")]
        Attended = 1,
        [EnumMember(Value = "Unattended")]
        Unattended = 2,
        [EnumMember(Value = "Studio")]
        Studio = 3,
        [EnumMember(Value = "Development")]
        Development = 4,
        [EnumMember(Value = "StudioX")]
        StudioX = 5,
    }

    /// <summary>
    /// Defines values for ScheduledCountsSortingPaginationFilterDirection.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum ScheduledCountsSortingPaginationFilterDirection
    {
        /// <summary>
        /// Uses the same Asc/Desc texts as FinishedJobsSortingPaginationFilterDirection, with Asc
        /// at 0, so an unset direction serializes as "Asc".
        /// </summary>
        [EnumMember(Value = "Asc")]
        Asc = 0,
        [EnumMember(Value = "Desc")]
        Desc = 1,
    }

    /// <summary>
    /// Defines values for ScheduledCountsSortingPaginationFilterOrderBy.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum ScheduledCountsSortingPaginationFilterOrderBy
    {
        /// <summary>
        /// ProcessId is 0 and is therefore the sort key held by a field of this type that is never
        /// assigned.
        /// </summary>
        [EnumMember(Value = "ProcessId")]
        ProcessId = 0,
        [EnumMember(Value = "PackageName")]
        PackageName = 1,
        [EnumMember(Value = "EnvironmentName")]
        EnvironmentName = 2,
        /// <summary>
        /// CountScheduled at 3 closes the list. The wire text comes from EnumMember, so a member
        /// can be renamed in C# without changing what is sent, as long as this text stays.
        /// </summary>
        [EnumMember(Value = "CountScheduled")]
        CountScheduled = 3,
    }
}
