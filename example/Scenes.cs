/*
 * Builds the objects of one scene from its name and serves as the engine's scene loader. Every
 * scene gets a camera at z = -10, and then the named scene's scripts are added with their fields
 * pointing at the objects they use. Make places a named object at a local position under an
 * optional parent, and Box also gives it a tag and a collider of the given size. An unknown name
 * yields only the camera.
 */
using UnityEngine;

/// <summary>
/// Builds each scene's objects with the fields, colliders, names and tags that the scripts need; the art is left blank.
/// </summary>
public static class Scenes {
	public static void Build(string name) {
		// Program's click command measures each target's offset from this camera, so the x and y
		// given to a button below decide where it is clicked.
		Make("Camera", 0, 0).AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		switch (name) {
		case "Menu":
			Make("MenuManager", 0, 0).AddComponent<MenuManager>();
			Make("UnityAdsTest", 0, 0).AddComponent<UnityAdsTest>().isRewardedVideo = "rewardedVideo";
			break;
		case "Test1":
			var select = Make("SelectBird", 0, 0).AddComponent<SelectBird>();
			select.Birds = new GameObject[5];
			select.Locks = new GameObject[4];
			for (int i = 0; i < 5; i++) {
				select.Birds[i] = Make("Bird" + (i + 1), 0, 1);
			}
			// There are five birds but four locks, named Lock2 to Lock5, so Locks[0] pairs with
			// Bird2 and Bird1 has none.
			for (int i = 0; i < 4; i++) {
				select.Locks[i] = Make("Lock" + (i + 2), 0, 1);
			}
			select.Select = Box("SelectBtn", "Untagged", 0, -3, 1, 1, null);
			select.Buy = Box("BuyBtn", "Untagged", -2, -3, 1, 1, null);
			select.Buy1 = Box("BuyBtnVideo", "Untagged", 2, -3, 1, 1, null);
			// NextBtn and PrevBtn go into no field and are reached only by their names and
			// colliders.
			Box("NextBtn", "Untagged", 2.5f, 1, 1, 1, null);
			Box("PrevBtn", "Untagged", -2.5f, 1, 1, 1, null);
			select.Rect = Make("Rect", 0, 4).AddComponent<GUITexture>();
			select.CollectingObj = Make("CollectingObj", -1, 4).AddComponent<GUITexture>();
			select.TotalCollectObjText = Make("TotalCollectObjText", 1, 4).AddComponent<GUIText>();
			select.isRewardedVideo = "rewardedVideo";
			break;
		case "PlayArea":
			var tapToPlay = Make("TapToPlay", 0, 2);
			tapToPlay.AddComponent<GUIText>();
			var display = tapToPlay.AddComponent<TextDisplay>();
			display.TextToDisplay = "Tap To Play";
			display.SizeofTheText = 12;
			// The bird starts at (-1, 0) with a 0.5 by 0.5 collider and a Rigidbody2D, which makes
			// it the only object in this scene that the engine moves and checks for overlaps.
			var bird = Box("Bird", "Untagged", -1, 0, 0.5f, 0.5f, null);
			bird.AddComponent<Rigidbody2D>();
			var player = bird.AddComponent<PlayerScript>();
			player.AudioManager = bird.AddComponent<AudioSource>();
			player.OneClickSound = new AudioClip { name = "Flap" };
			player.HitSound = new AudioClip { name = "Hit" };
			player.taptoplay = tapToPlay;
			// The ground is 20 wide at y = -5 and shares the Obstacle tag with the pipes.
			Box("Ground", "Obstacle", 0, -5, 20, 1, null);
			var spawner = Make("Spawner", 0, 0).AddComponent<ObstacleInstantiater>();
			spawner.InstPos = Make("InstPos", 4, 0);
			var prefabs = Make("Prefabs", 0, 0);
			// While Prefabs is inactive, its children take no part in updates or collisions.
			// Copies made by Instantiate keep their own active flag but get no parent, so they
			// become live.
			prefabs.SetActive(false);
			spawner.Obstacles = new GameObject[3];
			for (int i = 0; i < 3; i++) {
				// gap is -0.5, 0 and 0.5 for the three prefabs. Each pipe is 10 tall and centred
				// 7.5 above or below gap, which leaves an opening from gap - 2.5 to gap + 2.5.
				float gap = i * 0.5f - 0.5f;
				var pipes = Make("Pipes", 0, 0, prefabs.transform);
				pipes.AddComponent<MoveObstacle>().Left = true;
				Box("TopPipe", "Obstacle", 0, gap + 7.5f, 1, 10, pipes.transform);
				Box("BottomPipe", "Obstacle", 0, gap - 7.5f, 1, 10, pipes.transform);
				// The thin Gap collider spans the opening and carries the AddScore tag, and the
				// Coin sits at its centre.
				Box("Gap", "AddScore", 0, gap, 0.1f, 5, pipes.transform);
				Box("Coin", "CollectableObject", 0, gap, 1, 1, pipes.transform);
				spawner.Obstacles[i] = pipes;
			}
			var themes = Make("Themes", 0, 0).AddComponent<ThemeInstantiater>();
			themes.Theme = new GameObject[2];
			for (int i = 0; i < 2; i++) {
				var background = Make("Background" + (i + 1), 0, 0);
				// 1 by 1 bounds make the sprite's size in world units equal to the object's scale.
				background.AddComponent<SpriteRenderer>().sprite = new Sprite { bounds = new Bounds { size = new Vector3(1, 1, 0) } };
				background.AddComponent<SpriteScaling>();
				background.AddComponent<TextureMove>();
				themes.Theme[i] = background;
			}
			break;
		case "Retry":
			var tryAgain = Make("TryAgain", 0, 0).AddComponent<TryAgain>();
			tryAgain.ScoreObj = Make("ScoreObj", 0, 3.5f);
			tryAgain.Score = Make("Score", 0, 0, tryAgain.ScoreObj.transform).AddComponent<GUIText>();
			tryAgain.HighScoreObj = Make("HighScoreObj", 0, 2.5f);
			tryAgain.HighScore = Make("HighScore", 0, 0, tryAgain.HighScoreObj.transform).AddComponent<GUIText>();
			tryAgain.ReplayObj = Box("RetryBtn", "Untagged", -1.5f, 0.5f, 1, 1, null);
			tryAgain.ShareObj = Box("ShareBtn", "Untagged", 1.5f, 0.5f, 1, 1, null);
			Box("AchievementBtn", "Untagged", -1.5f, -1, 1, 1, null);
			Box("LeaderBoardBtn", "Untagged", 1.5f, -1, 1, 1, null);
			Box("MoreGamesBtn", "Untagged", -1.5f, -2.5f, 1, 1, null);
			Box("HomeBtb", "Untagged", 1.5f, -2.5f, 1, 1, null);
			// These four start at zero scale; the tests expect them at 1.06 once the screen has
			// played out.
			foreach (GameObject part in new[] { tryAgain.ScoreObj, tryAgain.HighScoreObj, tryAgain.ReplayObj, tryAgain.ShareObj }) {
				part.transform.localScale = Vector3.zero;
			}
			break;
		}
	}

	static GameObject Make(string name, float x, float y, Transform parent = null) {
		var gameObject = new GameObject(name);
		gameObject.transform.parent = parent;
		gameObject.transform.localPosition = new Vector3(x, y, 0);
		return gameObject;
	}

	static GameObject Box(string name, string tag, float x, float y, float width, float height, Transform parent) {
		var gameObject = Make(name, x, y, parent);
		gameObject.tag = tag;
		gameObject.AddComponent<Collider2D>().size = new Vector2(width, height);
		return gameObject;
	}
}
