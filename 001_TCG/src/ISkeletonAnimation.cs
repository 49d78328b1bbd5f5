using Spine;

/// <summary>
/// A skeleton animation surface. Its three events fire in order: UpdateLocal, UpdateWorld, then
/// UpdateComplete.
/// </summary>
public interface ISkeletonAnimation
{
    /// <summary>
    /// Occurs before local transform is updated.
    /// </summary>
    event UpdateBonesDelegate UpdateLocal;

    /// <summary>
    /// Occurs after local transform is updated, and before world transform is updated.
    /// </summary>
    event UpdateBonesDelegate UpdateWorld;

    /// <summary>
    /// Occurs after world transform is updated.
    /// </summary>
    event UpdateBonesDelegate UpdateComplete;

    /// <summary>
    /// Internal. Do not use.
    /// </summary>
    void LateUpdate();

    /// <summary>
    /// This is the skeleton the update events operate on.
    /// </summary>
    Skeleton Skeleton { get; }
}
