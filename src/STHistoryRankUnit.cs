public class STHistoryRankUnit
{
}
