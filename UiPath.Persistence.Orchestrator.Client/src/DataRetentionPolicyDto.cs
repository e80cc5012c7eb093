/*
 * Holds one data retention policy entry for the client: the data type it covers, an age in hours,
 * an optional license code and an id. Validate checks only AgeHours, allowing null or any value
 * from 1 to 100000. A static constructor sets the class-wide Action to "Delete" before the type is
 * first used. The companion extension class turns the fourteen data type values into their JSON
 * strings and parses them back, returning null for anything it does not recognise.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using System;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    public partial class DataRetentionPolicyDto
    {
        /// <summary>
        /// Initializes a new instance of the DataRetentionPolicyDto class.
        /// </summary>
        public DataRetentionPolicyDto()
        {
            // CustomInit is a partial method; if no implementing declaration exists the call is
            // removed, so this constructor leaves every property at its default, with DataType at
            // the enum's zero value.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the DataRetentionPolicyDto class.
        /// </summary>
        public DataRetentionPolicyDto(DataRetentionPolicyDtoDataType dataType, int? ageHours = default(int?), string licenseCode = default(string), long? id = default(long?))
        {
            // DataType has no default, so callers must pass it; the other three parameters default
            // to null.
            DataType = dataType;
            AgeHours = ageHours;
            LicenseCode = licenseCode;
            Id = id;
            // CustomInit runs after the assignments, so any implementation of it sees the passed
            // values and can replace them.
            CustomInit();
        }

        /// <summary>
        /// The static constructor runs once, before the first instance is created or a static
        /// member is read, so Action already holds "Delete" at any use.
        /// </summary>
        static DataRetentionPolicyDto()
        {
            // Action is static with a private setter, so every policy shares this single value and
            // outside code cannot change it.
            Action = "Delete";
        }

        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();
        /// <summary>
        /// Gets or sets possible values include: 'Audit', 'Notifications', 'Logs',
        /// 'QueueItems', 'Jobs', 'TestExecutions', 'Tasks', 'TransientTestSets',
        /// 'TestAutomationAudit', 'TestAutomationLedger', 'Ledger',
        /// 'UpdateRequests', 'UpdateServerLedger', 'ProductInstallationIdentities'
        /// </summary>
        [JsonProperty(PropertyName = "DataType")]
        public DataRetentionPolicyDtoDataType DataType { get; set; }

        /// <summary>
        /// Gets or sets age in hours
        /// </summary>
        [JsonProperty(PropertyName = "AgeHours")]
        public int? AgeHours { get; set; }

        /// <summary>
        /// Gets or sets license code
        /// </summary>
        [JsonProperty(PropertyName = "LicenseCode")]
        public string LicenseCode { get; set; }

        /// <summary>
        /// Gets or sets identifier of the data retention policy config
        /// </summary>
        [JsonProperty(PropertyName = "Id")]
        public long? Id { get; set; }

        /// <summary>
        /// Gets &lt;strong&gt;(Delete-only)&lt;/strong&gt;
        /// </summary>
        [JsonProperty(PropertyName = "Action")]
        public static string Action { get; private set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            // These are lifted comparisons: when AgeHours is null, both checks are false and a
            // missing age passes. For example, 100000 passes and 100001 throws InclusiveMaximum.
            if (AgeHours > 100000)
            {
                throw new ValidationException(ValidationRules.InclusiveMaximum, "AgeHours", 100000);
            }
            // A value of 0 or -5 throws InclusiveMinimum with bound 1, so the accepted range is 1
            // to 100000 inclusive.
            if (AgeHours < 1)
            {
                throw new ValidationException(ValidationRules.InclusiveMinimum, "AgeHours", 1);
            }
        }
    }

    /// <summary>
    /// Maps DataRetentionPolicyDtoDataType values to the exact strings used in JSON and back; each
    /// string equals its member name.
    /// </summary>
    internal static class DataRetentionPolicyDtoDataTypeEnumExtension
    {
        internal static string ToSerializedValue(this DataRetentionPolicyDtoDataType? value)
        {
            // A null nullable stays null instead of throwing; a value is passed on to the
            // non-nullable overload.
            return value == null ? null : value.Value.ToSerializedValue();
        }

        internal static string ToSerializedValue(this DataRetentionPolicyDtoDataType value)
        {
            switch(value)
            {
                case DataRetentionPolicyDtoDataType.Audit:
                    return "Audit";
                case DataRetentionPolicyDtoDataType.Notifications:
                    return "Notifications";
                case DataRetentionPolicyDtoDataType.Logs:
                    return "Logs";
                case DataRetentionPolicyDtoDataType.QueueItems:
                    return "QueueItems";
                case DataRetentionPolicyDtoDataType.Jobs:
                    return "Jobs";
                case DataRetentionPolicyDtoDataType.TestExecutions:
                    return "TestExecutions";
                case DataRetentionPolicyDtoDataType.Tasks:
                    return "Tasks";
                case DataRetentionPolicyDtoDataType.TransientTestSets:
                    return "TransientTestSets";
                case DataRetentionPolicyDtoDataType.TestAutomationAudit:
                    return "TestAutomationAudit";
                case DataRetentionPolicyDtoDataType.TestAutomationLedger:
                    return "TestAutomationLedger";
                case DataRetentionPolicyDtoDataType.Ledger:
                    return "Ledger";
                case DataRetentionPolicyDtoDataType.UpdateRequests:
                    return "UpdateRequests";
                case DataRetentionPolicyDtoDataType.UpdateServerLedger:
                    return "UpdateServerLedger";
                case DataRetentionPolicyDtoDataType.ProductInstallationIdentities:
                    return "ProductInstallationIdentities";
            }
            // Reached for any value that none of the fourteen cases names, such as an integer cast
            // to the enum; callers get null rather than an exception.
            return null;
        }

        internal static DataRetentionPolicyDtoDataType? ParseDataRetentionPolicyDtoDataType(this string value)
        {
            // Matching is ordinal and case-sensitive: "Jobs" parses, while "jobs" and a null input
            // both fall through to null.
            switch(value)
            {
                case "Audit":
                    return DataRetentionPolicyDtoDataType.Audit;
                case "Notifications":
                    return DataRetentionPolicyDtoDataType.Notifications;
                case "Logs":
                    return DataRetentionPolicyDtoDataType.Logs;
                case "QueueItems":
                    return DataRetentionPolicyDtoDataType.QueueItems;
                case "Jobs":
                    return DataRetentionPolicyDtoDataType.Jobs;
                case "TestExecutions":
                    return DataRetentionPolicyDtoDataType.TestExecutions;
                case "Tasks":
                    return DataRetentionPolicyDtoDataType.Tasks;
                case "TransientTestSets":
                    return DataRetentionPolicyDtoDataType.TransientTestSets;
                case "TestAutomationAudit":
                    return DataRetentionPolicyDtoDataType.TestAutomationAudit;
                case "TestAutomationLedger":
                    return DataRetentionPolicyDtoDataType.TestAutomationLedger;
                case "Ledger":
                    return DataRetentionPolicyDtoDataType.Ledger;
                case "UpdateRequests":
                    return DataRetentionPolicyDtoDataType.UpdateRequests;
                case "UpdateServerLedger":
                    return DataRetentionPolicyDtoDataType.UpdateServerLedger;
                case "ProductInstallationIdentities":
                    return DataRetentionPolicyDtoDataType.ProductInstallationIdentities;
            }
            // An unrecognised string, for example "Sessions", yields null rather than throwing.
            return null;
        }
    }
}
