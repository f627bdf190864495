/*
 * Two repository client forms whose only work is in OnWork. The test form runs the client's Test
 * call. The setup form stores the applications the client reports as available, exposed through
 * Setups, which stays null until OnWork has run.
 */
using DorraLor.KeepInSync.Data;
using DorraLor.KeepInSync.Repositories;

namespace DorraLor.KeepInSync.Forms
{
    public class RepositoryClientTestForm : RepositoryClientForm
    {

        public RepositoryClientTestForm(RepositoryClient client)
            : base(client)
        {
        }

        protected override void OnWork(RepositoryClient client)
        {
            client.Test();
        }

    }

    public class RepositoryClientSetupForm : RepositoryClientForm
    {
        private ApplicationSetupCollection _setups;

        public ApplicationSetupCollection Setups { get { return _setups; } }
 
        public RepositoryClientSetupForm(RepositoryClient client)
            : base(client)
        {
        }

        protected override void OnWork(RepositoryClient client)
        {
            // The result is kept so callers can read it through Setups afterwards.
            _setups = client.GetAvailableApplications();
        }

    }

}
