/*
 * Wraps one TransactionResultDto as the transactionResult field of a request body.
 */
using Newtonsoft.Json;
using System.Net.Http;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    public partial class SetTransactionParameters
    {
        public SetTransactionParameters()
        {
            CustomInit();
        }

        public SetTransactionParameters(TransactionResultDto transactionResult = default(TransactionResultDto))
        {
            TransactionResult = transactionResult;
            CustomInit();
        }

        partial void CustomInit();

        /// <summary>
        /// No Validate is defined, so a null result is serialized as given.
        /// </summary>
        [JsonProperty(PropertyName = "transactionResult")]
        public TransactionResultDto TransactionResult { get; set; }

    }
}
