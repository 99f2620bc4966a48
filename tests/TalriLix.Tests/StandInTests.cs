/*
 * Base class for tests that need the StubServer. Each test object starts the server in its
 * constructor with fixed credentials that subclasses reuse. Dispose, which xUnit calls after each
 * test, shuts the server down. FreePort also lets tests build URLs that nothing listens on.
 */
using System;
using System.Net;
using System.Net.Sockets;
using PaymentServers;

namespace TalriLix.Tests
{
    // Starts the stand-in of the two servers on a free 127.0.0.1 port for each test.
    public abstract class StandInTests : IDisposable
    {
        /// <summary>
        /// Subclasses pass these same values to GARMENIXInit, so requests are accepted by the
        /// server created here.
        /// </summary>
        protected const string Username = "merchant", Password = "s3cret", ApiKey = "api-key-1", CompanyId = "company-1";
        protected readonly StubServer server;

        protected StandInTests()
        {
            server = new StubServer(FreePort(), Username, Password, ApiKey, CompanyId);
            server.Start();
        }

        protected static int FreePort()
        {
            // Port 0 lets the operating system choose an unused loopback port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            // The probe is stopped so the port is free again for whoever binds it next.
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            // Stops the server so its port and listener do not outlive the test.
            server.Dispose();
        }
    }
}
