/*
 * Plays tic-tac-toe on a 3x3 int grid, either between two humans or with a human as naught against
 * a minimax search playing cross. Each frame, Update turns a left click into a menu action (reset,
 * mode, difficulty) or a mark, then lets the AI answer in the same frame. OnGUI redraws the board,
 * menu and result overlays from the same fields. checkDone reports 0 while running, 1 or 2 for a
 * win and 3 for a draw, and both move paths require 0. Input and search change the same shared
 * board, so the search runs with dontWin set.
 */
using UnityEngine;
using System.Collections.Generic;

public class game : MonoBehaviour {

	public Texture naught;
	public Texture cross;
	public Texture naughtwon;
	public Texture crosswon;
	public Texture background;
	public Texture winnaught;
	public Texture wincross;
	public Texture draw;
	public Texture reset;
	public Texture grid;
	public Texture oneplayer;
	public Texture twoplayer;
	public Texture oneplayer50;
	public Texture twoplayer50;
	public Texture easy;
	public Texture medium;
	public Texture hard;
	public Texture easy50;
	public Texture medium50;
	public Texture hard50;

	/// <summary>
	/// Indexed [x,y]: x counts columns from the left and y counts rows from the bottom. Values are
	/// 0 empty, 1 naught, 2 cross, and player + 3 (4 or 5) once checkWon marks the winning line for
	/// drawing.
	/// </summary>
	private int[,] gameboard;
	private int playing; //0 = main menu, >0 = ingame
	private int turn; 	//1 = naught, 2 = cross
	private int lastturn;//for rotating turns
	private int mousex;
	private int mousey;
	/// <summary>
	/// Keeps checkWon from rewriting lines to 4/5 during the search, because the search undoes only
	/// the one cell it placed.
	/// </summary>
	private bool dontWin; // dont check for win if in ai
	/// <summary>
	/// Once nonzero, checkWon returns it without scanning, so clicks and the AI stay blocked until
	/// clearBoard.
	/// </summary>
	private int winner;

	private int gamemode;// 1 = 1player, 2=2player
	private int difficulty;//1 = easy, 2 = medium, 3 = hard

	private bool gamedraw;// for if its a draw
	/// <summary>
	/// Cross plies the search may still expand; aiMove sets it from difficulty.
	/// </summary>
	private int clever;// for ai

	// Use this for initialization
	void Start () {
		playing = 1;
		turn = 1;
		lastturn = 1;
		gamemode =1;
		difficulty = 1;
		gamedraw = false;

		dontWin = false;
		initboard ();
	}

	// Update is called once per frame
	void Update () {
		int buttonwidth = Screen.width / 8;
		int buttonheight = Screen.height / 4;
		
		float boardx = Screen.width/2 - buttonwidth * 1.5f;
		float boardy = Screen.height/2 - buttonheight*1.5f;
		
		if(Input.GetMouseButtonDown (0)){
			Vector3 p = Input.mousePosition;

			#region buttons
			
			//reset
			if(p.x > buttonwidth * 0.2f && p.x < buttonwidth*0.2f + buttonwidth*0.5f &&
			   p.y < Screen.height - buttonheight*0.5f && p.y > Screen.height - buttonheight*0.5f - buttonheight*0.5f){
				
				winner = 0;
				clearBoard();
			}
			//1p
			int menuwidth = Screen.width / 4;
			// Negative, so Screen.height plus multiples of it counts down from the top edge. Slot
			// k spans Screen.height + 1.2k·menuheight + menuheight up to Screen.height +
			// 1.2k·menuheight, and slots 1 to 5 are one player, two player, easy, medium and hard.
			// With height 900, slot 1 covers y 680 to 780.
			int menuheight = Screen.height / -9;
			float menux = Screen.width - menuwidth*1.2f;
			
			if(p.x > menux && p.x < menux + menuwidth &&
			   p.y < Screen.height + menuheight*1.2f && p.y > Screen.height + menuheight*1.2f + menuheight){
				
				if(gamemode == 2){
					gamemode = 1;
					clearBoard();
				}
			}
			//2p
			else if(	p.x > menux && p.x < menux + menuwidth &&
			        p.y < Screen.height + menuheight*1.2f*2 && p.y > Screen.height + menuheight*1.2f*2 + menuheight &&
			        gamemode == 1){
				
				gamemode = 2;
				clearBoard();
				difficulty = 1;
			}
			
			//easy
			if(p.x > menux && p.x < menux + menuwidth &&
			   p.y < Screen.height + menuheight*1.2f*3 && p.y > Screen.height + menuheight*1.2f*3 + menuheight){
				
				// These tests run in either mode, although OnGUI draws the difficulty buttons only
				// in one-player mode.
				if(difficulty == 2 || difficulty == 3){
					difficulty = 1;
					clearBoard();
				}
			}
			//medium
			if(p.x > menux && p.x < menux + menuwidth &&
			   p.y < Screen.height + menuheight*1.2f*4 && p.y > Screen.height + menuheight*1.2f*4 + menuheight){
				
				if(difficulty == 1 || difficulty == 3){
					difficulty = 2;
					clearBoard();
				}
			}
			//Hard
			if(p.x > menux && p.x < menux + menuwidth &&
			   p.y < Screen.height + menuheight*1.2f*5 && p.y > Screen.height + menuheight*1.2f*5 + menuheight){
				
				if(difficulty == 1 || difficulty == 2){
					difficulty = 3;
					clearBoard();
				}
			}
			#endregion
			
			//play
			mousex = (int)Mathf.Floor((p.x - boardx) / buttonwidth);
			// Example, 800x800 screen: buttonwidth is 100 and boardx is 250, so x 420 gives
			// floor(1.7) = 1. Clicks off the board give -1 or below, or 3 and above, and the next
			// test rejects them.
			mousey = (int)Mathf.Floor((p.y - boardy) / buttonheight);
			Debug.Log (mousex);
			Debug.Log (mousey);
			if(mousex < 3 && mousex > -1 &&
			   mousey < 3 && mousey > -1 &&
			   gameboard[mousex,mousey] == 0 && checkDone() == 0){
				if(turn == 1){
					gameboard[mousex,mousey] = 1;
					checkResult();
					turn = 2;
					
				}
				else if (turn == 2 && gamemode == 2){
					gameboard[mousex,mousey] = 2;
					checkResult();
					turn =1;
				}
			}
		}

		// Runs in the same frame as the naught click that passed the turn, or on a game that
		// clearBoard opened with cross. checkResult then scores the real move with line marking
		// turned back on.
		if(turn == 2 && gamemode == 1 && checkDone() ==0){
			dontWin = true;
			aiMove ();
			dontWin = false;
			checkResult();
			turn =1;
		}

	}

	/// <summary>
	/// The local winner shadows the field, and the field is written only while it is 0, so the
	/// first recorded win stays.
	/// </summary>
	void checkResult (){
		if(!dontWin){
			int winner = checkDone();
			if(winner == 1 ){
				if(this.winner ==0){
					this.winner =1;
				}
			}
			else if(winner == 2 ){
				if(this.winner ==0){
					this.winner =2;
				}
			}
			
			//draw
			else if(winner == 3 ){
				gamedraw = true;
			}
		}
	}

	void initboard (){
		gameboard = new int[3,3];

		for (int x = 0; x<3; x++){
			for(int y = 0; y<3; y++){
				gameboard[x,y] = 0;
			}
		}
	}
	public struct AiMove{
		public int score;
		public int x;
		public int y;
	}

	/// <summary>
	/// Update calls this only while checkDone() is 0, so an empty cell exists for getBestAiMove to
	/// return.
	/// </summary>
	void aiMove(){
		// set clever depending on difficulty
		if(difficulty == 1){
			clever = 3;
		}else if(difficulty == 2){
			clever = 4;
		}else if(difficulty == 3){
			clever = 10;
		}
		AiMove d = getBestAiMove(2);
		gameboard[d.x,d.y] = 2;
	}
	/// <summary>
	/// Minimax on the shared board: each empty cell is tried for player, scored, then cleared, and
	/// cross (2) takes the highest score while naught (1) takes the lowest. Scores have no depth
	/// weighting, and ties go to the first cell in x-then-y order because only a strictly better
	/// score replaces the pick.
	/// </summary>
	AiMove getBestAiMove(int player){
		
		
		AiMove toCheck;

		toCheck.x = -1;
		toCheck.y = -1;
		toCheck.score = 0;
		List<AiMove> possibleMoves = new List<AiMove>();

		//fill possible moves array with each move, and its score
		for(int x = 0; x < 3; x++){
			for(int y = 0; y < 3; y++){
				if(gameboard[x,y] == 0){
					gameboard[x,y] = player;

					toCheck.x = x;
					toCheck.y = y;
					if(checkDone() == 2 ){
						toCheck.score = 10;
					}else if(checkDone() == 1 ){
						toCheck.score = -10;
					}else if(checkDone() == 3 ){
						toCheck.score = 0;
					}else{
						//get best score for othe rplayer
						if(player == 2){
							// Only cross levels spend clever. On easy (3), cross levels run at 3,
							// 2 and 1, and at 1 a cross move that does not end the game scores 0
							// without further search. Hard's 10 exceeds the five cross marks a
							// game can hold, so it never cuts off.
							if(clever >1){
								clever --;
								toCheck.score = getBestAiMove(1).score;
								clever ++;
							}else{
								toCheck.score = 0;
							}
						}else{
							toCheck.score =  getBestAiMove(2).score;
						}
					}
					// AiMove is a struct, so the list keeps a copy and reusing toCheck leaves the
					// stored entries unchanged.
					possibleMoves.Add(toCheck);
					gameboard[x,y] = 0;
				}
			}
		}

		
		int bestMove=0;
		//cross
		if(player == 2){
			int bestScore = -100;
			for(int z =0; z < possibleMoves.Count; z++){
				if(possibleMoves[z].score > bestScore ){
					bestMove = z;
					bestScore = possibleMoves[z].score;
				}
			}
		}
		//naught
		else{
			int bestScore = 100;
			for(int z =0; z < possibleMoves.Count; z++){
				if(possibleMoves[z].score < bestScore ){
					bestMove = z;
					bestScore = possibleMoves[z].score;
				}
			}
		}
		return possibleMoves[bestMove];
	}
	/// <summary>
	/// Not read-only: with dontWin false, checkWon rewrites a winning line to 4/5. A line read back
	/// as 4 or 5 folds to 1 or 2, and nine filled cells with no win give 3.
	/// </summary>
	int checkDone(){
		int done = checkWon();
		int gamespots = 0;
		for(int x = 0; x < 3; x++){
			for(int y = 0; y < 3; y++){
				if(gameboard[x,y] != 0){
					gamespots ++;
				}
			}
		}
		if(done == 4){
			done =1;
		}
		if(done == 5){
			done = 2;
		}
		if(gamespots > 8 && done == 0){
			done = 3;
		}
		return done;
	}
	/// <summary>
	/// Checks the eight lines in a fixed order (three with fixed x, three with fixed y, two
	/// diagonals) and returns the cell value of the first complete one, else 0. Only that line is
	/// marked, and only if it holds 1 or 2.
	/// </summary>
	int checkWon(){
		int won = 0;
		if(winner == 0){//dont check for win if theres a winner
		//horizontal wins
		if(gameboard[0,1] == gameboard[0,0] && gameboard[0,2] == gameboard[0,0] && gameboard[0,0] != 0){
			won = gameboard[0,0];
			if(won == 1 || won == 2){
				if(!dontWin){
					gameboard[0,0] = won + 3;
					gameboard[0,1] = won + 3;
					gameboard[0,2] = won + 3;
				}
			}
		}
		else if(gameboard[1,1] == gameboard[1,0] && gameboard[1,2] == gameboard[1,0] && gameboard[1,0] != 0){
			won = gameboard[1,0];
			if(won == 1 || won == 2){
				if(!dontWin){
					gameboard[1,0] = won + 3;
					gameboard[1,1] = won + 3;
					gameboard[1,2] = won + 3;
				}
			}
		}
		else if(gameboard[2,1] == gameboard[2,0] && gameboard[2,2] == gameboard[2,0] && gameboard[2,0] != 0){
			won = gameboard[2,0];
			if(won == 1 || won == 2){
				if(!dontWin){
					gameboard[2,0] = won + 3;
					gameboard[2,1] = won + 3;
					gameboard[2,2] = won + 3;
				}
			}
		}
		
		//vertical wins
		else if(gameboard[1,0] == gameboard[0,0] && gameboard[2,0] == gameboard[0,0] && gameboard[0,0] != 0){
			won = gameboard[0,0];
			if(won == 1 || won == 2){
				if(!dontWin){
					gameboard[0,0] = won + 3;
					gameboard[1,0] = won + 3;
					gameboard[2,0] = won + 3;
				}
			}
		}
		else if(gameboard[1,1] == gameboard[0,1] && gameboard[2,1] == gameboard[0,1] && gameboard[0,1] != 0){
			won = gameboard[0,1];
			if(won == 1 || won == 2){
				if(!dontWin){
					gameboard[0,1] = won + 3;
					gameboard[1,1] = won + 3;
					gameboard[2,1] = won + 3;
				}
			}
		}
		else if(gameboard[1,2] == gameboard[0,2] && gameboard[2,2] == gameboard[0,2] && gameboard[0,2] != 0){
			won = gameboard[0,2];
			if(won == 1 || won == 2){
				if(!dontWin){
					gameboard[0,2] = won + 3;
					gameboard[1,2] = won + 3;
					gameboard[2,2] = won + 3;
				}
			}
		}
		//diagonal
		else if(gameboard[1,1] == gameboard[0,0] && gameboard[2,2] == gameboard[0,0] && gameboard[0,0] != 0){
			won = gameboard[0,0];
			if(won == 1 || won == 2){
				if(!dontWin){
					gameboard[0,0] = won + 3;
					gameboard[1,1] = won + 3;
					gameboard[2,2] = won + 3;
				}
			}
		}
		else if(gameboard[1,1] == gameboard[2,0] && gameboard[0,2] == gameboard[2,0] && gameboard[2,0] != 0){
			won = gameboard[2,0];
			if(won == 1 || won == 2){
				if(!dontWin){
					gameboard[2,0] = won + 3;
					gameboard[1,1] = won + 3;
					gameboard[0,2] = won + 3;
				}
			}
		}

		return won;
		}else{//if theres a winner
			return winner;
		}
	}
	/// <summary>
	/// The starting side alternates through lastturn. After Start (lastturn 1), the first clear
	/// gives turn 2, so in one-player mode the AI opens; the next clear gives turn 1.
	/// </summary>
	void clearBoard(){
		winner = 0;
		turn = 1;
		gamedraw = false;
		for(int x = 0; x <3 ;x++){
			for(int y =0; y<3;y++){
				gameboard[x,y] = 0;
			}
		}
		if(lastturn == 1){
			turn = 2;
			lastturn = 2;
		}else{
			lastturn = 1;
		}
	}
	void OnGUI(){
		
	
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), grid);
		
			
			int buttonwidth = Screen.width / 8;
			// Negative here because GUI y runs down from the top, so Update's bottom-up offsets
			// land in the same band. With height 800, Update's row 0 is y 100 to 300 from the
			// bottom; here boardy is 700 and the -200 high rect spans 500 to 700 from the top.
			int buttonheight = Screen.height / -4;
			
			float boardx = Screen.width/2 - buttonwidth * 1.5f;
			float boardy = Screen.height/2 - buttonheight*1.5f;
			//draw reset
			GUI.DrawTexture(new Rect(buttonwidth*0.2f ,buttonheight*-0.5f,buttonwidth*0.5f,buttonheight*-0.5f),reset);
			
			for(int x = 0; x <3 ;x++){
				for(int y =0; y<3;y++){
					if(gameboard[x,y] == 1){
						//naught
						GUI.DrawTexture(new Rect(boardx+buttonwidth*x,boardy+buttonheight*y,buttonwidth,buttonheight), naught);
					}else if(gameboard[x,y] == 2){
						//cross
						GUI.DrawTexture(new Rect(boardx+buttonwidth*x,boardy+buttonheight*y,buttonwidth,buttonheight), cross);
					}
					else if(gameboard[x,y] == 4){
						//naught winning positon
						GUI.DrawTexture(new Rect(boardx+buttonwidth*x,boardy+buttonheight*y,buttonwidth,buttonheight), naughtwon);
					}else if(gameboard[x,y] == 5){
						//cross winning positon
						GUI.DrawTexture(new Rect(boardx+buttonwidth*x,boardy+buttonheight*y,buttonwidth,buttonheight), crosswon);
					}
				}
			}

			int menuwidth = Screen.width / 4;
			int menuheight = Screen.height/-9;
			float menux = Screen.width - menuwidth*1.2f;
			float menuy = menuheight* -1.2f;

			// The selected mode and difficulty use the plain texture and the others their '50'
			// variant; difficulty buttons show only in one-player mode.
			if(gamemode == 1){
				//1p and 2p buttons
				GUI.DrawTexture(new Rect(menux ,menuy,menuwidth,menuheight*-1),oneplayer);
				GUI.DrawTexture(new Rect(menux ,menuy - menuheight*1.2f,menuwidth,menuheight*-1),twoplayer50);
	
			//1p
			if(difficulty == 1){
					GUI.DrawTexture(new Rect(menux ,menuy - (menuheight*1.2f)*2,menuwidth,menuheight*-1),easy);
			}else{
					GUI.DrawTexture(new Rect(menux ,menuy - (menuheight*1.2f)*2,menuwidth,menuheight*-1),easy50);
			}
			if(difficulty == 2){
					GUI.DrawTexture(new Rect(menux ,menuy - (menuheight*1.2f)*3,menuwidth,menuheight*-1),medium);
			}else{
					GUI.DrawTexture(new Rect(menux ,menuy - (menuheight*1.2f)*3,menuwidth,menuheight*-1),medium50);
			}
			if(difficulty == 3){
				GUI.DrawTexture(new Rect(menux ,menuy - (menuheight*1.2f)*4,menuwidth,menuheight*-1),hard);
			}else{
					GUI.DrawTexture(new Rect(menux ,menuy - (menuheight*1.2f)*4,menuwidth,menuheight*-1),hard50);
			}

			}else{
				GUI.DrawTexture(new Rect(menux ,menuy,menuwidth,menuheight*-1),oneplayer50);
				GUI.DrawTexture(new Rect(menux ,menuy - menuheight*1.2f,menuwidth,menuheight*-1),twoplayer);

			}
	
		
		
		//win graphic
		if(winner == 1){
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), winnaught);
		}else if(winner == 2){
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), wincross);
		}
		
		//draw graphic
		if(gamedraw){
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), draw);
		}
		
	}
}
