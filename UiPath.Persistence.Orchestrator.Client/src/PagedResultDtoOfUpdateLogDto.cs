namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections.Generic;

    /// <summary>
    /// One page of update logs and the number of logs on all pages.
    /// </summary>
    public partial class PagedResultDtoOfUpdateLogDto
    {
        /// <summary>
        /// Initializes a new instance of the PagedResultDtoOfUpdateLogDto class.
        /// </summary>
        public PagedResultDtoOfUpdateLogDto()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the PagedResultDtoOfUpdateLogDto class.
        /// </summary>
        public PagedResultDtoOfUpdateLogDto(IList<UpdateLogDto> items = default(IList<UpdateLogDto>), long? totalCount = default(long?))
        {
            Items = items;
            TotalCount = totalCount;
            CustomInit();
        }

        partial void CustomInit();

        [JsonProperty(PropertyName = "Items")]
        public IList<UpdateLogDto> Items { get; set; }

        [JsonProperty(PropertyName = "TotalCount")]
        public long? TotalCount { get; set; }
    }

    /// <summary>
    /// One update log of a machine or user session.
    /// </summary>
    public partial class UpdateLogDto
    {
        /// <summary>
        /// Initializes a new instance of the UpdateLogDto class.
        /// </summary>
        public UpdateLogDto()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the UpdateLogDto class.
        /// </summary>
        public UpdateLogDto(long? id = default(long?), System.Guid? installationId = default(System.Guid?), string version = default(string), string status = default(string), string message = default(string), System.DateTime? creationTime = default(System.DateTime?))
        {
            Id = id;
            InstallationId = installationId;
            Version = version;
            Status = status;
            Message = message;
            CreationTime = creationTime;
            CustomInit();
        }

        partial void CustomInit();

        [JsonProperty(PropertyName = "Id")]
        public long? Id { get; set; }

        [JsonProperty(PropertyName = "InstallationId")]
        public System.Guid? InstallationId { get; set; }

        [JsonProperty(PropertyName = "Version")]
        public string Version { get; set; }

        [JsonProperty(PropertyName = "Status")]
        public string Status { get; set; }

        [JsonProperty(PropertyName = "Message")]
        public string Message { get; set; }

        [JsonProperty(PropertyName = "CreationTime")]
        public System.DateTime? CreationTime { get; set; }
    }
}
