// Stand-in for UniRx (namespace UniRx): a reactive value that can be set.
namespace UniRx
{
	public interface IReactiveProperty<T> : IReadOnlyReactiveProperty<T>
	{
		new T Value { get; set; }
	}
}
