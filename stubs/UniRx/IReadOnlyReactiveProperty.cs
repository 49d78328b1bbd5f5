// Stand-in for UniRx (namespace UniRx): a value that tells its subscribers the current value and
// each change.
using System;

namespace UniRx
{
	public interface IReadOnlyReactiveProperty<T> : IObservable<T>
	{
		T Value { get; }
	}
}
