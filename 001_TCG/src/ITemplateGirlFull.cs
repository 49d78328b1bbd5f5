/// <summary>
/// A girl's full portrait and the label shown while she is locked.
/// </summary>
public interface ITemplateGirlFull
{
    [BindTargetAttribute("icon")]
	UITexture Icon { get; }
    [BindTargetAttribute("lockLab")]
	UILabel LockLab { get; }
}
