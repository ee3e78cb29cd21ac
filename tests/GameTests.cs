/*
 * Checks the screen flow by feeding the example's words through Program.Step and comparing the
 * printed lines. Each test instance builds its own scene in a field initializer, and BuildScene
 * starts by clearing Player's static scene and pending lists, so objects from an earlier test do
 * not carry over. Run captures only the lines printed by its own words.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The screen flow of gameplayProperties, in the example's scene, word by word as the start runs it.
/// </summary>
public class GameTests {

	readonly GameObject uiRoot = Program.BuildScene ();

	public GameTests () {
		// Runs Start and Update once for every active script, as Main does, so each test begins
		// from the state the game is in just after launch.
		Player.Frame (null);
	}

	string[] Run (params string[] words) {
		StringWriter output = new StringWriter ();
		// Console output is global, so each call swaps in a new writer. Lines from earlier calls
		// are then not part of the result.
		Console.SetOut (output);
		foreach (string word in words)
			Program.Step (uiRoot, word);
		// RemoveEmptyEntries drops the blank element after the final newline.
		return output.ToString ().Split (Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
	}

	[Fact]
	public void StartHidesTheGameplayPanels () {
		// Find skips objects that are not active in the hierarchy, so Null means a panel is hidden
		// or absent.
		Assert.NotNull (GameObject.Find ("MainMenu"));
		for (int i = 1; i <= 4; i++)
			Assert.Null (GameObject.Find ("MainGamePlayPanelForCharacter" + i));
	}

	[Fact]
	public void PlayShowsTheSelectionAndHidesTheMainMenu () {
		Assert.Equal (new[] { "> play", "[audio] ButtonSound", "[ad] interstitial", "screen: MainCharacterSelectionPanel(Clone)" }, Run ("play"));
	}

	[Theory]
	[InlineData (1)]
	[InlineData (2)]
	[InlineData (3)]
	[InlineData (4)]
	public void CharacterShowsItsGameplayAndHidesTheSelection (int character) {
		Run ("play");
		Assert.Equal (new[] { "> char" + character, "[ad] interstitial", "screen: MainGamePlayPanelForCharacter" + character + "(Clone)" }, Run ("char" + character));
	}

	// Played twice, so a back button that kept the first screen's handler would run it again.
	[Fact]
	public void BackReturnsToTheMainMenu () {
		Run ("play", "back", "play");
		Assert.Equal (new[] { "> back", "[audio] ButtonClick", "[audio] BackGroundMusic", "screen: MainMenu" }, Run ("back"));
	}

	[Fact]
	public void BackOnAGameplayScreenReturnsToTheSelection () {
		Run ("play", "char2");
		Assert.Equal (new[] { "> back", "[audio] ButtonClick", "screen: MainCharacterSelectionPanel(Clone)" }, Run ("back"));
	}

	[Fact]
	public void EscapeReturnsToTheSelectionOnlyWhenPressed () {
		Run ("play", "char3");
		// A frame with no key down must leave the gameplay screen alone. Frame resets
		// Input.keyDown to null after every frame, so Escape counts for a single frame only.
		Player.Frame (null);
		Assert.NotNull (GameObject.Find ("MainGamePlayPanelForCharacter3(Clone)"));
		Assert.Null (GameObject.Find ("MainMenu"));
		Assert.Equal (new[] { "> escape", "[audio] ButtonClick", "[ad] interstitial", "screen: MainCharacterSelectionPanel(Clone)" }, Run ("escape"));
	}

	// Before the selection was ever opened, and after it was destroyed by going back.
	[Theory]
	[InlineData]
	[InlineData ("play", "back")]
	public void EscapeOnTheMainMenuStaysThere (params string[] words) {
		// With no words given, Run prints nothing and the main menu stays as it is after launch.
		Run (words);
		Assert.Equal (new[] { "> escape", "[audio] ButtonClick", "screen: MainMenu" }, Run ("escape"));
	}

	[Fact]
	public void SoundOffMutesUntilItIsOnAgain () {
		Run ("sound");
		Assert.Contains ("[audio] ButtonSound (muted)", Run ("play"));
		Run ("back", "sound");
		Assert.Contains ("[audio] ButtonSound", Run ("play"));
	}

	[Theory]
	[InlineData ("facebook")]
	[InlineData ("moregames")]
	public void StoreLinksOpenTheStorePage (string word) {
		Assert.Contains ("[url] https://play.google.com/store/apps/developer?id=VELRANO+Studios", Run (word));
	}
}
