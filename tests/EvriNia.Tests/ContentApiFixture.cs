using System;
using ContentApi;
using EvriNia.DAL;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace EvriNia.Tests
{
    /// <summary>
    /// One in-process content API stand-in on a free loopback port, with the client and the devices
    /// pointed at it (the client's host setting is static, so the tests that use it run one at a time).
    /// </summary>
    public sealed class ContentApiFixture : IDisposable
    {
        public readonly WebApplication Server = ContentApiServer.Start();
        private static int nextNumber = new Random().Next(100000, 999999);

        public ContentApiFixture()
        {
            var address = new Uri(ContentApiServer.Address(Server));
            TelecomVASAPI.ConstantsTelecomVASAPI.myIp = address.Host;
            TelecomVASAPI.ConstantsTelecomVASAPI.myPort = address.Port.ToString();
            // The devices' app processes point their client at it as the device program does.
            Environment.SetEnvironmentVariable("EVRINIA_API", address.Host + ":" + address.Port);
        }

        public ContentState State => ContentApiServer.State(Server);

        /// <summary>
        /// A mobile number no test has used yet, as the user types it (10 digits).
        /// </summary>
        public string NewNumber() => "3470" + System.Threading.Interlocked.Increment(ref nextNumber);

        /// <summary>
        /// The code in the last SMS the server sent to a number.
        /// </summary>
        public string SmsCode(string msisdn) => System.Text.RegularExpressions.Regex.Match(State.LastSms(msisdn), "[0-9]{4,}").Value;

        public void Dispose() => Server.StopAsync().Wait();
    }

    [CollectionDefinition("app", DisableParallelization = true)]
    public class AppCollection : ICollectionFixture<ContentApiFixture>
    {
    }
}
