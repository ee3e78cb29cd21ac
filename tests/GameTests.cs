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
		Player.Frame (null);
	}

	string[] Run (params string[] words) {
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		foreach (string word in words)
			Program.Step (uiRoot, word);
		return output.ToString ().Split (Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
	}

	[Fact]
	public void StartHidesTheGameplayPanels () {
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
	[Theory]
	[InlineData ("play")]
	[InlineData ("play", "char2")]
	public void BackReturnsToTheMainMenu (params string[] words) {
		Run ("play", "back");
		Run (words);
		Assert.Equal (new[] { "> back", "[audio] ButtonClick", "[audio] BackGroundMusic", "screen: MainMenu" }, Run ("back"));
	}

	[Fact]
	public void EscapeReturnsToTheMainMenuOnlyWhenPressed () {
		Run ("play", "char3");
		Player.Frame (null);
		Assert.NotNull (GameObject.Find ("MainGamePlayPanelForCharacter3(Clone)"));
		Assert.Null (GameObject.Find ("MainMenu"));
		string ad = "[ad] interstitial";
		Assert.Equal (new[] { "> escape", "[audio] ButtonClick", "[audio] BackGroundMusic", ad, ad, ad, ad, "screen: MainMenu" }, Run ("escape"));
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
