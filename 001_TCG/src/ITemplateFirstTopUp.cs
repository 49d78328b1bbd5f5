/// <summary>
/// Binds the first top-up panel: large and medium images, a grid inside a panel and a top-up
/// button. m_block is the Center node that contains all of them.
/// </summary>
public interface ITemplateFirstTopUp: IComBindExtension
{
    [BindTargetAttribute("Center/BigImg")]
	UITexture m_BigImg { get; }

    [BindTargetAttribute("Center/MidImg")]
	UITexture m_MidImg { get; }

    [BindTargetAttribute("Center/Panel/Grid")]
	UIGrid m_Grid { get; }

    [BindTargetAttribute("Center/TopUp")]
	UnityEngine.GameObject m_topUpBtn { get; }

    [BindTargetAttribute("Center")]
	UnityEngine.GameObject m_block { get; }
}
