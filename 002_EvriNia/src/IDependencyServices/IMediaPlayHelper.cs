/*
 * Contract for splash, tap and general playback calls; implementers must also implement
 * IDisposable.
 */
using System;
using Xamarin.Forms;

namespace EvriNia.IDependencyServices
{
	public interface IMediaPlayHelper : IDisposable
	{
		void Play();

		void PlaySplash();

		void Stop();

		void TapMonster();

		void TapTile();
	}
}
