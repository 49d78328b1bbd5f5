// Stand-in for UniRx (namespace UniRx): a command that raises its parameter to its subscribers
// when executed while it can execute.
using System;

namespace UniRx
{
	public interface IReactiveCommand<T> : IObservable<T>
	{
		IReadOnlyReactiveProperty<bool> CanExecute { get; }
		bool Execute(T parameter);
	}
}
