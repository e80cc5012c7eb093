// Stand-in for the designer host itself: it does the host's part plainly, recording each thing
// that the host is asked to do and writing it to the given writer.
using System.Collections.Generic;
using System.IO;

namespace UiPath.Studio.Activities.Api
{
    public class StandInWorkflowDesignApi : IWorkflowDesignApi
    {
        public StandInWorkflowDesignApi(TextWriter log = null)
        {
            Log = log;
            WindowOperations = new StandInWindowOperations(this);
        }

        public TextWriter Log { get; }

        /// <summary>Every request the host received, in order.</summary>
        public List<string> Requests { get; } = new List<string>();

        public IWindowOperationsService WindowOperations { get; }

        internal void Record(string request)
        {
            Requests.Add(request);
            Log?.WriteLine("host: " + request);
        }
    }

    public class StandInWindowOperations : IWindowOperationsService
    {
        private readonly StandInWorkflowDesignApi _host;

        public StandInWindowOperations(StandInWorkflowDesignApi host)
        {
            _host = host;
        }

        public void DisableMainWindow() => _host.Record(nameof(DisableMainWindow));
        public void EnableMainWindow() => _host.Record(nameof(EnableMainWindow));
        public void MinimizeMainWindow() => _host.Record(nameof(MinimizeMainWindow));
        public void RestoreMainWindow() => _host.Record(nameof(RestoreMainWindow));
    }
}
