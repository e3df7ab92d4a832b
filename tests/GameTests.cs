/*
 * These tests load game and tutorial scenes through Scenes and read back four things: the board
 * from block positions, the colour groups from each block's root, the counts Globals holds, and
 * what a solve leaves in the FSM variables and PlayerPrefs. Each test starts from empty
 * PlayerPrefs, so records and pointers come only from its own steps.
 */
using System.Linq;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// PlayerPrefs is a static dictionary kept for the whole run, and xUnit builds a new instance
	/// for each test, so clearing it here keeps one test's saved records and pointers out of the
	/// next.
	/// </summary>
	public GameTests() => PlayerPrefs.DeleteAll();

	[Fact]
	public void Board_is_laid_for_the_level_and_puzzle_and_kept_as_its_pointer()
	{
		GameManagerCohesion game = Scenes.Game<GameManagerCohesion>(1, 2);
		Assert.Equal(new[] { "22.3", ".2.3", "5.1.", "5511" }, Scenes.Board(game));
		// The easy pointer reads 0, which is also GetInt's default when the key was never set.
		Assert.Equal(2, PlayerPrefs.GetInt("pointermedium"));
		Assert.Equal(0, PlayerPrefs.GetInt("pointereasy"));
	}

	[Fact]
	public void Solve_keeps_the_record_and_shows_solved_materials()
	{
		GameManagerCohesion game = Scenes.Game<GameManagerCohesion>(0, 1);
		Scenes.Solve(game, 12);
		// The record variable carries the saved value from before the solve; with nothing saved,
		// that is GetIntArray's default of 9999, while 12 is what gets stored.
		Assert.Equal(9999, FsmVariables.GlobalVariables.GetFsmInt("record").Value);
		Assert.True(game.GetComponent<PlayMakerFSM>().FsmVariables.GetFsmBool("newrecord").Value);
		Assert.Equal(12, Scenes.SavedRecord());
		Assert.Equal(new[] { "paars2", "blauw2", "groen2" },
			Scenes.Blocks(game).Select(b => b.GetComponent<Renderer>().material.name.Replace(" (Instance)", "")).Distinct());
	}

	[Fact]
	public void Tutorial_lays_its_own_puzzle()
	{
		Tutorial tutorial = Scenes.Game<Tutorial>(2, 2);
		Assert.Equal(new[] { "1...", "1.22", "....", "...." }, Scenes.Board(tutorial));
		Assert.Equal(new[] { "1:2", "2:2" }, Scenes.Groups(tutorial));
	}

	[Fact]
	public void Touching_blocks_of_a_colour_group_and_a_colour_is_solved_only_in_one_group()
	{
		GameManagerCohesion game = Scenes.Game<GameManagerCohesion>(0, 1);
		// On board "55.1", ".3.1", "33..", "..33", colour 3 makes two separate groups of 3 and 2
		// (five blocks, aantal3), so only colours 1 and 5 are marked solved in opl.
		Assert.Equal(new[] { "5:2", "1:2", "3:3", "3:2" }, Scenes.Groups(game));
		Assert.Equal(new[] { 2, 0, 5, 0, 2 }, new[] { Globals.aantal1, Globals.aantal2, Globals.aantal3, Globals.aantal4, Globals.aantal5 });
		Assert.Equal(3, Globals.aantalsoorten);
		Assert.Equal(new[] { true, false, false, false, true }, Globals.opl);

		// Puzzle 0's two 2s touch only diagonally, so they count as two groups of one and colour 2
		// is not solved.
		Assert.Equal(new[] { "1:2", "2:1", "2:1" }, Scenes.Groups(Scenes.Game<GameManagerCohesion>(0, 0)));
		Assert.Equal(new[] { true, false, false, false, false }, Globals.opl);
	}

	[Fact]
	public void Record_is_kept_only_on_fewer_moves_and_the_previous_one_passed_on()
	{
		// The first solve saves 12; the reloaded game then passes 12 on as the record, 15 does not
		// beat it, and 10 does.
		Scenes.Solve(Scenes.Game<GameManagerCohesion>(2, 0), 12);
		GameManagerCohesion game = Scenes.Game<GameManagerCohesion>(2, 0);
		Scenes.Solve(game, 15);
		Assert.Equal(12, FsmVariables.GlobalVariables.GetFsmInt("record").Value);
		Assert.False(game.GetComponent<PlayMakerFSM>().FsmVariables.GetFsmBool("newrecord").Value);
		Assert.Equal(12, Scenes.SavedRecord());
		Scenes.Solve(game, 10);
		Assert.Equal(12, FsmVariables.GlobalVariables.GetFsmInt("record").Value);
		Assert.True(game.GetComponent<PlayMakerFSM>().FsmVariables.GetFsmBool("newrecord").Value);
		Assert.Equal(10, Scenes.SavedRecord());
	}

	[Fact]
	public void Parser_reads_the_first_a_later_and_the_last_puzzle_and_keeps_kind_5()
	{
		Assert.Equal(new[] { "11..", "..2.", ".2..", "...." }, Scenes.Board(Scenes.Game<GameManagerCohesion>(0, 0)));
		Assert.Equal(new[] { "55.1", ".3.1", "33..", "..33" }, Scenes.Board(Scenes.Game<GameManagerCohesion>(0, 1)));
		Assert.Equal(new[] { "1234", "1234", "555.", "...." }, Scenes.Board(Scenes.Game<GameManagerCohesion>(2, 2)));
	}
}
