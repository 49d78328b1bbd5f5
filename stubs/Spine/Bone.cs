// Stand-in for the Spine runtime (namespace Spine): a bone with its setup data and its current
// rotation in degrees.
namespace Spine
{
	public class Bone
	{
		public readonly BoneData data;
		public float rotation;

		public Bone(BoneData data)
		{
			this.data = data;
			rotation = data.rotation;
		}

		public BoneData Data { get { return data; } }
	}
}
