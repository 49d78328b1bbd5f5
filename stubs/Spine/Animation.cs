// Stand-in for the Spine runtime (namespace Spine): an animation known by name. Without skeleton
// data its duration is 0.
namespace Spine
{
	public class Animation
	{
		public Animation(string name, float duration)
		{
			Name = name;
			Duration = duration;
		}

		public string Name { get; private set; }
		public float Duration { get; private set; }

		// Index of the first key (keys are step values apart) whose time is past target.
		public static int binarySearch(float[] values, float target, int step)
		{
			int low = 0, high = values.Length / step - 1;
			while (low < high)
			{
				int mid = (low + high) / 2;
				if (values[mid * step] > target)
					high = mid;
				else
					low = mid + 1;
			}
			return low * step;
		}
	}
}
