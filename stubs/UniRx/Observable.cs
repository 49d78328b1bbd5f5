// Stand-in for UniRx (namespace UniRx): the operators the client calls, done by System.Reactive.
using System;
using Rx = System.Reactive.Linq.Observable;

namespace UniRx
{
	public static class Observable
	{
		public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate)
		{
			return Rx.Where(source, predicate);
		}

		public static IObservable<TR> Select<T, TR>(this IObservable<T> source, Func<T, TR> selector)
		{
			return Rx.Select(source, selector);
		}

		public static IObservable<T> Switch<T>(this IObservable<IObservable<T>> sources)
		{
			return Rx.Switch(sources);
		}

		public static IObservable<T> AsObservable<T>(this IObservable<T> source)
		{
			return Rx.AsObservable(source);
		}

		public static IObservable<TR> CombineLatest<TL, TRight, TR>(this IObservable<TL> left, IObservable<TRight> right, Func<TL, TRight, TR> selector)
		{
			return Rx.CombineLatest(left, right, selector);
		}
	}
}
