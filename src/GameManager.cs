using UnityEngine;


public class GameManager : MonoBehaviour {
	
	public GUIText resultText;// holds the result of the round
	private int wins;
	private int losses;
	private int draws;
	
	
	// Use this for initialization
	void Start () {
		//initialize the game
		wins = 0;
		losses = 0;
		draws = 0;
		
	}
	
	 // pSelection is the player selection
	public void OnSelection( string pSelection ) {
	  // who are you up agains?
	 // Random number chooses the computers selection
	 bool playerRock = (pSelection == "Rock") ? true : false;
	 bool playerScissors = (pSelection == "Scissors") ? true : false;
	 bool playerPaper = (pSelection == "Paper") ? true : false;
	 
	 	// 0, 1 and 2 stand for rock, scissors and paper for the computer.
	 	int rand = (int)(Random.value * 3);
	 	Debug.Log(rand.ToString());
	 	bool cpuRock = (rand == 0) ? true : false;
	 	bool cpuScissors = (rand == 1) ? true : false;
	 	bool cpuPaper = (rand == 2) ? true : false;
	 		
		
		// find out who's playing
		// What are the odds of a tie
		bool tieGame = playerRock ? cpuRock : playerScissors ? cpuScissors : playerPaper ? cpuPaper : false;
		// What are the odds the player will win
		bool playerWon = playerRock ? cpuScissors : playerScissors ? cpuPaper : playerPaper ? cpuRock : false;
		// combine all the boolean switches to one String 
		// if all the switches are false, the cpu won.
		string result = tieGame ? "A Draw" : string.Empty;
		// A win overrides a draw. An empty result means neither and counts as a loss, so an
		// unrecognised selection always loses.
		result = playerWon ? "You Win" : result;
		result = result == string.Empty ? "You Lose" : result;
		// tally up the score
		draws += tieGame ? 1 : 0;
		wins += playerWon ? 1 : 0;
		// Exactly one of the three counters rises each round.
		losses += (tieGame || playerWon) ? 0 : 1;
		// display the score
		resultText.text = "Winner: " + result + "\n" + "W: " + wins + " L: " + losses + " D: " + draws;		
	
	
	}
}
