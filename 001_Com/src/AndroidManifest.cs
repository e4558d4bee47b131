using Android.App;
using Android.OS;
using Android.Runtime;

// This is here because currently the auto-generated API surface lacks the
// [TargetApi] attributes
[assembly:UsesSdk(MinSdkVersion = 16, TargetSdkVersion = 23)]
