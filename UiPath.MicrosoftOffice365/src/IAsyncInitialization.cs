/*
 * Exposes a task that completes when asynchronous construction has finished.
 */
using System.Threading.Tasks;

namespace UiPath.MicrosoftOffice365
{
    public interface IAsyncInitialization
    {
        Task Initialization { get; }
    }
}
