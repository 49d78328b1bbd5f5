// Stand-in for the Spine runtime (namespace Spine): a bone's setup pose.
namespace Spine
{
	public class BoneData
	{
		public readonly string name;
		public float rotation;

		public BoneData(string name)
		{
			this.name = name;
		}

		public string Name { get { return name; } }
	}
}
