// Stand-in for UniRx (namespace UniRx): ReactiveCommand, whose CanExecute follows a source of
// bools (true when made without one).
using System;
using System.Reactive.Subjects;

namespace UniRx
{
	public class ReactiveCommand<T> : IReactiveCommand<T>, IDisposable
	{
		readonly Subject<T> m_trigger = new Subject<T>();
		readonly ReactiveProperty<bool> m_canExecute;
		readonly IDisposable m_sourceSubscription;

		public ReactiveCommand()
		{
			m_canExecute = new ReactiveProperty<bool>(true);
		}

		public ReactiveCommand(IObservable<bool> canExecuteSource, bool initialValue = true)
		{
			m_canExecute = new ReactiveProperty<bool>(initialValue);
			m_sourceSubscription = canExecuteSource.Subscribe(new CanExecuteObserver(m_canExecute));
		}

		public IReadOnlyReactiveProperty<bool> CanExecute { get { return m_canExecute; } }

		public bool Execute(T parameter)
		{
			if (!m_canExecute.Value)
				return false;
			m_trigger.OnNext(parameter);
			return true;
		}

		public IDisposable Subscribe(IObserver<T> observer)
		{
			return m_trigger.Subscribe(observer);
		}

		public void Dispose()
		{
			if (m_sourceSubscription != null)
				m_sourceSubscription.Dispose();
			m_trigger.OnCompleted();
		}

		class CanExecuteObserver : IObserver<bool>
		{
			readonly ReactiveProperty<bool> m_target;
			public CanExecuteObserver(ReactiveProperty<bool> target) { m_target = target; }
			public void OnNext(bool value) { m_target.Value = value; }
			/// <summary>
			/// A source error is dropped here and CanExecute keeps its value; in UniRx it reaches
			/// CanExecute's subscribers.
			/// </summary>
			public void OnError(Exception error) { }
			public void OnCompleted() { }
		}
	}
}
