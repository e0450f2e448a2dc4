using System;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading.Tasks;
using GarreLix.RDB.Data.AspNetMember;
using Xunit;

/// <summary>
/// What every proxy does alike, each in its own code: its other two constructors, and its
/// failures with and without DelHandleError.
/// </summary>
public class ProxyConnectionTests : StandInTest
{
    static readonly Type[] ProxyTypes =
    {
        typeof(UserServiceProxy), typeof(Application_ServiceProxy), typeof(UserAppMemberServiceProxy), typeof(RoleServiceProxy),
        typeof(UserProfileServiceProxy), typeof(UserProfileTypeServiceProxy), typeof(UsersInRoleServiceProxy)
    };

    static string ContractName(Type proxyType)
    {
        // Single throws unless exactly one interface name ends in "Service2". That name is also
        // the path StandInHost serves the contract at.
        return proxyType.GetInterfaces().Single(i => i.Name.EndsWith("Service2")).Name;
    }

    static object Bound(Type proxyType, int port)
    {
        return Activator.CreateInstance(proxyType, new BasicHttpBinding(), new EndpointAddress("http://127.0.0.1:" + port + "/" + ContractName(proxyType)));
    }

    [Fact]
    public async Task A_named_configuration_or_a_binding_with_an_address_reaches_the_service()
    {
        foreach (Type proxyType in ProxyTypes)
        {
            // Local moves the named proxy to this test's port, so only the contract and binding
            // come from App.config.
            dynamic named = await Call<object>(Local(Activator.CreateInstance(proxyType, "Named")), true, "GetSetInfo", Cntx, null);
            Assert.True(named.DoesSetExist);
            dynamic bound = await Call<object>(Bound(proxyType, Port), false, "GetSetInfo", Cntx, null);
            Assert.True(bound.DoesSetExist);
        }
    }

    [Fact]
    public async Task With_a_handler_a_failed_call_hands_it_the_exception_and_returns_null_or_0()
    {
        // The port was just released, so nothing listens there and each call fails with
        // EndpointNotFoundException.
        int deadPort = FreePort();
        foreach (Type proxyType in ProxyTypes)
        {
            object proxy = Bound(proxyType, deadPort);
            Exception handled = null;
            proxyType.GetField("DelHandleError").SetValue(proxy, (Action<Exception>)(ex => handled = ex));
            object set = Activator.CreateInstance(proxyType.GetMethod("GetSetInfo").ReturnType);

            // With a handler set, the handler gets the exception and the call returns null, or 0
            // for the count, instead of throwing.
            Assert.Null(await Call<object>(proxy, false, "GetSetInfo", Cntx, null));
            Assert.IsType<EndpointNotFoundException>(handled);
            handled = null;
            Assert.Equal(0L, await Call<long>(proxy, true, "QueryEntityCount", Cntx, set, Query));
            Assert.IsType<EndpointNotFoundException>(handled);
        }
    }

    [Fact]
    public async Task Without_a_handler_a_failed_call_throws_server_exception_around_the_original()
    {
        int deadPort = FreePort();
        foreach (Type proxyType in ProxyTypes)
        {
            object proxy = Bound(proxyType, deadPort);
            // Reflection wraps the thrown exception in TargetInvocationException. Inside is the
            // proxy's "server exception", which in turn holds the endpoint failure.
            var sync = Assert.Throws<TargetInvocationException>(() => proxyType.GetMethod("GetSetInfo").Invoke(proxy, new object[] { Cntx, null }));
            Assert.Equal("server exception", sync.InnerException.Message);
            Assert.IsType<EndpointNotFoundException>(sync.InnerException.InnerException);
            var viaTask = await Assert.ThrowsAsync<Exception>(() => Call<object>(proxy, true, "GetSetInfo", Cntx, null));
            Assert.Equal("server exception", viaTask.Message);
            Assert.IsType<EndpointNotFoundException>(viaTask.InnerException);
        }

        var members = Local(new UserAppMemberServiceProxy());
        // Nothing is seeded in this test. The FaultException returned for member a9/u9 is wrapped
        // the same way as the connection failures above.
        var fault = Assert.Throws<Exception>(() => members.UpdateEntityComment(Cntx, "a9", "u9", "x"));
        Assert.Equal("server exception", fault.Message);
        Assert.IsAssignableFrom<FaultException>(fault.InnerException);
    }
}
