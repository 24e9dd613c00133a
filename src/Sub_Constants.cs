/*
 * Static state of the submenu's buy screen, price and level.
 */
using UnityEngine;

public static class Sub_Constants {

	public static bool buyScreen = false;
	public static int cost;
	public static string LevelToUnlock;

}
