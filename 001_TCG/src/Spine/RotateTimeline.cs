/*
 * Animates one bone's rotation from keyed time and angle pairs. Apply finds the keys around the
 * given time, eases between them with the earlier key's curve, and moves the bone toward its setup
 * rotation plus that angle, scaled by alpha. Angle differences are wrapped to [-180, 180] so the
 * bone turns the short way.
 */
namespace Spine
{
    public class RotateTimeline : CurveTimeline
    {
        public RotateTimeline(int frameCount)
            : base(frameCount)
        {
            // Two floats per key: the time in an even slot, the angle right after it.
            frames = new float[frameCount << 1];
        }

        /// <summary>
        /// Offsets from a key's time slot: -2 reaches the previous key's time, +1 this key's angle.
        /// </summary>
        protected const int PREV_FRAME_TIME = -2;
        protected const int FRAME_VALUE = 1;

        internal int boneIndex;

        public int BoneIndex
        {
            get { return boneIndex; }
            set { boneIndex = value; }
        }

        internal float[] frames;
        public float[] Frames { get { return frames; } set { frames = value; } }

        public void SetFrame(int frameIndex, float time, float angle)
        {
            // Example: key 3 writes its time to frames[6] and its angle to frames[7].
            frameIndex *= 2;
            frames[frameIndex] = time;
            frames[frameIndex + 1] = angle;
        }

        override public void Apply(Skeleton skeleton, float lastTime, float time, System.Collections.Generic.List<Event> firedEvents, float alpha)
        {
            float[] frames = this.frames;
            // Before the first key the bone is left untouched.
            if (time < frames[0]) return;

            Bone bone = skeleton.bones[boneIndex];

            if (time >= frames[frames.Length - 2])
            {
                // Past the last key the bone goes to the last angle; setup 10, last key 200 and
                // current 0 give 210, wrapped to -150.
                float amount = bone.data.rotation + frames[frames.Length - 1] - bone.rotation;
                while (amount > 180) amount -= 360;
                while (amount < -180) amount += 360;
                bone.rotation += amount * alpha;
                return;
            }

            // frameIndex is the even time slot of the later key, so frameIndex - 1 holds the
            // earlier key's angle.
            int frameIndex = Animation.binarySearch(frames, time, 2);
            float prevRotation = frames[frameIndex - 1];
            float frameTime = frames[frameIndex];
            // Example: earlier key at 1, later at 2, time 1.25: (1.25 - 2) / (1 - 2) = 0.75, so
            // percent is 0.25.
            float percent = 1 - (time - frameTime) / (frames[frameIndex + PREV_FRAME_TIME] - frameTime);
            // (frameIndex >> 1) - 1 is the earlier key's number, whose curve shapes this segment;
            // percent is clamped to [0, 1] first.
            percent = GetCurvePercent((frameIndex >> 1) - 1, percent < 0 ? 0 : (percent > 1 ? 1 : percent));

            // Example: from 170 to -170 the difference is -340, wrapped to 20, so the bone turns
            // 20 degrees instead of 340.
            float amount2 = frames[frameIndex + FRAME_VALUE] - prevRotation;
            while (amount2 > 180) amount2 -= 360;
            while (amount2 < -180) amount2 += 360;
            // The result is the change from the current rotation, wrapped again and scaled by
            // alpha, so alpha 1 reaches the keyed pose and smaller values blend toward it.
            amount2 = bone.data.rotation + (prevRotation + amount2 * percent) - bone.rotation;
            while (amount2 > 180) amount2 -= 360;
            while (amount2 < -180) amount2 += 360;
            bone.rotation += amount2 * alpha;
        }
    }
}
