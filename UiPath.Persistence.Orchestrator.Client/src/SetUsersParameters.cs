/*
 * Builds a request body listing user ids to add and user ids to remove in one request. Both lists
 * are required. The constructor stores them unchecked, and Validate refuses a null in either,
 * testing the added list before the removed one.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    public partial class SetUsersParameters
    {
        public SetUsersParameters()
        {
            CustomInit();
        }

        public SetUsersParameters(System.Collections.Generic.IList<long?> addedUserIds, System.Collections.Generic.IList<long?> removedUserIds)
        {
            AddedUserIds = addedUserIds;
            RemovedUserIds = removedUserIds;
            CustomInit();
        }

        partial void CustomInit();

        [JsonProperty(PropertyName = "addedUserIds")]
        public System.Collections.Generic.IList<long?> AddedUserIds { get; set; }

        [JsonProperty(PropertyName = "removedUserIds")]
        public System.Collections.Generic.IList<long?> RemovedUserIds { get; set; }

        /// <summary>
        /// Validate the object.
        /// </summary>
        /// <exception cref="ValidationException">
        /// Thrown if validation fails
        /// </exception>
        public virtual void Validate()
        {
            if (AddedUserIds == null)
            {
                // When both lists are null, only AddedUserIds is reported, because the first
                // failure ends validation.
                throw new ValidationException(ValidationRules.CannotBeNull, "AddedUserIds");
            }
            // Empty lists and null entries pass; overlap between the two lists is not checked.
            if (RemovedUserIds == null)
            {
                throw new ValidationException(ValidationRules.CannotBeNull, "RemovedUserIds");
            }
        }
    }
}
