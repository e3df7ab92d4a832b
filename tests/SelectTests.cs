/*
 * These tests seed level pointers and records in PlayerPrefs, open a level's select scene, turn
 * pages, and compare Scenes.Screen's one-line summary of the page, the arrows and the tile labels.
 */
using System.Linq;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

public class SelectTests
{
	public SelectTests() => PlayerPrefs.DeleteAll();

	/// <summary>
	/// Numbers first to last, each followed by mark, joined by spaces; for example, Tiles(76, 80,
	/// "-") gives "76- 77- 78- 79- 80-".
	/// </summary>
	static string Tiles(int first, int last, string mark = "") => string.Join(" ", Enumerable.Range(first, last - first + 1).Select(n => n + mark));

	[Fact]
	public void Select_screen_opens_on_the_page_of_the_levels_pointer_with_solved_tiles_marked()
	{
		PlayerPrefs.SetInt("pointerhard", 37);
		int[] records = PlayerPrefsX.GetIntArray("records_hard", 9999, 75);
		// A stored record at index 33 shows up as tile 34 with '*', so each tile's label is one
		// more than its record index.
		records[33] = 20;
		PlayerPrefsX.SetIntArray("records_hard", records);
		Assert.Equal("select, page 2, left arrow shown, right arrow shown, tiles 33 34* " + Tiles(35, 48), Scenes.Screen(Scenes.Select(2)));
		// Pointer 37 opens the page that starts after 32, and 32 / 16 gives page 2.
		Assert.Equal(32, FsmVariables.GlobalVariables.GetFsmInt("beginnummertegeltje").Value);
	}

	[Fact]
	public void Page_turn_relabels_the_tiles_and_moves_the_marked_dot()
	{
		PlayerPrefs.SetInt("pointermedium", 20);
		CohesionSelectPuzzleManager select = Scenes.Select(1);
		Scenes.Turn(select, 16);
		Assert.Equal("select, page 2, left arrow shown, right arrow shown, tiles " + Tiles(33, 48), Scenes.Screen(select));
		Scenes.Turn(select, -16);
		Assert.Equal(1, Scenes.Page(select));
	}

	[Fact]
	public void Arrows_hide_at_the_first_and_last_page_and_the_last_shows_only_65_to_75()
	{
		CohesionSelectPuzzleManager select = Scenes.Select(0);
		Assert.StartsWith("select, page 0, left arrow hidden, right arrow shown,", Scenes.Screen(select));
		for (int page = 0; page < 4; page++) Scenes.Turn(select, 16);
		// After four turns of 16 from page 0, the page shows 65 to 75, and the last five tiles are
		// hidden.
		Assert.Equal("select, page 4, left arrow shown, right arrow hidden, tiles " + Tiles(65, 75) + " " + Tiles(76, 80, "-"), Scenes.Screen(select));
	}
}
