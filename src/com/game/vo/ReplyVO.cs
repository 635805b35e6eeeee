/*
 * A plain data holder for an id and a score.
 */
namespace com.game.vo {
    public class ReplyVO {
        public long id;
        public int score;
        public ReplyVO() { }
    }
}
