using Microsoft.Rest;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    public partial class HypervisorMaintenance
    {
        /// <summary>
        /// Initializes a new instance of the HypervisorMaintenance class.
        /// </summary>
        public HypervisorMaintenance()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the HypervisorMaintenance class.
        /// </summary>
        public HypervisorMaintenance(System.Guid? poolKey = default(System.Guid?), System.Collections.Generic.IList<string> hostMachineNames = default(System.Collections.Generic.IList<string>), bool? shutdown = default(bool?), HypervisorMaintenanceJobStopStrategy? jobStopStrategy = default(HypervisorMaintenanceJobStopStrategy?))
        {
            // Every field is optional here and no Validate exists, so a request may name neither a
            // pool nor any machines.
            PoolKey = poolKey;
            HostMachineNames = hostMachineNames;
            Shutdown = shutdown;
            JobStopStrategy = jobStopStrategy;
            CustomInit();
        }
        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();
        /// <summary>
        /// Gets or sets key of the pool to set under maintenance
        /// </summary>
        [JsonProperty(PropertyName = "PoolKey")]
        public System.Guid? PoolKey { get; set; }

        /// <summary>
        /// Gets or sets names of the machines to set under maintenance
        /// </summary>
        [JsonProperty(PropertyName = "HostMachineNames")]
        public System.Collections.Generic.IList<string> HostMachineNames { get; set; }

        /// <summary>
        /// Gets or sets whether to shutdown the targeted machines when their
        /// maintenance activity is starting
        /// </summary>
        [JsonProperty(PropertyName = "Shutdown")]
        public bool? Shutdown { get; set; }

        /// <summary>
        /// Gets or sets possible values include: 'None', 'Kill'
        /// </summary>
        [JsonProperty(PropertyName = "JobStopStrategy")]
        public HypervisorMaintenanceJobStopStrategy? JobStopStrategy { get; set; }

    }

    /// <summary>
    /// Converts the job stop strategy to and from its server text.
    /// </summary>
    internal static class HypervisorMaintenanceJobStopStrategyEnumExtension
    {
        internal static string ToSerializedValue(this HypervisorMaintenanceJobStopStrategy? value)
        {
            return value == null ? null : value.Value.ToSerializedValue();
        }

        /// <summary>
        /// None is a real member that serializes as "None"; it is different from a null strategy,
        /// which the nullable overload maps to null.
        /// </summary>
        internal static string ToSerializedValue(this HypervisorMaintenanceJobStopStrategy value)
        {
            switch(value)
            {
                case HypervisorMaintenanceJobStopStrategy.None:
                    return "None";
                case HypervisorMaintenanceJobStopStrategy.Kill:
                    return "Kill";
            }
            return null;
        }

        /// <summary>
        /// Exact match only; unknown text gives null.
        /// </summary>
        internal static HypervisorMaintenanceJobStopStrategy? ParseHypervisorMaintenanceJobStopStrategy(this string value)
        {
            switch(value)
            {
                case "None":
                    return HypervisorMaintenanceJobStopStrategy.None;
                case "Kill":
                    return HypervisorMaintenanceJobStopStrategy.Kill;
            }
            return null;
        }
    }
}
