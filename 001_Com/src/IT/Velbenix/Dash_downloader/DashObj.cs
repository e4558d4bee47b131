using System;
using Android.Runtime;

namespace IT.Velbenix.Dash_downloader {
	/// <summary>
	/// The manifest DashParser.Parse reads from a stream.
	/// </summary>
	[global::Android.Runtime.Register ("it/velbenix/dash_downloader/DashObj", DoNotGenerateAcw=true)]
	public class DashObj : global::Java.Lang.Object {

		protected DashObj (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
