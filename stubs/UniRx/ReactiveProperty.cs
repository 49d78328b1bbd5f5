// Stand-in for UniRx (namespace UniRx): ReactiveProperty raises its current value to each new
// subscriber and each changed value to all of them. Made from a source, it takes the source's
// values and has none until the first arrives.
using System;
using System.Collections.Generic;
using System.Reactive.Subjects;

namespace UniRx
{
	public class ReactiveProperty<T> : IReactiveProperty<T>, IDisposable
	{
		readonly Subject<T> m_subject = new Subject<T>();
		IDisposable m_sourceSubscription;
		T m_value;
		bool m_hasValue;

		public ReactiveProperty() : this(default(T))
		{
		}

		public ReactiveProperty(T initialValue)
		{
			m_value = initialValue;
			m_hasValue = true;
		}

		public ReactiveProperty(IObservable<T> source)
		{
			m_sourceSubscription = source.Subscribe(new Observer(this));
		}

		public T Value
		{
			get { return m_value; }
			set
			{
				if (m_hasValue && EqualityComparer<T>.Default.Equals(m_value, value))
					return;
				m_value = value;
				m_hasValue = true;
				m_subject.OnNext(value);
			}
		}

		public IDisposable Subscribe(IObserver<T> observer)
		{
			if (m_hasValue)
				observer.OnNext(m_value);
			return m_subject.Subscribe(observer);
		}

		public void Dispose()
		{
			if (m_sourceSubscription != null)
				m_sourceSubscription.Dispose();
			m_sourceSubscription = null;
			m_subject.OnCompleted();
		}

		public override string ToString()
		{
			return m_value == null ? "null" : m_value.ToString();
		}

		class Observer : IObserver<T>
		{
			readonly ReactiveProperty<T> m_owner;
			public Observer(ReactiveProperty<T> owner) { m_owner = owner; }
			public void OnNext(T value) { m_owner.Value = value; }
			public void OnError(Exception error) { m_owner.m_subject.OnError(error); }
			public void OnCompleted() { }
		}
	}
}
