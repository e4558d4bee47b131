/*
 * Internal contract to store a user name and PIN and check a pair.
 */
namespace EvriNia.IDependencyServices
{
    interface IAccountCredential
    {
        void AddAccountCredential(string userName, string pin);

        bool CheckCredential(string userName, string pin);
    }
}
