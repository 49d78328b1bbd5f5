namespace TCG
{
    /// <summary>
    /// One player head of the player icon table; the image is Path/Icon.
    /// </summary>
    public class PlayerIconData : DataContainer
    {
        public NumDataHandler<int> ID;
        public StrDataHandler Icon;
        public StrDataHandler Path;

        public void Parse(tcgData.PlayerIconConfig config)
        {
            ID.Value = config.ID;
            Icon.Value = config.Icon;
            Path.Value = config.Path;
        }
    }
}
