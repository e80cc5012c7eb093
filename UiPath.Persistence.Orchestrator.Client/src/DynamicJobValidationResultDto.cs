using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Unlike most models here, the JSON names are PascalCase ("IsValid", "Errors"), so the
    /// attributes must keep that casing.
    /// </summary>
    public class DynamicJobValidationResultDto
    {
        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="DynamicJobValidationResultDto" /> class.
        /// </summary>
        public DynamicJobValidationResultDto()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="DynamicJobValidationResultDto" /> class.
        /// </summary>
        /// <param name="isValid">
        /// </param>
        /// <param name="errors">
        /// </param>
        public DynamicJobValidationResultDto(bool? isValid = default(bool?), IList<string> errors = default(IList<string>))
        {
            // IsValid is nullable, so a response without the field leaves null rather than false.
            IsValid = isValid;
            // Errors has a private setter, so it is set only here or by Json.NET, which writes
            // non-public setters marked with JsonProperty.
            Errors = errors;
        }


        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "IsValid")]
        public bool? IsValid { get; set; }

        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "Errors")]
        public IList<string> Errors { get; private set; }

    }
}
