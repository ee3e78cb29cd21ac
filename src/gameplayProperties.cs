/*
 * Drives the menu flow between a main menu, a character selection panel and four per-character
 * gameplay panels, each cloned from a referenced object and parented under this object.
 * MainCharacterScreen builds the selection panel and hides the main menu, and each StartCharN
 * clones one gameplay panel and hides the selection panel. BackFunctionality and the Escape check
 * in Update step back one level, destroying the current panel and reactivating the previous one.
 * Back buttons are wired at runtime by finding each new panel's PreviousButton and adding
 * BackFunctionality to its click list. The cloned panels live in private fields, and whether they
 * are null tells the back logic which screen is open.
 */
using UnityEngine;

public class gameplayProperties : MonoBehaviour {

	/// <summary>
	/// Set in Start to the instance that ran it, so other scripts can reach this component without
	/// a scene lookup.
	/// </summary>
	public static gameplayProperties instance;
	/// <summary>
	/// Source objects for the four gameplay panels; this class only clones them and never activates
	/// them itself.
	/// </summary>
	public GameObject char1Gameplay;
	public GameObject char2Gameplay;
	public GameObject char3Gameplay;
	public GameObject char4Gameplay;
	/// <summary>
	/// selectionMenu is cloned on each visit, while mainMenu is overwritten in MainCharacterScreen
	/// with the scene object found by name and later shown again through this reference.
	/// </summary>
	public GameObject selectionMenu,mainMenu;


	/// <summary>
	/// Live clones of the gameplay panels; a non-null value marks the open panel, and Unity's
	/// overloaded null check reports a destroyed clone as null, so later back presses skip it.
	/// </summary>
	GameObject char1GameplayProp;
	GameObject char2GameplayProp;
	GameObject char3GameplayProp;
	GameObject char4GameplayProp;
	/// <summary>
	/// Holds the current selection panel clone, either from MainCharacterScreen or re-found by name
	/// in StartCharN.
	/// </summary>
	GameObject selectionMenuProp;
	GameObject mainMenuProp;

	// Use this for initialization
	void Start () {

		instance = this;

		// With the sources inactive, every Instantiate below yields an inactive clone, which is
		// why each clone is explicitly activated after parenting.
		char1Gameplay.SetActive (false);
		char2Gameplay.SetActive (false);
		char3Gameplay.SetActive (false);
		char4Gameplay.SetActive (false);

	
	}

	public void SoundButtonOnOff()
	{
		// Flips SoundManager's play flag; the else-if always matches when the first test fails, so
		// this is a plain toggle.
		if (SoundManager.instance.isSounPlay == false)
			SoundManager.instance.isSounPlay = true;
		else if (SoundManager.instance.isSounPlay == true)
			SoundManager.instance.isSounPlay = false;
	}

	public void MainCharacterScreen()
	{
		selectionMenuProp = (GameObject) Instantiate (selectionMenu);
		// Assigning parent keeps the world transform, so local scale is reset to 1 afterwards to
		// sit correctly in the parent's layout.
		selectionMenuProp.transform.parent = gameObject.transform;
		selectionMenuProp.transform.localScale = new Vector3 (1, 1, 1);
		selectionMenuProp.SetActive (true);

		// A fresh panel is cloned on each call, so the handler is added once to each new button
		// rather than stacking on one.
		GameObject.Find ("PreviousButton").GetComponent<UIEventTrigger>().onClick.Add(new EventDelegate(BackFunctionality));

		// Find only sees active objects, so the main menu must be looked up before it is hidden;
		// BackFunctionality relies on this stored reference to show it again.
		mainMenu = GameObject.Find ("MainMenu");
		mainMenu.SetActive (false);

		SoundManager.instance.ButtonSound ();

		BannerShow.Instance.showInterstital ();
	}

	public void StartChar1()
	{
		char1GameplayProp = (GameObject) Instantiate (char1Gameplay);
		char1GameplayProp.transform.parent = gameObject.transform;
		char1GameplayProp.transform.localScale = new Vector3 (1, 1, 1);
		char1GameplayProp.SetActive (true);

		// The path scopes the search to this character's clone, whose name carries the "(Clone)"
		// suffix Unity adds on Instantiate.
		GameObject.Find ("MainGamePlayPanelForCharacter1(Clone)/PreviousButton").GetComponent<UIEventTrigger>().onClick.Add(new EventDelegate(BackFunctionality));

		// The selection panel is hidden rather than destroyed, so the back path can reactivate the
		// same instance.
		selectionMenuProp = GameObject.Find ("MainCharacterSelectionPanel(Clone)");
		selectionMenuProp.SetActive (false);

		BannerShow.Instance.showInterstital ();
	}

	public void StartChar2()
	{
		// StartChar2 to StartChar4 repeat StartChar1 with their own source, field and clone path;
		// change all four together.
		char2GameplayProp = (GameObject) Instantiate (char2Gameplay);
		char2GameplayProp.transform.parent = gameObject.transform;
		char2GameplayProp.transform.localScale = new Vector3 (1, 1, 1);
		char2GameplayProp.SetActive (true);

		GameObject.Find ("MainGamePlayPanelForCharacter2(Clone)/PreviousButton").GetComponent<UIEventTrigger>().onClick.Add(new EventDelegate(BackFunctionality));

		selectionMenuProp = GameObject.Find ("MainCharacterSelectionPanel(Clone)");
		selectionMenuProp.SetActive (false);

		BannerShow.Instance.showInterstital ();
	}

	public void StartChar3()
	{
		char3GameplayProp = (GameObject) Instantiate (char3Gameplay);
		char3GameplayProp.transform.parent = gameObject.transform;
		char3GameplayProp.transform.localScale = new Vector3 (1, 1, 1);
		char3GameplayProp.SetActive (true);

		GameObject.Find ("MainGamePlayPanelForCharacter3(Clone)/PreviousButton").GetComponent<UIEventTrigger>().onClick.Add(new EventDelegate(BackFunctionality));

		selectionMenuProp = GameObject.Find ("MainCharacterSelectionPanel(Clone)");
		selectionMenuProp.SetActive (false);

		BannerShow.Instance.showInterstital ();
	}

	public void StartChar4()
	{
		char4GameplayProp = (GameObject) Instantiate (char4Gameplay);
		char4GameplayProp.transform.parent = gameObject.transform;
		char4GameplayProp.transform.localScale = new Vector3 (1, 1, 1);
		char4GameplayProp.SetActive (true);

		GameObject.Find ("MainGamePlayPanelForCharacter4(Clone)/PreviousButton").GetComponent<UIEventTrigger>().onClick.Add(new EventDelegate(BackFunctionality));

		selectionMenuProp = GameObject.Find ("MainCharacterSelectionPanel(Clone)");
		selectionMenuProp.SetActive (false);

		BannerShow.Instance.showInterstital ();
	}


	// Update is called once per frame
	void Update () {

		// On Android the device back key arrives as KeyCode.Escape. This block mirrors
		// BackFunctionality and also shows an interstitial when it leaves a gameplay screen.
		if (Input.GetKeyDown (KeyCode.Escape)) {

			SoundManager.instance.audioSource3.Stop();
			SoundManager.instance.ButtonClick ();
			SoundManager.instance.audioSource2.Stop();

			// Unlike BackFunctionality, this path checks for null, since Escape can be pressed on
			// the main menu before any selection panel exists.
			if (selectionMenuProp != null && selectionMenuProp.activeSelf) {
				SoundManager.instance.backGroundMusicPlay ();
				mainMenu.SetActive (true);
				Destroy (selectionMenuProp);
			}
			if (char1GameplayProp != null) {

				selectionMenuProp.SetActive (true);
				GameObject.Find ("char1").transform.localPosition = new Vector3 (-100, 100, 0);
				GameObject.Find ("char1").transform.localScale = new Vector3 (25, 25, 0);
				GameObject.Find ("char1").transform.localRotation = Quaternion.Euler (0, 0, 8);
				GameObject.Find ("char1").GetComponent<BoxCollider> ().enabled = true;

				GameObject.Find ("char2").GetComponent<BoxCollider> ().enabled = true;

				GameObject.Find ("char3").GetComponent<BoxCollider> ().enabled = true;

				GameObject.Find ("char4").GetComponent<BoxCollider> ().enabled = true;
			

				Destroy (char1GameplayProp);

				// Only leaving a gameplay panel requests an interstitial here; leaving the
				// selection screen does not.
				BannerShow.Instance.showInterstital ();
			}

			if (char2GameplayProp != null) {

				selectionMenuProp.SetActive (true);
				GameObject.Find ("char2").transform.localPosition = new Vector3 (100, 100, 0);
				GameObject.Find ("char2").transform.localScale = new Vector3 (25, 25, 0);
				GameObject.Find ("char2").transform.localRotation = Quaternion.Euler (0, 0, 8);

				GameObject.Find ("char1").GetComponent<BoxCollider> ().enabled = true;

				GameObject.Find ("char2").GetComponent<BoxCollider> ().enabled = true;

				GameObject.Find ("char3").GetComponent<BoxCollider> ().enabled = true;

				GameObject.Find ("char4").GetComponent<BoxCollider> ().enabled = true;

				Destroy (char2GameplayProp);

				BannerShow.Instance.showInterstital ();
			}

			if (char3GameplayProp != null) {

				selectionMenuProp.SetActive (true);
				GameObject.Find ("char3").transform.localPosition = new Vector3 (-100, -140, 0);
				GameObject.Find ("char3").transform.localScale = new Vector3 (25, 25, 0);
				GameObject.Find ("char3").transform.localRotation = Quaternion.Euler (0, 0, 8);

				GameObject.Find ("char1").GetComponent<BoxCollider> ().enabled = true;

				GameObject.Find ("char2").GetComponent<BoxCollider> ().enabled = true;

				GameObject.Find ("char3").GetComponent<BoxCollider> ().enabled = true;

				GameObject.Find ("char4").GetComponent<BoxCollider> ().enabled = true;

				Destroy (char3GameplayProp);

				BannerShow.Instance.showInterstital ();
			}

			if (char4GameplayProp != null) {

				selectionMenuProp.SetActive (true);
				GameObject.Find ("char4").transform.localPosition = new Vector3 (100, -140, 0);
				GameObject.Find ("char4").transform.localScale = new Vector3 (25, 25, 0);
				GameObject.Find ("char4").transform.localRotation = Quaternion.Euler (0, 0, 8);

				GameObject.Find ("char1").GetComponent<BoxCollider> ().enabled = true;

				GameObject.Find ("char2").GetComponent<BoxCollider> ().enabled = true;

				GameObject.Find ("char3").GetComponent<BoxCollider> ().enabled = true;

				GameObject.Find ("char4").GetComponent<BoxCollider> ().enabled = true;

				Destroy (char4GameplayProp);

				BannerShow.Instance.showInterstital ();
			}
		}
	}

	/// <summary>
	/// Chooses its step from state: on the selection screen the menu is active and no gameplay
	/// clone exists, so the menu is destroyed and the main menu shown; inside a gameplay panel the
	/// menu is inactive, so the first branch is skipped and the matching character branch restores
	/// it.
	/// </summary>
	public void BackFunctionality()
	{
		SoundManager.instance.audioSource3.Stop();
		SoundManager.instance.ButtonClick ();
		SoundManager.instance.audioSource2.Stop();

		// Requires selectionMenuProp to be set; each button wired to this method is added only
		// after MainCharacterScreen or StartCharN has assigned it.
		if (selectionMenuProp.activeSelf) {
			SoundManager.instance.backGroundMusicPlay ();
			mainMenu.SetActive (true);
			Destroy (selectionMenuProp);
		}
		if (char1GameplayProp != null) {

			selectionMenuProp.SetActive (true);
			// Returns char1 to its slot in the 2x2 selection grid: x is -100 or 100 for left or
			// right, y is 100 or -140 for top or bottom, with scale 25 and an 8 degree tilt about
			// z, as in the other three branches.
			GameObject.Find ("char1").transform.localPosition = new Vector3 (-100, 100, 0);
			GameObject.Find ("char1").transform.localScale = new Vector3 (25, 25, 0);
			GameObject.Find ("char1").transform.localRotation = Quaternion.Euler (0, 0, 8);
			GameObject.Find ("char1").GetComponent<BoxCollider> ().enabled = true;

			// All four colliders are re-enabled, not only char1's, so any character can be tapped
			// again.
			GameObject.Find ("char2").GetComponent<BoxCollider> ().enabled = true;

			GameObject.Find ("char3").GetComponent<BoxCollider> ().enabled = true;

			GameObject.Find ("char4").GetComponent<BoxCollider> ().enabled = true;

			// Destroy takes effect at the end of the frame, after which the field compares equal
			// to null, so this branch does not run on the next press.
			Destroy (char1GameplayProp);
		}

		if (char2GameplayProp != null) {

			selectionMenuProp.SetActive (true);
			GameObject.Find ("char2").transform.localPosition = new Vector3 (100, 100, 0);
			GameObject.Find ("char2").transform.localScale = new Vector3 (25, 25, 0);
			GameObject.Find ("char2").transform.localRotation = Quaternion.Euler (0, 0, 8);

			GameObject.Find ("char1").GetComponent<BoxCollider> ().enabled = true;

			GameObject.Find ("char2").GetComponent<BoxCollider> ().enabled = true;

			GameObject.Find ("char3").GetComponent<BoxCollider> ().enabled = true;

			GameObject.Find ("char4").GetComponent<BoxCollider> ().enabled = true;

			Destroy (char2GameplayProp);
		}

		if (char3GameplayProp != null) {

			selectionMenuProp.SetActive (true);
			GameObject.Find ("char3").transform.localPosition = new Vector3 (-100, -140, 0);
			GameObject.Find ("char3").transform.localScale = new Vector3 (25, 25, 0);
			GameObject.Find ("char3").transform.localRotation = Quaternion.Euler (0, 0, 8);

			GameObject.Find ("char1").GetComponent<BoxCollider> ().enabled = true;

			GameObject.Find ("char2").GetComponent<BoxCollider> ().enabled = true;

			GameObject.Find ("char3").GetComponent<BoxCollider> ().enabled = true;

			GameObject.Find ("char4").GetComponent<BoxCollider> ().enabled = true;

			Destroy (char3GameplayProp);
		}

		if (char4GameplayProp != null) {

			selectionMenuProp.SetActive (true);
			GameObject.Find ("char4").transform.localPosition = new Vector3 (100, -140, 0);
			GameObject.Find ("char4").transform.localScale = new Vector3 (25, 25, 0);
			GameObject.Find ("char4").transform.localRotation = Quaternion.Euler (0, 0, 8);

			GameObject.Find ("char1").GetComponent<BoxCollider> ().enabled = true;

			GameObject.Find ("char2").GetComponent<BoxCollider> ().enabled = true;

			GameObject.Find ("char3").GetComponent<BoxCollider> ().enabled = true;

			GameObject.Find ("char4").GetComponent<BoxCollider> ().enabled = true;

			Destroy (char4GameplayProp);
		}
	}

	/// <summary>
	/// Opens an external store page in the system browser; moreGames opens the same address.
	/// </summary>
	public void facebook()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=VELRANO+Studios");
	}

	public void moreGames()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=VELRANO+Studios");
	}
}
