/*
 * Calls static Java helpers that scale a dimension for a given Context and set the size of a view.
 * GetScaled sends the Context and an int and returns Java's int result. The two SetViewSize
 * overloads pass a View with a width and a height, one of them also a float density, and return
 * nothing. Each method keys its lookup in the shared _members table by a local constant holding
 * the Java name and JNI signature, and that signature is what tells the two overloads apart.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IT.Velbenix.Secure_player_lib.Utils {
	// Metadata.xml XPath class reference: path="/api/package[@name='it.velbenix.secure_player_lib.utils']/class[@name='ViewsUtils']"
	[global::Android.Runtime.Register ("it/velbenix/secure_player_lib/utils/ViewsUtils", DoNotGenerateAcw=true)]
	public partial class ViewsUtils : global::Java.Lang.Object {

		/// <summary>
		/// Wraps an existing Java instance without creating a new one.
		/// </summary>
		protected ViewsUtils (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}


		// Metadata.xml XPath constructor reference: path="/api/package[@name='it.velbenix.secure_player_lib.utils']/class[@name='ViewsUtils']/constructor[@name='ViewsUtils' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ViewsUtils ()
			: base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when Java already built the object and only a managed peer is being
			// attached.
			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				// Creates the Java object with the no-argument constructor and takes over the
				// returned local reference through SetHandle.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.utils']/class[@name='ViewsUtils']/method[@name='getScaled' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("getScaled", "(Landroid/content/Context;I)I", "")]
		public static unsafe int GetScaled (global::Android.Content.Context context, int dimension)
		{
			const string __id = "getScaled.(Landroid/content/Context;I)I";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (((object) context) == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// dimension is passed as a Java int; the scaling itself is done entirely in Java.
				__args [1] = new JniArgumentValue (dimension);
				int __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.utils']/class[@name='ViewsUtils']/method[@name='setViewSize' and count(parameter)=3 and parameter[1][@type='android.view.View'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register ("setViewSize", "(Landroid/view/View;II)V", "")]
		public static unsafe void SetViewSize (global::Android.Views.View v, int w, int h)
		{
			// The signature with two ints selects the overload without density; changing it would
			// bind the other overload or none.
			const string __id = "setViewSize.(Landroid/view/View;II)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null view reaches Java as null; what Java does with it is decided there.
				__args [0] = new JniArgumentValue (((object) v) == null ? IntPtr.Zero : ((global::Java.Lang.Object) v).Handle);
				__args [1] = new JniArgumentValue (w);
				__args [2] = new JniArgumentValue (h);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='it.velbenix.secure_player_lib.utils']/class[@name='ViewsUtils']/method[@name='setViewSize' and count(parameter)=4 and parameter[1][@type='android.view.View'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='float']]"
		[global::Android.Runtime.Register ("setViewSize", "(Landroid/view/View;IIF)V", "")]
		public static unsafe void SetViewSize (global::Android.Views.View v, int w, int h, float density)
		{
			// The trailing F in the signature selects the overload that also takes a float
			// density.
			const string __id = "setViewSize.(Landroid/view/View;IIF)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (((object) v) == null ? IntPtr.Zero : ((global::Java.Lang.Object) v).Handle);
				__args [1] = new JniArgumentValue (w);
				__args [2] = new JniArgumentValue (h);
				// density is passed to Java as a float.
				__args [3] = new JniArgumentValue (density);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		/// <summary>
		/// Shared by both SetViewSize overloads and GetScaled; it caches a separate method ID for
		/// each key.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("it/velbenix/secure_player_lib/utils/ViewsUtils", typeof (ViewsUtils));

		/// <summary>
		/// Java class handle held by _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Lets inherited code resolve members through this class's table.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Dispatch boundary for instance calls; the static helpers shown here do not use it.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Type paired with ThresholdClass for the subclass check.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

	}
}
