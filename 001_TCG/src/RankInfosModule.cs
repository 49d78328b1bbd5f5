public class RankInfosModule
{
}
