/// <summary>
/// Holds one arena screen flag; ModuleGIMainMenu.Clear replaces it with a fresh instance.
/// </summary>
public class ArenaUIData
{
    public bool m_isGoInChoseHero = false;
}
