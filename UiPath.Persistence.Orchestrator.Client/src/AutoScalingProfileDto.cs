using Microsoft.Rest;
using Newtonsoft.Json;
using System;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Auto-scaling profile
    /// </summary>
    public partial class AutoScalingProfileDto
    {
        /// <summary>
        /// Initializes a new instance of the AutoScalingProfileDto class.
        /// </summary>
        public AutoScalingProfileDto()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the AutoScalingProfileDto class.
        /// </summary>
        public AutoScalingProfileDto(int? minMachinesAvailable = default(int?), int? idleTimeoutMinutes = default(int?), decimal? allocationScaleFactor = default(decimal?), AutoScalingProfileDtoType? type = default(AutoScalingProfileDtoType?), System.DateTime? startTime = default(System.DateTime?), System.DateTime? endTime = default(System.DateTime?), long? id = default(long?))
        {
            // Values are stored as given; range checks run only when Validate is called, so a
            // constructed object may hold out-of-range numbers until then.
            MinMachinesAvailable = minMachinesAvailable;
            IdleTimeoutMinutes = idleTimeoutMinutes;
            AllocationScaleFactor = allocationScaleFactor;
            Type = type;
            StartTime = startTime;
            EndTime = endTime;
            Id = id;
            CustomInit();
        }
        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();
        /// <summary>
        /// Gets or sets min machines available
        /// </summary>
        [JsonProperty(PropertyName = "MinMachinesAvailable")]
        public int? MinMachinesAvailable { get; set; }

        /// <summary>
        /// Gets or sets idle timeout minutes
        /// </summary>
        [JsonProperty(PropertyName = "IdleTimeoutMinutes")]
        public int? IdleTimeoutMinutes { get; set; }

        /// <summary>
        /// Gets or sets allocation scale factor
        /// </summary>
        [JsonProperty(PropertyName = "AllocationScaleFactor")]
        public decimal? AllocationScaleFactor { get; set; }

        /// <summary>
        /// Gets or sets possible values include: 'CostEfficient', 'Balanced',
        /// 'Fast', 'Custom'
        /// </summary>
        [JsonProperty(PropertyName = "Type")]
        public AutoScalingProfileDtoType? Type { get; set; }

        /// <summary>
        /// Gets or sets start time
        /// </summary>
        [JsonProperty(PropertyName = "StartTime")]
        public System.DateTime? StartTime { get; set; }

        /// <summary>
        /// Gets or sets end time
        /// </summary>
        [JsonProperty(PropertyName = "EndTime")]
        public System.DateTime? EndTime { get; set; }

        /// <summary>
        /// Gets or sets identifier of the auto-scaling profile
        /// </summary>
        [JsonProperty(PropertyName = "Id")]
        public long? Id { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            // An int? can never exceed int.MaxValue, so this check never throws; the effective
            // rule is the lower bound below.
            if (MinMachinesAvailable > int.MaxValue)
            {
                throw new ValidationException(ValidationRules.InclusiveMaximum, "MinMachinesAvailable", int.MaxValue);
            }
            // A null value compares false with any number under lifted operators, so an unset
            // count passes both checks.
            if (MinMachinesAvailable < 0)
            {
                throw new ValidationException(ValidationRules.InclusiveMinimum, "MinMachinesAvailable", 0);
            }
            if (IdleTimeoutMinutes > int.MaxValue)
            {
                throw new ValidationException(ValidationRules.InclusiveMaximum, "IdleTimeoutMinutes", int.MaxValue);
            }
            if (IdleTimeoutMinutes < 0)
            {
                throw new ValidationException(ValidationRules.InclusiveMinimum, "IdleTimeoutMinutes", 0);
            }
            // AllocationScaleFactor must lie in the inclusive range 0 to 1, for example 0.5 passes
            // and 1.01 fails; null passes.
            if (AllocationScaleFactor > decimal.One)
            {
                throw new ValidationException(ValidationRules.InclusiveMaximum, "AllocationScaleFactor", decimal.One);
            }
            if (AllocationScaleFactor < 0)
            {
                throw new ValidationException(ValidationRules.InclusiveMinimum, "AllocationScaleFactor", decimal.Zero);
            }
        }
    }

    /// <summary>
    /// Maps the profile type to the exact text the server uses, and back.
    /// </summary>
    internal static class AutoScalingProfileDtoTypeEnumExtension
    {
        internal static string ToSerializedValue(this AutoScalingProfileDtoType? value)
        {
            // A null input gives null rather than throwing.
            return value == null ? null : value.Value.ToSerializedValue();
        }

        internal static string ToSerializedValue(this AutoScalingProfileDtoType value)
        {
            switch(value)
            {
                case AutoScalingProfileDtoType.CostEfficient:
                    return "CostEfficient";
                case AutoScalingProfileDtoType.Balanced:
                    return "Balanced";
                case AutoScalingProfileDtoType.Fast:
                    return "Fast";
                case AutoScalingProfileDtoType.Custom:
                    return "Custom";
            }
            // Values outside the listed members serialize as null instead of failing.
            return null;
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "fast" or " Fast" yield null.
        /// </summary>
        internal static AutoScalingProfileDtoType? ParseAutoScalingProfileDtoType(this string value)
        {
            switch(value)
            {
                case "CostEfficient":
                    return AutoScalingProfileDtoType.CostEfficient;
                case "Balanced":
                    return AutoScalingProfileDtoType.Balanced;
                case "Fast":
                    return AutoScalingProfileDtoType.Fast;
                case "Custom":
                    return AutoScalingProfileDtoType.Custom;
            }
            return null;
        }
    }
}
