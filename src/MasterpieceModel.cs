public class MasterpieceModel
{
}
