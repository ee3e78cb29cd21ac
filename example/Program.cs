using System;
using UnityEngine;

/// <summary>
/// The start. It does the host's part: builds the objects the scene would hold, then turns each
/// command-line word into a tap or a key press and prints the screens shown after it.
/// </summary>
public static class Program {

	public static void Main (string[] args) {
		GameObject uiRoot = BuildScene ();
		Player.Frame (null);
		foreach (string word in args)
			Step (uiRoot, word);
	}

	/// <summary>
	/// Builds a new scene, with the fields set as the inspector would set them, and returns UI Root.
	/// </summary>
	public static GameObject BuildScene () {
		Player.NewScene ();

		GameObject sound = new GameObject ("SoundManager");
		SoundManager soundManager = sound.AddComponent<SoundManager> ();
		soundManager.audioSource1 = sound.AddComponent<AudioSource> ();
		soundManager.audioSource2 = sound.AddComponent<AudioSource> ();
		soundManager.audioSource3 = sound.AddComponent<AudioSource> ();
		soundManager.buttonSound = new AudioClip { name = "ButtonSound" };
		soundManager.buttonClick = new AudioClip { name = "ButtonClick" };
		soundManager.backGroundMusic = new AudioClip { name = "BackGroundMusic" };
		new GameObject ("BannerShow").AddComponent<BannerShow> ();

		GameObject uiRoot = new GameObject ("UI Root");
		gameplayProperties game = uiRoot.AddComponent<gameplayProperties> ();
		game.mainMenu = Child (uiRoot, "MainMenu");
		game.selectionMenu = Child (uiRoot, "MainCharacterSelectionPanel");
		game.selectionMenu.SetActive (false);
		for (int i = 1; i <= 4; i++)
			Child (game.selectionMenu, "char" + i).AddComponent<BoxCollider> ();
		Child (game.selectionMenu, "PreviousButton").AddComponent<UIEventTrigger> ();
		game.char1Gameplay = GameplayPanel (uiRoot, 1);
		game.char2Gameplay = GameplayPanel (uiRoot, 2);
		game.char3Gameplay = GameplayPanel (uiRoot, 3);
		game.char4Gameplay = GameplayPanel (uiRoot, 4);
		return uiRoot;
	}

	static GameObject Child (GameObject parent, string name) {
		GameObject child = new GameObject (name);
		child.transform.parent = parent.transform;
		return child;
	}

	static GameObject GameplayPanel (GameObject uiRoot, int character) {
		GameObject panel = Child (uiRoot, "MainGamePlayPanelForCharacter" + character);
		Child (panel, "PreviousButton").AddComponent<UIEventTrigger> ();
		return panel;
	}

	/// <summary>
	/// Does what the word says, runs a frame and prints each screen shown under UI Root.
	/// </summary>
	public static void Step (GameObject uiRoot, string word) {
		Console.WriteLine ("> " + word);
		gameplayProperties game = uiRoot.GetComponent<gameplayProperties> ();
		KeyCode? keyDown = null;
		switch (word) {
		case "play": Player.Run (game.MainCharacterScreen); break;
		case "char1": Player.Run (game.StartChar1); break;
		case "char2": Player.Run (game.StartChar2); break;
		case "char3": Player.Run (game.StartChar3); break;
		case "char4": Player.Run (game.StartChar4); break;
		case "back": Player.Run (() => GameObject.Find ("PreviousButton")?.GetComponent<UIEventTrigger> ().OnClick ()); break;
		case "escape": keyDown = KeyCode.Escape; break;
		case "sound": Player.Run (game.SoundButtonOnOff); break;
		case "facebook": Player.Run (game.facebook); break;
		case "moregames": Player.Run (game.moreGames); break;
		default: Console.WriteLine ("unknown word: " + word); break;
		}
		Player.Frame (keyDown);
		foreach (Transform screen in uiRoot.transform)
			if (screen.gameObject.activeSelf)
				Console.WriteLine ("screen: " + screen.gameObject.name);
	}
}
