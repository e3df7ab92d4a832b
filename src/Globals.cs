/*
 * Static state shared between scripts: an interstitial ad reference, move counters, per-kind block
 * counts and solved flags written by GameManagerCohesion.FindNeighbours, and a fixed integer table
 * for the easy puzzles.
 */
using UnityEngine;

public class Globals  {


	public static GoogleMobileAds.Api.InterstitialAd interstitial;

	public static int aantalmoves = 0;
	public static bool blokjeverplaatst = false;
	public static int aantalsoorten=0;
	public static int aantal1=0;
	public static int aantal2=0;
	public static int aantal3=0;
	public static int aantal4=0;
	public static int aantal5=0;
	/// <summary>
	/// opl[k] is set when every block of kind k+1 lies in one connected group.
	/// </summary>
	public static bool[] opl = new bool[5];


	public static int[] puzzels_easy = new int[]{
		
		1,0,0,
		1,2,1,
		1,2,0,
		2,2,0,
		3,0,0,
		3,1,1,
		2,3,0,
		1,0,2,
		0,1,3,
		0,1,1,
		2,3,0,
		1,1,0,
		0,2,2,
		0,0,1,
		1,0,3,
		2,2,4,
		1,2,0,
		1,0,2,
		3,3,0,
		2,2,3,
		1,0,0,
		3,0,1,
		0,0,0,
		1,2,2,
		0,2,1,
		1,0,2,
		0,0,0,
		0,0,1,
		2,3,3,
		1,2,2,
		3,3,1,
		1,0,0,
		1,1,2,
		0,3,3,
		2,0,3,
		2,2,1,
		0,0,1,
		0,1,2,
		0,3,1,
		1,0,0,
		0,0,2,
		2,0,0,
		2,1,1,
		2,1,2,
		2,0,2,
		0,3,2,
		3,0,0,
		3,0,3,
		0,0,1,
		1,2,3,
		0,2,1,
		3,0,0,
		1,0,3,
		3
		};


}
