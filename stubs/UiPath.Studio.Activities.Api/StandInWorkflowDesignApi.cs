// Stand-in for the designer host itself: it does the host's part plainly, recording each thing
// that the host is asked to do and writing it to the given writer. It has the features it is
// given, and answers settings requests from the keys and values it is given, or fails when told to.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UiPath.Api;

namespace UiPath.Studio.Activities.Api
{
    public class StandInWorkflowDesignApi : IWorkflowDesignApi, IHasFeature
    {
        public StandInWorkflowDesignApi(TextWriter log = null)
        {
            Log = log;
            WindowOperations = new StandInWindowOperations(this);
            OrganizationalSettings = new StandInOrganizationalSettings(this);
        }

        public TextWriter Log { get; }

        /// <summary>Every request the host received, in order.</summary>
        public List<string> Requests { get; } = new List<string>();

        /// <summary>The names of the features the host has.</summary>
        public List<string> Features { get; } = new List<string>();

        public IWindowOperationsService WindowOperations { get; }

        public IOrganizationalSettingsService OrganizationalSettings { get; }

        /// <summary>The organization's settings, by key.</summary>
        public Dictionary<string, object> Settings { get; } = new Dictionary<string, object>();

        /// <summary>When set, reading the settings fails as a host without a connection would.</summary>
        public bool SettingsFail { get; set; }

        public bool HasFeature(string feature)
        {
            Record(nameof(HasFeature) + " " + feature);
            return Features.Contains(feature);
        }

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

    public class StandInOrganizationalSettings : IOrganizationalSettingsService
    {
        private readonly StandInWorkflowDesignApi _host;

        public StandInOrganizationalSettings(StandInWorkflowDesignApi host)
        {
            _host = host;
        }

        /// <summary>The asked keys that the organization has set, with their values.</summary>
        public Task<Dictionary<string, object>> GetSettingsAsync(IEnumerable<string> keys, CancellationToken cancellationToken = default)
        {
            var asked = keys.ToList();
            _host.Record(nameof(GetSettingsAsync) + " " + string.Join(", ", asked));
            if (_host.SettingsFail)
            {
                throw new InvalidOperationException("The organization settings could not be read.");
            }
            var found = asked.Where(_host.Settings.ContainsKey).Distinct().ToDictionary(k => k, k => _host.Settings[k]);
            return Task.FromResult(found);
        }
    }
}
