/*
 * Plays short sound effects from one SoundPool that mixes up to three streams on the music stream.
 * The constructor loads three raw resources and keeps their sample ids; Play and PlaySplash fire
 * the button sound after a one-second delay, while TapMonster and TapTile play at once. Stop and
 * PlaySplash unload the button sound and zero its id, so the next Play or PlaySplash loads it
 * again. Dispose unloads every non-zero id and releases the pool.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Media;
using MMediaPlayer = Android.Media.MediaPlayer;
using static Android.Media.MediaPlayer;
using Android.Util;
using EvriNia.Droid.DependencyServices;
using Java.Lang;
using EvriNia.IDependencyServices;

[assembly: Xamarin.Forms.Dependency(typeof(MediaPlayHelper))]
namespace EvriNia.Droid.DependencyServices
{
    public class MediaPlayHelper : IMediaPlayHelper, IDisposable
    {
        SoundPool _soundPool;

        int _beepId;
        int _monsertId;
        int _tileBeep;

        public MediaPlayHelper()
        {
            // Three is the most streams played at once; the last argument is the sample-rate
            // quality, which SoundPool does not use.
            _soundPool = new SoundPool(3, Android.Media.Stream.Music, 0);

            _beepId = _soundPool.Load(global::Android.App.Application.Context, Resource.Raw.button, 1);
            _monsertId = _soundPool.Load(global::Android.App.Application.Context, Resource.Raw.monster, 1);
            _tileBeep = _soundPool.Load(global::Android.App.Application.Context, Resource.Raw.tile, 1);
        }

        /// <summary>
        /// As async void, this cannot be awaited by callers, and an exception raised after the
        /// delay does not reach them.
        /// </summary>
        public async void Play()
        {
            // A beep that PlaySplash or Stop unloaded is loaded again.
            if (_beepId == 0)
                _beepId = _soundPool.Load(global::Android.App.Application.Context, Resource.Raw.button, 1);
            // Load returns before decoding ends, and SoundPool.Play on a sample not yet ready
            // plays nothing; the one-second delay runs before Play is called.
            await WaitAndExecute(1000, () => _soundPool.Play(_beepId, 1, 1, 1, 0, 1));
        }

        protected async Task WaitAndExecute(int milisec, Action actionToExecute)
        {
            await Task.Delay(milisec); // only to see the effect
            actionToExecute.Invoke();
        }

        public async void Stop()
        {
            // Unloading happens five seconds after the call, so a Play issued within that window
            // still finds the sample loaded; the zeroed id makes the next Play load it again.
            await Task.Delay(5000); // only to see the effect
            _soundPool.Unload(_beepId);
            _beepId = 0;
        }

        /// <summary>
        /// The beep is unloaded after it plays once, and loaded again by the next Play or
        /// PlaySplash.
        /// </summary>
        public async void PlaySplash()
        {
            if (_beepId == 0)
                _beepId = _soundPool.Load(global::Android.App.Application.Context, Resource.Raw.button, 1);
            try
            {
                await WaitAndExecute(1000, () => _soundPool.Play(_beepId, 1, 1, 1, 0, 1));
            }
            finally
            {
                _soundPool.Unload(_beepId);
                _beepId = 0;
            }
        }

        public void TapMonster()
        {
            _soundPool.Play(_monsertId, 1, 1, 1, 0, 1);
        }

        public void TapTile()
        {
            _soundPool.Play(_tileBeep, 1, 1, 1, 0, 1);
        }

        public void Dispose()
        {
            // Zero ids are skipped because Stop and PlaySplash may already have unloaded the beep
            // and zeroed it.
            if (_beepId != 0)
            {
                _soundPool.Unload(_beepId);
                _beepId = 0;
            }
            if (_monsertId != 0)
            {
                _soundPool.Unload(_monsertId);
                _monsertId = 0;
            }
            if (_tileBeep != 0)
            {
                _soundPool.Unload(_tileBeep);
                _tileBeep = 0;
            }

            _soundPool.Dispose();
        }
    }


}
