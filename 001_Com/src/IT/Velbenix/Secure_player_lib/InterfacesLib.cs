/*
 * Declares C# views of Java interfaces from an Android player library and a metrics library, so
 * managed code can implement or call them across the Java bridge. Each Register attribute ties a
 * member to a Java name and a JNI signature. It also names a handler method on an Invoker type in
 * the SecurePlayerLib assembly, which routes calls between the two runtimes. Every interface
 * extends IJavaObject and IDisposable, so each instance wraps a Java object handle.
 */
using System;
using System.Collections.Generic;

using Android.Runtime;
using Java.Util;

namespace IT.Velbenix.Secure_player_lib
{
    /// <summary>
    /// The first argument is the slash-separated Java type path; the third names the Invoker class
    /// used when a Java object of this interface reaches C#.
    /// </summary>
    [Register ("it/velbenix/secure_player_lib/TLPlayerEvents", "", "IT.Velbenix.Secure_player_lib.ITLPlayerEventsInvoker")]
    public interface ITLPlayerEvents : IJavaObject, IDisposable
    {
        /// <summary>
        /// The signature (Ljava/util/List;)V takes a java.util.List and returns void, which the
        /// binding presents as IList&lt;string&gt;; changing this member means changing the
        /// signature and handler name together.
        /// </summary>
        [Register("onAudioReady", "(Ljava/util/List;)V", "GetOnAudioReady_Ljava_util_List_Handler:IT.Velbenix.Secure_player_lib.ITLPlayerEventsInvoker, SecurePlayerLib")]
        void OnAudioReady (IList<string> p0);

        [Register("onError", "(Lit/velbenix/secure_player_lib/TLErrorsLib;)V", "GetOnError_Lit_velbenix_secure_player_lib_TLErrorsLib_Handler:IT.Velbenix.Secure_player_lib.ITLPlayerEventsInvoker, SecurePlayerLib")]
        void OnError (TLErrorsLib p0);

        [Register("onProgressChanged", "()V", "GetOnProgressChangedHandler:IT.Velbenix.Secure_player_lib.ITLPlayerEventsInvoker, SecurePlayerLib")]
        void OnProgressChanged ();

        [Register("onResolutionsParsed", "(Ljava/util/List;)V", "GetOnResolutionsParsed_Ljava_util_List_Handler:IT.Velbenix.Secure_player_lib.ITLPlayerEventsInvoker, SecurePlayerLib")]
        void OnResolutionsParsed (IList<string> p0);

        /// <summary>
        /// (II)V means two Java int arguments, mapped in order to the two C# int parameters.
        /// </summary>
        [Register("onSecondScreenEvent", "(II)V", "GetOnSecondScreenEvent_IIHandler:IT.Velbenix.Secure_player_lib.ITLPlayerEventsInvoker, SecurePlayerLib")]
        void OnSecondScreenEvent (int p0, int p1);

        /// <summary>
        /// The $ in the signature marks TLPlayerStatus as a nested class of TLPlayerManager,
        /// matching the C# nesting TLPlayerManager.TLPlayerStatus.
        /// </summary>
        [Register("onStatusChanged", "(Lit/velbenix/secure_player_lib/TLPlayerManager$TLPlayerStatus;)V", "GetOnStatusChanged_Lit_velbenix_secure_player_lib_TLPlayerManager_TLPlayerStatus_Handler:IT.Velbenix.Secure_player_lib.ITLPlayerEventsInvoker, SecurePlayerLib")]
        void OnStatusChanged (TLPlayerManager.TLPlayerStatus p0);

        [Register("onSubtitlesReady", "(Ljava/util/List;)V", "GetOnSubtitlesReady_Ljava_util_List_Handler:IT.Velbenix.Secure_player_lib.ITLPlayerEventsInvoker, SecurePlayerLib")]
        void OnSubtitlesReady (IList<string> p0);
    }
}


namespace IT.Velbenix.Metrics_library
{
    [Register ("it/velbenix/metrics_library/IMobileUserInformations", "", "IT.Velbenix.Metrics_library.IMobileUserInformationsInvoker")]
    public interface IMobileUserInformations : IJavaObject, IDisposable
    {
        string MobileApn {
            // Only a getter is bound, so the attribute sits on get and names the Java getMobileApn
            // method returning java.lang.String.
            [global::Android.Runtime.Register ("getMobileApn", "()Ljava/lang/String;", "GetGetMobileApnHandler:IT.Velbenix.Metrics_library.IMobileUserInformationsInvoker, SecurePlayerLib")]
            get;
        }

        string MobileOperator {
            [global::Android.Runtime.Register ("getMobileOperator", "()Ljava/lang/String;", "GetGetMobileOperatorHandler:IT.Velbenix.Metrics_library.IMobileUserInformationsInvoker, SecurePlayerLib")]
            get;
        }

        string Token {
            [global::Android.Runtime.Register ("getToken", "()Ljava/lang/String;", "GetGetTokenHandler:IT.Velbenix.Metrics_library.IMobileUserInformationsInvoker, SecurePlayerLib")]
            get;
        }

        string Username {
            [global::Android.Runtime.Register ("getUsername", "()Ljava/lang/String;", "GetGetUsernameHandler:IT.Velbenix.Metrics_library.IMobileUserInformationsInvoker, SecurePlayerLib")]
            get;
        }
    }

    [Register ("it/velbenix/metrics_library/IPacket", "", "IT.Velbenix.Metrics_library.IPacketInvoker")]
    public interface IPacket : IJavaObject, IDisposable
    {
        /// <summary>
        /// UUID is Java.Util.UUID from the using directive, not System.Guid.
        /// </summary>
        UUID Id {
            [Register ("getId", "()Ljava/util/UUID;", "GetGetIdHandler:IT.Velbenix.Metrics_library.IPacketInvoker, SecurePlayerLib")]
            get;
        }

        [Register ("toXml", "()Ljava/lang/String;", "GetToXmlHandler:IT.Velbenix.Metrics_library.IPacketInvoker, SecurePlayerLib")]
        string ToXml ();
    }
}

namespace IT.Velbenix.Secure_player_lib.Player.Exo_player
{
    [Register ("it/velbenix/secure_player_lib/player/exo_player/IOnTlkLicense", "", "IT.Velbenix.Secure_player_lib.Player.Exo_player.IOnTlkLicenseInvoker")]
    public interface IOnTlkLicense : IJavaObject, IDisposable
    {
        /// <summary>
        /// Java method lookup is case-sensitive, so the registered name OnLicenseAcquired, with a
        /// capital O, must match the Java declaration exactly; J in the signature is a Java long.
        /// </summary>
        [Register("OnLicenseAcquired", "(Ljava/lang/String;J)V", "GetOnLicenseAcquired_Ljava_lang_String_JHandler:IT.Velbenix.Secure_player_lib.Player.Exo_player.IOnTlkLicenseInvoker, SecurePlayerLib")]
        void OnLicenseAcquired (string p0, long p1);

        [Register("OnLicenseError", "(I)V", "GetOnLicenseError_IHandler:IT.Velbenix.Secure_player_lib.Player.Exo_player.IOnTlkLicenseInvoker, SecurePlayerLib")]
        void OnLicenseError (int p0);
    }
}
