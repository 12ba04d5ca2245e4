using System;
using System.Buffers.Binary;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Program;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {

	static GameTests() {
		AddScenes();
	}

	public GameTests() {
		PlayerPrefs.values.Clear();
	}

	static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	static void Fight(string scene) {
		Run("load " + scene);
		Run("wait 4");
	}

	static void KnockOut(string head) {
		for (int hit = 0; hit < 10; hit++)
			Run("hit " + head);
	}

	static void WinMatch(string scene) {
		Fight(scene);
		KnockOut("HeadPlayer2");
		Run("wait 4");
		KnockOut("HeadPlayer2");
	}

	[Fact]
	public void SoundButtonTurnsSoundOnAndOff() {
		Run("load Title");
		Run("click Sound");
		Assert.Equal((1f, 1f, "soundOn"), (PlayerPrefs.GetFloat("SoundVolume"), AudioListener.volume, Get<SpriteRenderer>("SoundIcon").sprite.name));
		Run("click Sound");
		Assert.Equal((0f, 0f, "soundOff"), (PlayerPrefs.GetFloat("SoundVolume"), AudioListener.volume, Get<SpriteRenderer>("SoundIcon").sprite.name));
	}

	[Fact]
	public void DifficultyButtonsStoreTheirValuesAndMoveTheGreenLine() {
		Run("load Title");
		Run("click Medium");
		Assert.Equal(new[] { 0.05f, 0.25f, 0.1f, 0.25f, 2f }, new[] { "PunchMin", "PunchMax", "MoveMin", "MoveMax", "PunchSpeed" }.Select(PlayerPrefs.GetFloat));
		Assert.Equal((-3.13f, new Color(1f, 0.4745098f, 0f)), (GameObject.Find("GreenLine").transform.position.y, Get<SpriteRenderer>("GreenLine").color));
		Run("click Hard");
		Run("load Title");
		Assert.Equal((-3.88f, new Color(1f, 0f, 0f)), (GameObject.Find("GreenLine").transform.position.y, Get<SpriteRenderer>("GreenLine").color));
	}

	[Fact]
	public void OptionPanelHoldsTheTitleButtonsOffUntilExit() {
		Run("load Title");
		Assert.EndsWith("nothing happens", Run("click Play"));
		Run("click Exit");
		Assert.Null(GameObject.Find("OptionPanel"));
		Assert.True(Get<BoxCollider2D>("Button/Title/Play").enabled && Get<BoxCollider2D>("Button/Title/Canvas/Infos").enabled);
	}

	[Fact]
	public void ButtonsGrowWhilePressed() {
		Run("load Title");
		Assert.Equal("Time: scale (1.1, 1.1, 1.1) pressed, (1, 1, 1) released", Run("click Time"));
		Run("load Selection2P");
		Assert.Equal("Head01: scale (1.1, 1.1, 1.1) pressed, (1, 1, 1) released", Run("click Head01"));
	}

	[Fact]
	public void SelectionStoresTheRobotAndStartsTheFightAgainstTheCpu() {
		Run("load Selection");
		Run("click Head02");
		Assert.Equal((2, "GamePVCPU"), (PlayerPrefs.GetInt("Player1SelectedRobot"), Application.loadedLevelName));
	}

	[Fact]
	public void Selection2PStoresEachPlayersRobotInTurn() {
		Run("load Selection2P");
		Run("click Head01");
		Assert.Equal((1, 0, "Selection2P"), (PlayerPrefs.GetInt("Player1SelectedRobot"), PlayerPrefs.GetInt("Player2SelectedRobot"), Application.loadedLevelName));
		Assert.Equal("PLAYER 2, SELECT YOUR ROBOT", Get<Text>("SelectTextShadow").text);
		Assert.Equal(180, GameObject.Find("SelectText").transform.localRotation.eulerAngles.z);
		Run("click Head02");
		Assert.Equal((1, 2, "GamePVP"), (PlayerPrefs.GetInt("Player1SelectedRobot"), PlayerPrefs.GetInt("Player2SelectedRobot"), Application.loadedLevelName));
	}

	[Fact]
	public void LockedRobotPlaysWhenClicked() {
		Run("load Selection");
		Run("click LockedRobot");
		Assert.Equal(true, Get<Animator>("LockedRobot").parameters["play"]);
	}

	[Fact]
	public void CountdownHoldsLivesAtFullForFourSeconds() {
		Run("load GamePVP");
		Run("wait 3.9");
		Run("hit HeadPlayer2");
		Assert.Equal(100, PlayerPrefs.GetInt("Player2Life"));
		Assert.NotNull(GameObject.Find("StartTimer"));
		Run("wait 0.1");
		Assert.Null(GameObject.Find("StartTimer"));
		Assert.False(StartFightManager.instance.fightOnPause);
	}

	[Fact]
	public void HitTakesDamageShowsABangAndKnocksTheHeadBack() {
		Fight("GamePVCPU");
		Run("hit HeadPlayer2");
		Assert.Equal((90, 0.9f), (PlayerPrefs.GetInt("Player2Life"), Get<Scrollbar>("LifeBarP2").size));
		Assert.Equal(0.95f, GameObject.Find("bang(Clone)").transform.position.y);
		Assert.True(Get<AudioSource>("Glove1").isPlaying);
		Assert.InRange(Get<AudioSource>("Glove1").pitch, 1f, 1.2f);
		Assert.Equal(1.3f, GameObject.Find("HeadPlayer2").transform.position.y, 3);
		Run("wait 0.1");
		Assert.Equal(1f, GameObject.Find("HeadPlayer2").transform.position.y, 3);
	}

	[Fact]
	public void KnockoutsWinRoundsOnceAndTwoWinTheMatch() {
		Fight("GamePVP");
		KnockOut("HeadPlayer1");
		Run("wait 0.1");
		Assert.Equal((0, 1), (EndGame.instance.blueWins, EndGame.instance.redWins));
		Assert.NotNull(GameObject.Find("StartTimer"));
		Run("wait 4");
		KnockOut("HeadPlayer1");
		Assert.Equal("RED  WIN", Get<Text>("ColorWin").text);
		Assert.Equal(WinScreenManager.instance.darkRedColor, Get<SpriteRenderer>("BannerDark").color);
		Assert.Empty(Get<Animator>("RedStars").parameters);
		Run("wait 0.4");
		Assert.Equal((2, 0), (Get<Animator>("RedStars").parameters["wins"], Get<Animator>("BlueStars").parameters["wins"]));
	}

	[Fact]
	public void WinScreenPlaysAgainOrGoesToTheMenu() {
		WinMatch("GamePVP");
		Run("click PLAY AGAIN");
		Assert.Equal("GamePVP", Application.loadedLevelName);
		Assert.Null(GameObject.Find("WinScreen"));
		WinMatch("GamePVCPU");
		Run("click MENU");
		Assert.Equal("Title", Application.loadedLevelName);
		Run("load GamePVCPU");
		Run("click Restart");
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void ShareSavesTheScreenLessPhotoRowsAndSendsTheIntent() {
		WinMatch("GamePVCPU");
		foreach (string file in Directory.GetFiles(Application.persistentDataPath))
			File.Delete(file);
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Engine.Send(GameObject.Find("SHARE"), "OnMouseUp");
		Assert.False(Get<SpriteRenderer>("SHARE").enabled);
		Assert.True(Get<Text>("ShareLogo").enabled);
		Engine.Frame();
		Console.SetOut(console);
		Assert.True(Get<SpriteRenderer>("SHARE").enabled);
		Assert.False(Get<Text>("ShareLogo").enabled);
		string picture = Directory.GetFiles(Application.persistentDataPath, "*.png").Single();
		byte[] png = File.ReadAllBytes(picture);
		Assert.Equal("\x89PNG", string.Concat(png.Take(4).Select(b => (char)b)));
		Assert.Equal((Screen.width, Screen.height - 200), (BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20))));
		Assert.Contains("startActivity: android.content.Intent(setAction ACTION_SEND; putExtra EXTRA_STREAM androidx.core.content.FileProvider(getUriForFile com.unity3d.player.UnityPlayer.currentActivity() " + Application.identifier + ".fileprovider java.io.File(new " + picture + ")); addFlags", output.ToString());
	}

	[Fact]
	public void OneSoundManagerPlaysAcrossScenesAndFadesInFights() {
		Run("load Title");
		SoundManager music = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		Run("load Title");
		Assert.Same(music, Assert.Single(Engine.objects, go => go.name == "SoundManager").GetComponent<SoundManager>());
		Assert.True(music.sounds[music.randomNumber].GetComponent<AudioSource>().isPlaying);
		Run("load GamePVCPU");
		Run("wait 0.5");
		Assert.Equal(0.6f, music.sounds[0].GetComponent<AudioSource>().volume, 3);
		Run("wait 0.5");
		Assert.Equal(0.2f, music.sounds[0].GetComponent<AudioSource>().volume, 3);
	}

	class CountingTouches : TouchesSystem {
		public string hooks = "";
		public override void OnTouchDown() { hooks += "down "; }
		public override void OnTouchDrag() { hooks += "drag "; }
		public override void OnTouchUp() { hooks += "up "; }
	}

	[Fact]
	public void TouchesOverTheColliderCallTheHooks() {
		Run("load Selection");
		GameObject pad = new GameObject("Pad");
		pad.transform.position = new Vector3(2, 4, 0);
		pad.AddComponent<BoxCollider2D>();
		CountingTouches touches = pad.AddComponent<CountingTouches>();
		// Screen (924, 1728) is world (2, 4); screen (0, 0) is far from the pad.
		foreach (Vector2 position in new[] { new Vector2(924, 1728), new Vector2(0, 0) })
			foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended }) {
				Input.touches = new[] { new Touch { position = position, phase = phase } };
				Engine.Frame();
			}
		Input.touches = new Touch[0];
		Assert.Equal("down drag up ", touches.hooks);
	}
}
