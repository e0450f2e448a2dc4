// Stand-in: hosts the stand-in data service, one ServiceHost for each service contract under a
// base address, such as http://127.0.0.1:8731/, at <base address><contract name>.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;

namespace GarreLix.RDB.Data.AspNetMember.StandIn
{
    public class StandInHost : IDisposable
    {
        // Mono keeps its HTTP listeners in one static table that is not safe for threads, so
        // hosts that open or close at once (as in tests that run in parallel) take turns.
        static readonly object ListenerTableLock = new object();
        readonly List<ServiceHost> _hosts = new List<ServiceHost>();

        public StandInHost(string baseAddress)
        {
            // Mono's listeners each hold thread-pool threads while they wait; without room for
            // them, the pool adds a thread only every half second and the first calls stall.
            ThreadPool.SetMinThreads(64, 64);
            var store = new MemoryStore();
            Add<IUserService2>(new UserService(store), baseAddress);
            Add<IApplication_Service2>(new Application_Service(store), baseAddress);
            Add<IUserAppMemberService2>(new UserAppMemberService(store), baseAddress);
            Add<IRoleService2>(new RoleService(store), baseAddress);
            Add<IUserProfileService2>(new UserProfileService(store), baseAddress);
            Add<IUserProfileTypeService2>(new UserProfileTypeService(store), baseAddress);
            Add<IUsersInRoleService2>(new UsersInRoleService(store), baseAddress);
        }

        void Add<TContract>(object service, string baseAddress)
        {
            var host = new ServiceHost(service, new Uri(baseAddress + typeof(TContract).Name));
            host.Description.Behaviors.Find<ServiceBehaviorAttribute>().InstanceContextMode = InstanceContextMode.Single;
            host.AddServiceEndpoint(typeof(TContract), new BasicHttpBinding(), "");
            _hosts.Add(host);
        }

        public void Open()
        {
            lock (ListenerTableLock)
                foreach (ServiceHost host in _hosts)
                    host.Open();
        }

        public void Dispose()
        {
            lock (ListenerTableLock)
                foreach (ServiceHost host in _hosts)
                    host.Close();
        }
    }
}
