// Stand-in for Xamarin.Auth's account store (not served): accounts kept by service in a JSON file in
// the app's Personal folder, where the app keeps its other files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Xamarin.Auth
{
    public class Account
    {
        public string Username { get; set; }

        public Dictionary<string, string> Properties { get; set; } = new Dictionary<string, string>();
    }

    public class AccountStore
    {
        static readonly object fileLock = new object();

        static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create), "Xamarin.Auth.Accounts.json");

        public static AccountStore Create()
        {
            return new AccountStore();
        }

        public IEnumerable<Account> FindAccountsForService(string serviceId)
        {
            lock (fileLock)
                return Load().TryGetValue(serviceId, out var accounts) ? accounts : new List<Account>();
        }

        /// <summary>
        /// Replaces the service's account of the same user name, or adds it.
        /// </summary>
        public Task SaveAsync(Account account, string serviceId)
        {
            lock (fileLock)
            {
                var services = Load();
                if (!services.TryGetValue(serviceId, out var accounts))
                    services[serviceId] = accounts = new List<Account>();
                accounts.RemoveAll(a => a.Username == account.Username);
                accounts.Add(account);
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(services));
            }
            return Task.CompletedTask;
        }

        static Dictionary<string, List<Account>> Load()
        {
            return File.Exists(FilePath)
                ? JsonConvert.DeserializeObject<Dictionary<string, List<Account>>>(File.ReadAllText(FilePath))
                : new Dictionary<string, List<Account>>();
        }
    }
}
