// Stand-in for the Android.Media types that the app uses: AudioManager (audio focus is always
// granted; nothing plays) and MediaPlayer.
namespace Android.Media
{
    public enum Stream
    {
        VoiceCall = 0,
        System = 1,
        Ring = 2,
        Music = 3
    }

    public enum AudioFocus
    {
        Gain = 1,
        GainTransient = 2,
        Loss = -1,
        LossTransient = -2
    }

    public enum AudioFocusRequest
    {
        Failed = 0,
        Granted = 1
    }

    public class AudioManager : Java.Lang.Object
    {
        internal static readonly AudioManager Instance = new AudioManager();

        private AudioManager()
        {
        }

        public interface IOnAudioFocusChangeListener : Android.Runtime.IJavaObject
        {
            void OnAudioFocusChange(AudioFocus focusChange);
        }

        public AudioFocusRequest RequestAudioFocus(IOnAudioFocusChangeListener l, Stream streamType, AudioFocus durationHint)
        {
            // The listener is not stored, so no focus change ever reaches it.
            return AudioFocusRequest.Granted;
        }
    }

    public class MediaPlayer : Java.Lang.Object
    {
        public interface IOnCompletionListener : Android.Runtime.IJavaObject
        {
            void OnCompletion(MediaPlayer mp);
        }

        public void Release()
        {
        }
    }
}
