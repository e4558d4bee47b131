namespace Com.Google.Android.Exoplayer2
{
    using System;
    using global::Android.Runtime;
    using Com.Google.Android.Exoplayer2.Text;

    /// <summary>
    /// The text component of a <see cref="IPlayer"/>.
    /// </summary>
    [Register("com/google/android/exoplayer2/Player$TextComponent", "", "Com.Google.Android.Exoplayer2.IPlayerTextComponentInvoker")]
    public interface IPlayerTextComponent : IJavaObject, IDisposable
    {
        /// <summary>
        /// Adds an output to receive text.
        /// </summary>
        /// <param name="output">The output to add.</param>
        [Register("addTextOutput", "(Lcom/google/android/exoplayer2/text/TextOutput;)V", "GetAddTextOutput_Lcom_google_android_exoplayer2_text_TextOutput_Handler:Com.Google.Android.Exoplayer2.IPlayerTextComponentInvoker, SecurePlayerLib")]
        void AddTextOutput(ITextOutput output);

        /// <summary>
        /// Removes an output to receive text.
        /// </summary>
        /// <param name="output">The output to remove.</param>
        [Register("removeTextOutput", "(Lcom/google/android/exoplayer2/text/TextOutput;)V", "GetRemoveTextOutput_Lcom_google_android_exoplayer2_text_TextOutput_Handler:Com.Google.Android.Exoplayer2.IPlayerTextComponentInvoker, SecurePlayerLib")]
        void RemoveTextOutput(ITextOutput output);
    }
}
