// The engine host's part: creates the objects of the game's five scenes, starts in Title and runs the commands
// typed on standard input, one a line.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	public static void Main() {
		AddScenes();
		Engine.Load("Title");
		string line;
		while ((line = Console.ReadLine()) != null) {
			string answer = Run(line);
			if (answer != "")
				Console.WriteLine(answer);
		}
	}

	// The scenes in build order.
	public static void AddScenes() {
		Engine.AddScene("Title", Title);
		Engine.AddScene("Selection", () => Selection(false));
		Engine.AddScene("Selection2P", () => Selection(true));
		Engine.AddScene("GamePVCPU", Game);
		Engine.AddScene("GamePVP", Game);
	}

	public static string Run(string line) {
		string[] words = line.Trim().Split(' ', 2);
		string name = words.Length > 1 ? words[1] : "";
		switch (words[0]) {
		case "click":
			return Engine.Click(name);
		case "hit":
			return Hit(name);
		case "wait":
			if (!float.TryParse(name, out float seconds))
				return "wait takes seconds";
			Engine.Wait(seconds);
			return "";
		case "load":
			return Engine.Load(name) ? "" : "no scene " + name;
		case "show":
			return Show(name);
		case "prefs":
			return string.Join("\n", PlayerPrefs.values.Select(pref => pref.Key + " = " + pref.Value));
		}
		return "unknown command: " + line;
	}

	// The trigger that the physics engine would send to the glove that strikes the head.
	static string Hit(string head) {
		GameObject target = GameObject.Find(head);
		Punch glove = Engine.objects.Select(go => go.GetComponent<Punch>()).FirstOrDefault(punch => punch != null && punch.enemy == target);
		if (glove == null)
			return "no glove can hit " + head;
		Engine.Send(glove.gameObject, "OnTriggerEnter", target.GetComponent<Collider>());
		Engine.Frame();
		return "Player1Life " + PlayerPrefs.GetInt("Player1Life") + ", Player2Life " + PlayerPrefs.GetInt("Player2Life");
	}

	static string Show(string name) {
		GameObject go = Engine.objects.FirstOrDefault(found => found.name == name);
		if (go == null)
			return "no object " + name;
		string text = name + (go.activeInHierarchy ? ": active" : ": inactive");
		foreach (Component component in go.components) {
			text += "\n  " + component.GetType().Name + ":";
			foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (field.DeclaringType != typeof(Component))
					text += " " + field.Name + "=" + Format(field.GetValue(component));
		}
		return text;
	}

	static string Format(object value) => value is IEnumerable items && !(value is string) ? "[" + string.Join(", ", items.Cast<object>()) + "]" : value + "";

	static GameObject Create(string name, GameObject parent = null) {
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Button(string name, GameObject parent = null) {
		GameObject go = Create(name, parent);
		go.AddComponent<BoxCollider2D>();
		return go;
	}

	static void Title() {
		SoundManager soundManager = Create("SoundManager").AddComponent<SoundManager>();
		soundManager.sounds = new[] { Create("Song1", soundManager.gameObject), Create("Song2", soundManager.gameObject) };
		foreach (GameObject song in soundManager.sounds)
			song.AddComponent<AudioSource>();
		soundManager.soundOn = new Sprite { name = "soundOn" };
		soundManager.soundOff = new Sprite { name = "soundOff" };
		GameObject title = Create("Title", Create("Button"));
		Button("Play", title);
		Button("Option", title);
		Button("Infos", Create("Canvas", title));
		// Open when the scene loads: nothing in the scripts opens it.
		OptionPanel panel = Create("OptionPanel").AddComponent<OptionPanel>();
		panel.colliderToDisable = new GameObject[3];
		GameObject greenLine = Create("GreenLine", panel.gameObject);
		greenLine.transform.position = new Vector3(0f, -2.42f, 0f);
		greenLine.AddComponent<SpriteRenderer>().color = new Color(0.4078431f, 0.6627451f, 0.2627451f);
		GameObject soundIcon = Create("SoundIcon", panel.gameObject);
		soundIcon.AddComponent<SpriteRenderer>();
		foreach (string name in new[] { "Exit", "Time", "Sound", "Normal", "Medium", "Hard" }) {
			OptionButton button = Button(name, panel.gameObject).AddComponent<OptionButton>();
			button.greenLine = greenLine;
			button.soundIcon = soundIcon;
		}
	}

	static void Selection(bool twoPlayers) {
		SelectRobot head1 = Button("Head01").AddComponent<SelectRobot>();
		SelectRobot head2 = Button("Head02").AddComponent<SelectRobot>();
		Button("LockedRobot").AddComponent<LockedRobot>().gameObject.AddComponent<Animator>();
		if (twoPlayers) {
			Text prompt = Create("SelectText").AddComponent<Text>();
			prompt.text = "PLAYER 1, SELECT YOUR ROBOT";
			Create("SelectTextShadow", prompt.gameObject).AddComponent<Text>().text = prompt.text;
			head1.selectText = head2.selectText = prompt;
			head1.objectsToTurn = head2.objectsToTurn = new[] { prompt.gameObject, head1.gameObject, head2.gameObject };
		}
	}

	static void Game() {
		foreach (string name in new[] { "LifeBarP1", "LifeBarP2" })
			Create(name).AddComponent<Scrollbar>().gameObject.AddComponent<LifeBar>();
		GameObject robot1 = Robot("Robot1", "HeadPlayer1", -1f);
		GameObject robot2 = Robot("Robot2", "HeadPlayer2", 1f);
		GameObject bang = Create("bang");
		bang.AddComponent<SpriteRenderer>();
		Glove("Glove1", robot2.transform.GetChild(0).gameObject, bang);
		Glove("Glove2", robot1.transform.GetChild(0).gameObject, bang);
		Create("GameManager").AddComponent<GameManager>();
		EndGame endGame = Create("EndGame").AddComponent<EndGame>();
		endGame.player1 = robot1;
		endGame.player2 = robot2;
		Create("StartFightManager").AddComponent<StartFightManager>().startTimer = Create("StartTimer");
		Button("Restart").AddComponent<RestartMatch>();

		WinScreenManager winManager = Create("WinScreenManager").AddComponent<WinScreenManager>();
		GameObject winScreen = winManager.winScreen = Create("WinScreen");
		winManager.lightBlueColor = new Color(0.4f, 0.7f, 1f);
		winManager.darkBlueColor = new Color(0.1f, 0.3f, 0.8f);
		winManager.lightRedColor = new Color(1f, 0.5f, 0.5f);
		winManager.darkRedColor = new Color(0.7f, 0.1f, 0.1f);
		winManager.bannerLight = Create("BannerLight", winScreen);
		winManager.bannerLight.AddComponent<SpriteRenderer>();
		winManager.bannerDark = Create("BannerDark", winScreen);
		winManager.bannerDark.AddComponent<SpriteRenderer>();
		winManager.colorWin = Create("ColorWin", winScreen).AddComponent<Text>();
		winManager.blueStars = Create("BlueStars", winScreen);
		winManager.blueStars.AddComponent<Animator>();
		winManager.redStars = Create("RedStars", winScreen);
		winManager.redStars.AddComponent<Animator>();
		// Shown only in the shared picture.
		Text logo = Create("ShareLogo", winScreen).AddComponent<Text>();
		logo.enabled = false;
		GameObject[] buttons = { Button("PLAY AGAIN", winScreen), Button("MENU", winScreen), Button("SHARE", winScreen) };
		foreach (GameObject button in buttons) {
			button.AddComponent<SpriteRenderer>();
			WinScreenButton script = button.AddComponent<WinScreenButton>();
			script.hideGOs = buttons;
			script.showGOs = new[] { logo.gameObject };
			script.photoSize = new Rect(0, 200, 0, 0);
		}
		winScreen.SetActive(false);
	}

	static GameObject Robot(string name, string headName, float y) {
		GameObject robot = Create(name);
		robot.AddComponent<Animator>();
		GameObject head = Create(headName, robot);
		head.transform.position = new Vector3(0f, y, 0f);
		head.AddComponent<Collider>();
		return robot;
	}

	static void Glove(string name, GameObject enemy, GameObject bang) {
		GameObject glove = Create(name);
		glove.AddComponent<AudioSource>();
		Punch punch = glove.AddComponent<Punch>();
		punch.enemy = enemy;
		punch.bang = bang;
	}
}
