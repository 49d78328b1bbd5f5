// Stand-in for UniRx (namespace UniRx): ReactiveCollection, a list that reports its count as it
// changes.
using System;
using System.Collections.ObjectModel;
using System.Reactive.Subjects;

namespace UniRx
{
	/// <summary>
	/// Only the count is observable; UniRx's ReactiveCollection also reports adds, removes,
	/// replaces, moves and resets.
	/// </summary>
	public class ReactiveCollection<T> : Collection<T>
	{
		readonly Subject<int> m_countChanged = new Subject<int>();

		public IObservable<int> ObserveCountChanged(bool notifyCurrentCount = false)
		{
			if (!notifyCurrentCount)
				return m_countChanged;
			return System.Reactive.Linq.Observable.Defer(() => System.Reactive.Linq.Observable.StartWith(m_countChanged, Count));
		}

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			m_countChanged.OnNext(Count);
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			m_countChanged.OnNext(Count);
		}

		protected override void ClearItems()
		{
			int before = Count;
			base.ClearItems();
			if (before != 0)
				m_countChanged.OnNext(Count);
		}
	}
}
