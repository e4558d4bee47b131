/*
 * Reads an install referrer from a broadcast intent and saves it through
 * AccountCredential.SetCampaignReferrer. Adobe Mobile is first configured from a bundled JSON
 * asset and handed the intent. The referrer is then taken from the "referrer" extra or, if that is
 * empty, from matching extras, with %26 and %3D unescaped.
 */
using Com.Adobe.Mobile;
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using EvriNia.ServiceImplemetation;

namespace EvriNia.Droid
{
    [BroadcastReceiver(Name = "it.velbenix.ralsarex.GPBroadcastReceiver")]

    internal class GPBroadcastReceiver : BroadcastReceiver
    {
        #region fields
        private static String TAG = "GPBroadcastReceiver";
        #endregion

        #region events
        public override void OnReceive(Context context, Intent intent)
        {
          
            var assets = context.Assets;
            //Adobe Adtech
            Config.DebugLogging = (Java.Lang.Boolean)false;
            // This runs before the try block, so a failure here is not turned into
            // "CampaignError".
            var config = assets.Open("ADBMobileConfigProduzione.json");
            Config.OverrideConfigStream(config);
            Analytics.ProcessReferrer(context, intent);


            try
            {
                Bundle extras = intent.Extras;
                if (extras != null)
                {
                    // Parameters are supposed to be in this format:
                    // key1=value1%26key2=value2
                    // they are url escaped
                    Console.WriteLine(TAG + extras.ToString());
                    var referrer = intent.GetStringExtra("referrer");
                    // With an empty or missing "referrer" extra, every extra is scanned. Each
                    // match overwrites the stored value, so the last matching key wins.
                    if (string.IsNullOrEmpty(referrer))
                    {
                        foreach (var key in extras.KeySet())
                        {
                            Console.WriteLine(TAG + key + " -> " + extras.Get(key)?.ToString());
                            // A null extra value throws here, and the catch below handles it.
                            referrer = extras.Get(key).ToString();
                            if (referrer.ToLowerInvariant().Contains("utm_campaign") || key.Equals("referrer"))
                            {
                                // Only these two escapes are decoded: "a%3D1%26utm_campaign%3Dx"
                                // becomes "a=1&utm_campaign=x", and other escapes stay as they
                                // are.
                                referrer = referrer.Replace("%26", "&");
                                referrer = referrer.Replace("%3D", "=");
                                AccountCredential.SetCampaignReferrer(referrer);
                            }
                        }
                    }
                    else
                    {
                        referrer = referrer.Replace("%26", "&");
                        referrer = referrer.Replace("%3D", "=");
                        AccountCredential.SetCampaignReferrer(referrer);
                    }
                }
                else
                {
                    var referrer = intent.GetStringExtra("referrer");

                    // Nothing is stored when there is no referrer.
                    if (!string.IsNullOrEmpty(referrer))
                    {
                        referrer = referrer.Replace("%26", "&");
                        referrer = referrer.Replace("%3D", "=");
                        AccountCredential.SetCampaignReferrer(referrer);
                    }
                }
            }
            catch (Exception ex)
            {
                // A fixed marker replaces the stored referrer when parsing fails.
                AccountCredential.SetCampaignReferrer("CampaignError");
            }
        }
        #endregion
    }
}
