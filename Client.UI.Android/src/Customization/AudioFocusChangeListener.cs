/*
 * Implements the Android audio focus change listener with empty bodies, so a focus change it
 * receives causes no action.
 */
using System;
using Android.Media;

namespace Client.UI.Android.Customization
{
    internal class AudioFocusChangeListener : AudioManager.IOnAudioFocusChangeListener
    {
        public void Dispose()
        {
        }

        public IntPtr Handle { get; private set; }

        public void OnAudioFocusChange(AudioFocus focusChange)
        {
        }
    }
}
