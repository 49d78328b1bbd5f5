// Stand-in for spine-unity (global namespace): the handler of a skeleton's bone update events.
public delegate void UpdateBonesDelegate(SkeletonAnimation skeletonAnimation);
