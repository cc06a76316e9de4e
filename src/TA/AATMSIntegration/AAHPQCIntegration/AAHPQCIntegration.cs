using System.Collections.Generic;
using QualityCenterHost;

namespace TA.AATMSIntegration.AAHPQCIntegration
{
    /// <summary>
    /// The connection to HP Quality Center. Credentials holds the host, port, login and password
    /// under the QCCredentials names; ValidateHPQCSettings logs in with them, and the lists are
    /// read while logged in (empty otherwise) until Disconnect.
    /// </summary>
    public class AAHPQCIntegration
    {
        private QCConnection connection;

        public AAHPQCIntegration()
        {
            Credentials = new Dictionary<string, string>();
        }

        public Dictionary<string, string> Credentials { get; set; }

        /// <summary>
        /// Logs in with the credentials; returns string.Empty, or why it could not.
        /// </summary>
        public string ValidateHPQCSettings()
        {
            Disconnect();
            if (Credentials == null)
            {
                return "HPQC credentials are missing.";
            }
            return QCConnection.Connect(Credential(QCCredentials.QCHost), Credential(QCCredentials.QCPort),
                Credential(QCCredentials.QCLogin), Credential(QCCredentials.QCPassword), out connection);
        }

        public List<string> GetDomainList()
        {
            return connection == null ? new List<string>() : connection.Domains();
        }

        public List<string> GetProjectList(string domain)
        {
            return connection == null || string.IsNullOrEmpty(domain) ? new List<string>() : connection.Projects(domain);
        }

        public List<string> GetTestSetList(string domain, string project)
        {
            return connection == null || string.IsNullOrEmpty(domain) || string.IsNullOrEmpty(project) ? new List<string>() : connection.TestSets(domain, project);
        }

        /// <summary>
        /// Links the run suite to the test set on the server; returns string.Empty, or why not.
        /// </summary>
        public string LinkTestSet(string domain, string project, string testSet, string runSuite)
        {
            if (connection == null)
            {
                return "HPQC not connected.";
            }
            try
            {
                connection.LinkRunSuite(domain, project, testSet, runSuite);
                return string.Empty;
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
        }

        public void Disconnect()
        {
            connection = null;
        }

        private string Credential(QCCredentials key)
        {
            string value;
            return Credentials.TryGetValue(key.ToString(), out value) ? value : string.Empty;
        }
    }
}
