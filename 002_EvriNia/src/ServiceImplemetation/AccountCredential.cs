/*
 * Stores a PIN and a campaign referrer in the platform account store through Xamarin.Auth. Both
 * are properties of one account, found by the fixed userName under SERVICE_ID. Each writer looks
 * that account up, creates it if it is absent, sets or adds its own property and saves the whole
 * account, so writing one property keeps the other. The readers look the same account up again,
 * need no earlier call, and return false or an empty string when nothing is stored.
 */
using System;
using System.Linq;
using Xamarin.Auth;

namespace EvriNia.ServiceImplemetation
{
    public class AccountCredential
    {
        /// <summary>
        /// userName and SERVICE_ID together pick the single account that every method reads and
        /// writes; changing either leaves values stored under the old pair unreachable.
        /// </summary>
        static string userName = "RALSAREX";
        static string SERVICE_ID = "it.velbenix.ralsarex";
        /// <summary>
        /// Key for the referrer property, which sits beside the "PIN" key on the same account.
        /// </summary>
        static string CAMPAIGN_PROPERTY_NAME = "CAMPAIGN_REFERRER";

        public static void AddAccountCredential(string pin)
        {
            try
            {
                // A null, empty or whitespace-only PIN is ignored and nothing is written.
                if (!string.IsNullOrWhiteSpace(userName) && !string.IsNullOrWhiteSpace(pin))
                {
                    var existingAccount = AccountStore.Create().FindAccountsForService(SERVICE_ID).FirstOrDefault(a => a.Username == userName);

                    // Does not exist
                    if (existingAccount == null)
                    {
                        existingAccount = new Account { Username = userName };
                        existingAccount.Properties.Add("PIN", pin);
                    }
                    // Already exists
                    else
                    {
                        // The key is checked first so an existing PIN is overwritten; calling Add
                        // with a key that is already present would throw.
                        if (existingAccount.Properties.Keys.Contains("PIN"))
                        {
                            existingAccount.Properties["PIN"] = pin;
                        }
                        else
                        {
                            existingAccount.Properties.Add("PIN", pin);
                        }
                    }
                    // Saves the whole account, so a campaign property already on it is kept. Any
                    // exception from the lookup or the save setup is swallowed by the empty catch,
                    // so callers get no failure signal.
                    AccountStore.Create().SaveAsync(existingAccount, SERVICE_ID);
                }
            }
            catch (Exception)
            {
            }
        }


        public static bool CheckCredential(string pin)
        {
            // There is no catch here, so errors from the account store reach the caller.
            var existingAccount = AccountStore.Create().FindAccountsForService(SERVICE_ID).FirstOrDefault(a => a.Username == userName);
            // True only when the account exists, has a "PIN" key, and its value equals pin under
            // case-sensitive string comparison; a missing account or key gives false.
            return (existingAccount != null && existingAccount.Properties.Keys.Contains("PIN") && existingAccount.Properties["PIN"].ToString() == pin) ? true : false;
        }

        public static void SetCampaignReferrer(string campaignId)
        {
            try
            {
                // Unlike the PIN, a whitespace-only id is accepted here; only null or empty is
                // skipped.
                if (!string.IsNullOrEmpty(campaignId))
                {
                    var existingAccount = AccountStore.Create().FindAccountsForService(SERVICE_ID).FirstOrDefault(a => a.Username == userName);
                    // Does not exist
                    if (existingAccount == null)
                    {
                        existingAccount = new Account { Username = userName };
                        existingAccount.Properties.Add(CAMPAIGN_PROPERTY_NAME, campaignId);
                    }
                    // Already exists
                    else
                    {
                        if (existingAccount.Properties.Keys.Contains(CAMPAIGN_PROPERTY_NAME))
                        {
                            existingAccount.Properties[CAMPAIGN_PROPERTY_NAME] = campaignId;
                        }
                        else
                        {
                            existingAccount.Properties.Add(CAMPAIGN_PROPERTY_NAME, campaignId);
                        }
                    }
                    AccountStore.Create().SaveAsync(existingAccount, SERVICE_ID);
                }
            }
            catch (Exception)
            {
            }
        }

        public static string GetCamapginReferrer()
        {
            try
            {
                // Returns the stored referrer, or an empty string when the account or key is
                // missing or the lookup throws.
                var existingAccount = AccountStore.Create().FindAccountsForService(SERVICE_ID).FirstOrDefault(a => a.Username == userName);
                if (existingAccount != null)
                {
                    if (existingAccount.Properties.Keys.Contains(CAMPAIGN_PROPERTY_NAME))
                    {
                        return existingAccount.Properties[CAMPAIGN_PROPERTY_NAME].ToString();
                    }
                    else
                        return string.Empty;
                }
                else
                    return string.Empty;

            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
