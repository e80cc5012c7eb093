/*
 * Defines the common fields of a task record serialized with Newtonsoft.Json, plus a cloning
 * scheme. Each concrete subclass supplies a fresh instance of its own type through CreateClone.
 * The base Clone then copies every shared property onto that instance, so subclasses only handle
 * their own fields.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using UiPath.Persistence.Activities.Utilities;
using TaskPriority = UiPath.Persistence.Orchestrator.Client.Models.FormTaskCreateRequestPriority;

namespace UiPath.Persistence.Activities.Model.Task
{
    public abstract class BaseTaskData : ICloneable
    {
        [JsonIgnore]
        public abstract TaskType Type { get; }

        public long? Id { get; set; }
        public TaskStatus? Status { get; set; }
        public string Title { get; set; }
        public TaskPriority? Priority { get; set; }
        public string TaskCatalogName { get; set; }
        public object Data { get; set; }
        public string Action { get; set; }
        public string FolderPath { get; set; }
        public long? AssignedToUserId { get; set; }
        public long? CreatorUserId { get; set; }
        public long? LastModifierUserId { get; set; }
        public DateTime? CreationTime { get; set; }
        public DateTime? LastModificationTime { get; set; }
        public long? OrganizationUnitId { get; set; }

        /// <summary>
        /// Newtonsoft.Json skips non-public members by default, so this attribute is what includes
        /// the internal mapping list in serialized output.
        /// </summary>
        [JsonProperty]
        internal List<ArgumentVariableMapping> ArgumentVariableMappingCollection { get; set; }

        protected abstract BaseTaskData CreateClone();

        /// <summary>
        /// Data is assigned as a reference, so the original and the clone share one Data object,
        /// and mutating it through either affects both.
        /// </summary>
        public virtual object Clone()
        {
            var clone = CreateClone();
            clone.Id = Id;
            clone.Action = Action;
            clone.Data = Data;
            clone.Status = Status;
            clone.Title = Title;
            clone.TaskCatalogName = TaskCatalogName;
            clone.Priority = Priority;
            clone.FolderPath = FolderPath;
            clone.AssignedToUserId = AssignedToUserId;
            clone.CreationTime = CreationTime;
            clone.CreatorUserId = CreatorUserId;
            clone.LastModificationTime = LastModificationTime;
            clone.LastModifierUserId = LastModifierUserId;
            clone.OrganizationUnitId = OrganizationUnitId;
            // A null collection stays null on the clone rather than becoming an empty list.
            if (ArgumentVariableMappingCollection != null)
            {
                // trick: deep copy as argument variable mapping has only primitive type object - i.e. string
                clone.ArgumentVariableMappingCollection = new List<ArgumentVariableMapping>(ArgumentVariableMappingCollection.Select(a => new ArgumentVariableMapping(a.ArgumentName, a.Type, a.VariableName, a.ArgumentDirection)));
            }
            return clone;
        }
    }
}
