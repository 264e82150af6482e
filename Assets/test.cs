public class test
{
	// The score of the game just played, read by the score board.
	public static int PLAYER_CURRENT_SCORE;
}
