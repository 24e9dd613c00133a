/*
 * Holds static game state shared across scripts: pause, game-over and hero-dead flags, the current
 * character, and coin and point tallies.
 */
using UnityEngine;

public static class Constants {

	public static bool paused = true;
	public static bool gameOver = false;
	public static string currentCharacter = "HJ";

	public static bool heroDead = true;

	//scores
	public static int coin_1 = 0;
	public static int coin_2 = 0;
	public static int coin_3 = 0;
	public static int points = 0;
	public static int totalPoints = 0;

}
