using Microsoft.Rest;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    public partial class HypervisorAlertCreateRequest
    {
        /// <summary>
        /// Initializes a new instance of the HypervisorAlertCreateRequest class.
        /// </summary>
        public HypervisorAlertCreateRequest()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the HypervisorAlertCreateRequest class.
        /// </summary>
        public HypervisorAlertCreateRequest(HypervisorAlertCreateRequestSeverity severity, System.DateTime creationTime, string messageResourceName, System.Guid? poolKey = default(System.Guid?), System.Collections.Generic.IList<string> messageInserts = default(System.Collections.Generic.IList<string>), string errorDetailedMessage = default(string))
        {
            // Severity and CreationTime are non-nullable, so a parameterless construction sends
            // the enum's default member and DateTime.MinValue.
            PoolKey = poolKey;
            Severity = severity;
            CreationTime = creationTime;
            MessageResourceName = messageResourceName;
            MessageInserts = messageInserts;
            ErrorDetailedMessage = errorDetailedMessage;
            CustomInit();
        }
        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();
        /// <summary>
        /// Gets or sets key of the pool to create an alert for, if any
        /// </summary>
        [JsonProperty(PropertyName = "PoolKey")]
        public System.Guid? PoolKey { get; set; }

        /// <summary>
        /// Gets or sets possible values include: 'Info', 'Success', 'Warn',
        /// 'Error', 'Fatal'
        /// </summary>
        [JsonProperty(PropertyName = "Severity")]
        public HypervisorAlertCreateRequestSeverity Severity { get; set; }

        /// <summary>
        /// Gets or sets creation time
        /// </summary>
        [JsonProperty(PropertyName = "CreationTime")]
        public System.DateTime CreationTime { get; set; }

        /// <summary>
        /// Gets or sets name of the message resource
        /// </summary>
        [JsonProperty(PropertyName = "MessageResourceName")]
        public string MessageResourceName { get; set; }

        /// <summary>
        /// Gets or sets message inserts
        /// </summary>
        [JsonProperty(PropertyName = "MessageInserts")]
        public System.Collections.Generic.IList<string> MessageInserts { get; set; }

        /// <summary>
        /// Gets or sets detailed error message
        /// </summary>
        [JsonProperty(PropertyName = "ErrorDetailedMessage")]
        public string ErrorDetailedMessage { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            // Only MessageResourceName is required; PoolKey, MessageInserts and
            // ErrorDetailedMessage may be null.
            if (MessageResourceName == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "MessageResourceName");
            }
        }
    }

    /// <summary>
    /// Converts the alert severity to and from its server text.
    /// </summary>
    internal static class HypervisorAlertCreateRequestSeverityEnumExtension
    {
        internal static string ToSerializedValue(this HypervisorAlertCreateRequestSeverity? value)
        {
            return value == null ? null : value.Value.ToSerializedValue();
        }

        /// <summary>
        /// Unlisted members serialize as null.
        /// </summary>
        internal static string ToSerializedValue(this HypervisorAlertCreateRequestSeverity value)
        {
            switch(value)
            {
                case HypervisorAlertCreateRequestSeverity.Info:
                    return "Info";
                case HypervisorAlertCreateRequestSeverity.Success:
                    return "Success";
                case HypervisorAlertCreateRequestSeverity.Warn:
                    return "Warn";
                case HypervisorAlertCreateRequestSeverity.Error:
                    return "Error";
                case HypervisorAlertCreateRequestSeverity.Fatal:
                    return "Fatal";
            }
            return null;
        }

        /// <summary>
        /// Case-sensitive; unknown text such as "Warning" gives null.
        /// </summary>
        internal static HypervisorAlertCreateRequestSeverity? ParseHypervisorAlertCreateRequestSeverity(this string value)
        {
            switch(value)
            {
                case "Info":
                    return HypervisorAlertCreateRequestSeverity.Info;
                case "Success":
                    return HypervisorAlertCreateRequestSeverity.Success;
                case "Warn":
                    return HypervisorAlertCreateRequestSeverity.Warn;
                case "Error":
                    return HypervisorAlertCreateRequestSeverity.Error;
                case "Fatal":
                    return HypervisorAlertCreateRequestSeverity.Fatal;
            }
            return null;
        }
    }
}
