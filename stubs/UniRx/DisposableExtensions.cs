// Stand-in for UniRx (namespace UniRx): AddTo puts a subscription into a collection of
// disposables (a view's), to be disposed with it.
using System;
using System.Collections.Generic;

namespace UniRx
{
	public static class DisposableExtensions
	{
		public static T AddTo<T>(this T disposable, ICollection<IDisposable> container) where T : IDisposable
		{
			container.Add(disposable);
			return disposable;
		}
	}
}
