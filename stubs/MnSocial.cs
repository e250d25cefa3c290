// Stand-in for the leaderboard service: it keeps the last score reported to each board.
using System.Collections.Generic;
using soltaLix;

public class MnSocial : Singleton<MnSocial> {

	public Dictionary<string, long>	scores	=	new Dictionary<string, long>();

	public void ReportScore(string board, long score) {
		scores[board] = score;
	}

}
