public class FavorData
{
    public enum HeroBody
    {
        None = 0,
        All = 1,
    }

    public class FavorHeroData : FavorInfo.FavorHero
    {
    }

    public class FavorActionData : FavorInfo.FavorAction
    {
    }

    public class FavorTalkData : FavorInfo.FavorTalk
    {
        public enum FavorTalkUsage
        {
            DateGirl = 1,
        }
    }
}
