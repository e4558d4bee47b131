/*
 * Refreshes the shared BaseViewModel.AppContext from the account that TelecomVASAPI returns for
 * the stored Id. Profiles are reconciled with the server list by ID, and the selected ProfileId is
 * cleared if its profile is gone. The PIN, subscription and status flags are then overwritten.
 * Nothing happens without an Id, and any failure is rethrown to the caller.
 */
using System;
using EvriNia.DAL;
using EvriNia.ViewModels;
using EvriNia.DAL.Models;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;

namespace EvriNia.Utilities
{
    public class AccountDetails
    {
        public AccountDetails()
        {
        }

        public static async Task  GetAccountDetails()
        {
            try
            {
                if (!string.IsNullOrEmpty(BaseViewModel.AppContext.Id))
                {
                    AccountModel accInfo = await new TelecomVASAPI().Account.PostAsync(BaseViewModel.AppContext.Id);
                    // AccountInfo is filled only when it is empty, so an existing one is not
                    // replaced, although the flags below come from the new response.
                    if (BaseViewModel.AppContext.AccountInfo == null)
                        BaseViewModel.AppContext.AccountInfo = accInfo;
                    if (BaseViewModel.AppContext.Profiles == null)
                        BaseViewModel.AppContext.Profiles = accInfo.Profiles;
                    else
                    {
                        // Reconciliation by ID: with local profiles {1,2} and server {2,3},
                        // profile 1 is dropped and 3 is appended, leaving {2,3}. Profiles kept
                        // from the local list stay as the local objects, not the server's. Each
                        // change assigns a new list instead of editing the one being looped over.
                        foreach (var profileDelete in BaseViewModel.AppContext.Profiles)
                        {
                            var CheckExisting = accInfo.Profiles.FirstOrDefault(i => i.ID == profileDelete.ID);
                            if (CheckExisting == null)
                            {
                                List<Profile> profileList = BaseViewModel.AppContext.Profiles.ToList();
                                profileList.Remove(profileDelete);
                                BaseViewModel.AppContext.Profiles = profileList;
                            }
                        }
                        foreach (var profile in accInfo.Profiles)
                        {
                            if (BaseViewModel.AppContext.Profiles.FirstOrDefault(i => i.ID == profile.ID) == null)
                            {

                                List<Profile> profileList = BaseViewModel.AppContext.Profiles.ToList();
                                profileList.Add(profile);
                                BaseViewModel.AppContext.Profiles = profileList;
                            }

                        }
                        // Clears ProfileId when no profile matches it, as with 1 in the example
                        // above, so a removed profile does not stay selected.
                        if (BaseViewModel.AppContext.Profiles.FirstOrDefault(i => i.ID == BaseViewModel.AppContext.ProfileId) == null)
                        {
                            BaseViewModel.AppContext.ProfileId = null;
                        }
                    }

                    // A missing Haspin counts as false.
                    BaseViewModel.AppContext.Haspin = accInfo.Haspin.HasValue && accInfo.Haspin.Value ? true : false;
                    // A subscription needs ServiceStatus equal to Constants.ACTIVE, and null
                    // counts as none. AccountStatus is set to active on every call that reaches
                    // this point.
                    BaseViewModel.AppContext.HasSubscription = accInfo.ServiceStatus != null && accInfo.ServiceStatus.Equals(Constants.ACTIVE) ? true : false;
                    BaseViewModel.AppContext.AccountStatus = Constants.ACTIVE;
                    // ServiceCode is copied into a static on Constants that can be read app-wide.
                    Constants.StatoUtente = accInfo.ServiceCode;
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown to the caller; context fields set before the failure
                // keep their new values.
                throw ex;
            }
        }
    }
}
