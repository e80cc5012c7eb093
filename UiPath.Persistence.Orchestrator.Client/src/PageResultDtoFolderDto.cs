namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;

    public class PageResultDtoFolderDto
    {
        /// <summary>
        /// Initializes a new instance of the PageResultDtoFolderDto class.
        /// </summary>
        public PageResultDtoFolderDto()
        {
        }

        /// <summary>
        /// Initializes a new instance of the PageResultDtoFolderDto class.
        /// </summary>
        public PageResultDtoFolderDto(IList<FolderDto> pageItems = null, int? count = default(int?))
        {
            PageItems = pageItems;
            Count = count;
        }

        /// <summary>
        /// Gets or sets only the items from the requested page
        /// </summary>
        [JsonProperty(PropertyName = "pageItems")]
        public IList<FolderDto> PageItems { get; set; }

        /// <summary>
        /// Gets or sets total number of available items
        /// </summary>
        [JsonProperty(PropertyName = "count")]
        public int? Count { get; set; }

    }
}
