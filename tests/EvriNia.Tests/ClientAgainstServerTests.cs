/*
 * Drives the app's REST client against the in-process content server shared by the "app"
 * collection. It checks the server's answers to SMS-code identification, account lookup, PIN
 * verification and purchase. Each test makes its own client and, through the fixture, a number no
 * earlier test used, so accounts from one test never meet another's. The SMS code is read back
 * from the server's state instead of being received.
 */
using System.Threading.Tasks;
using EvriNia.DAL;
using Xunit;

namespace EvriNia.Tests
{
    /// <summary>
    /// The server rules that the app's identification and parent-area jobs rest on, through the
    /// app's own client.
    /// </summary>
    [Collection("app")]
    public class ClientAgainstServerTests
    {
        private readonly ContentApiFixture api;

        public ClientAgainstServerTests(ContentApiFixture api) => this.api = api;

        /// <summary>
        /// Posts the number so the server sends an SMS, then answers with the code read back from
        /// the server's state. The post must come first, because SmsCode reads the last SMS sent to
        /// that number. The ID in the reply is the account that the later calls use.
        /// </summary>
        private async Task<string> Identify(TelecomVASAPI client, string msisdn)
        {
            await client.OTP.PostAsync(msisdn);
            return (await client.OTP.GetAsync(msisdn, api.SmsCode(msisdn))).ID;
        }

        [Fact]
        public async Task AWrongSmsCodeGivesKoAndTheRightOneTheAccount()
        {
            var client = new TelecomVASAPI();
            var msisdn = "0039" + api.NewNumber();
            await client.OTP.PostAsync(msisdn);
            var code = api.SmsCode(msisdn);

            // Picks a six-digit code that differs from the real one whichever it is, so this first
            // answer is always wrong.
            var wrong = await client.OTP.GetAsync(msisdn, code == "000000" ? "111111" : "000000");
            var right = await client.OTP.GetAsync(msisdn, code);

            Assert.NotEqual("OK", wrong.Resultcode);
            Assert.Null(wrong.ID);
            Assert.Equal("OK", right.Resultcode);
            Assert.Equal(api.State.AccountIdOf(msisdn), right.ID);
            var account = await client.Account.PostAsync(right.ID);
            Assert.Equal("OK", account.Resultcode);
            Assert.NotEqual("ACTIVE", account.ServiceStatus);
        }

        [Fact]
        public async Task AnUnknownAccountGivesKo()
        {
            var account = await new TelecomVASAPI().Account.PostAsync("no-such-account");

            Assert.StartsWith("KO", account.Resultcode);
        }

        [Fact]
        public async Task AWrongPinLowersTheRemainingAttemptsAndTheRightOneIsValid()
        {
            var client = new TelecomVASAPI();
            var id = await Identify(client, "0039" + api.NewNumber());
            await client.PIN.PutAsync(id, "1234");

            var first = await client.PINVerification.PostAsync(id, "9999");
            var second = await client.PINVerification.PostAsync(id, "9999");
            var right = await client.PINVerification.PostAsync(id, "1234");

            // NotEqual(true, …) accepts both false and null for Valid.
            Assert.NotEqual(true, first.Valid);
            Assert.Equal(first.Remainingattempts - 1, second.Remainingattempts);
            Assert.Equal("OK", right.Resultcode);
            Assert.True(right.Valid);
        }

        [Fact]
        public async Task OperatorBillingAnswersUnpaid()
        {
            var client = new TelecomVASAPI();
            var id = await Identify(client, "0039" + api.NewNumber());

            var purchase = await client.Purchase.PostAsync(id, null);

            Assert.NotEqual("OK", purchase.Resultcode);
            Assert.NotEqual("ACTIVE", (await client.Account.PostAsync(id)).ServiceStatus);
        }
    }
}
