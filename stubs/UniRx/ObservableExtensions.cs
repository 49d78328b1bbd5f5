// Stand-in for UniRx (namespace UniRx): subscribing with a callback.
using System;

namespace UniRx
{
	public static class ObservableExtensions
	{
		public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
		{
			return System.ObservableExtensions.Subscribe(source, onNext);
		}

		// Subscribes onNext like Subscribe, as the client's views call it.
		public static IDisposable SubscribePublish<T>(this IObservable<T> source, Action<T> onNext)
		{
			return System.ObservableExtensions.Subscribe(source, onNext);
		}
	}
}
