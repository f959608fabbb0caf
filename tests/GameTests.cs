/*
 * xUnit tests that play the game through Program.Run commands and then check scene objects, saved
 * PlayerPrefs and the console lines the stubs write. The constructor resets shared static state
 * (prefs, time scale, ad result and the Play Games instance), captures console output and connects
 * the scene builder, so each test starts from a known engine. Parallel runs are turned off because
 * all of this state is static. Lines counts output lines that begin with a prefix, so its counts
 * build up over a whole test.
 */
using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// xUnit creates a new class instance for each test, so every test gets its own writer.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests() {
		// DeleteAll clears the cached values as well as the file, so no coins or scores carry over
		// from an earlier test.
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Advertisement.result = ShowResult.Finished;
		PlayGamesPlatform.Instance = new PlayGamesPlatform();
		// Program's own messages, such as "No active object", are captured too, and some tests
		// count them.
		Console.SetOut(output);
		Engine.Build = Scenes.Build;
	}

	static void Play(params string[] commands) {
		foreach (string command in commands) {
			Program.Run(command);
		}
	}

	static GameObject Find(string name) {
		// Only active objects are matched, so anything switched off, or under an inactive parent,
		// reads as absent.
		return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	static int Count(string name) {
		return Engine.objects.Count(o => o.name == name && o.activeInHierarchy);
	}

	int Lines(string start) {
		// Splitting only on '\n' leaves a trailing '\r' on Windows lines, which does not affect
		// StartsWith.
		return output.ToString().Split('\n').Count(l => l.StartsWith(start));
	}

	/// <summary>
	/// The coins are saved before Menu loads, and 10.5 s carries the menu past its switch to Test1,
	/// which the first test places between 9.9 and 10.1 s.
	/// </summary>
	static void SelectionScreen(int coins) {
		PlayerPrefs.SetInt("TotalCoins", coins);
		Engine.Load("Menu");
		Play("wait 10.5");
	}

	/// <summary>
	/// RequestInterstitial is called before Retry loads, and then 0.1 s, or 6 frames, is run.
	/// </summary>
	static void GameOver(int score, int highScore) {
		PlayerPrefs.SetInt("Score", score);
		PlayerPrefs.SetInt("HighScore", highScore);
		MenuManager.RequestInterstitial();
		Engine.Load("Retry");
		Play("wait 0.1");
	}

	[Fact]
	public void MenuLoadsTheBirdSelectionAfterTenSeconds() {
		Engine.Load("Menu");
		Play("wait 9.9");
		Assert.Equal(0, Lines("LoadLevel"));
		Assert.True(MenuManager.interstitial.IsLoaded() && MenuManager.interstitial2.IsLoaded() && MenuManager.interstitial3.IsLoaded());
		Assert.Equal(1, Lines("The Ad is Watched Totally"));
		Play("wait 0.2");
		Assert.Equal(1, Lines("LoadLevel Test1"));
		Assert.NotNull(Find("Bird1"));
		Assert.Equal("0", Find("TotalCollectObjText").GetComponent<GUIText>().text);
	}

	[Fact]
	public void BrowsingShowsEachBirdWithItsLockAndStopsAtBothEnds() {
		SelectionScreen(0);
		// Prev on the first bird must change nothing, so a single Next lands on Bird2.
		Play("click PrevBtn", "wait 0.6", "click NextBtn", "wait 0.6");
		Assert.Null(Find("Bird1"));
		Assert.All(new[] { "Bird2", "Lock2", "BuyBtn", "BuyBtnVideo" }, name => Assert.NotNull(Find(name)));
		Assert.Null(Find("SelectBtn"));
		Assert.Equal(1, Lines("Bird Two Is Locked"));
		// Four more Next clicks from Bird2 would pass Bird5, so the last one must be ignored,
		// leaving CurrentCount at 4 with Lock5 showing.
		for (int i = 0; i < 4; i++) {
			Play("click NextBtn", "wait 0.6");
		}
		Assert.NotNull(Find("Lock5"));
		Assert.Equal(4, Find("SelectBird").GetComponent<SelectBird>().CurrentCount);
		Play("click PrevBtn", "wait 0.6");
		Assert.NotNull(Find("Bird4"));
	}

	[Fact]
	public void BuyingTakesThePriceOnceAndOnlyWhenTheCoinsCoverIt() {
		SelectionScreen(60);
		// From 60 coins, two Buy clicks must leave 35, so the price of 25 is taken only once.
		Play("click NextBtn", "wait 0.6", "click BuyBtn", "click BuyBtn", "wait 0.6");
		Assert.Equal(35, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Contains("Bird2Locked=1", File.ReadAllText("PlayerPrefs.txt"));
		Assert.NotNull(Find("SelectBtn"));
		Play("click NextBtn", "wait 0.6", "click BuyBtn", "wait 0.6");
		// Three Buy clicks give three "Buyed" lines, even though only the first one changes the
		// coins.
		Assert.Equal(3, Lines("Buyed"));
		Assert.Equal(35, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(0, PlayerPrefs.GetInt("Bird3Locked"));
	}

	[Fact]
	public void OnlyAFinishedVideoUnlocksTheBird() {
		SelectionScreen(0);
		// The stub's result is set before the video click, so the ad callback receives Skipped.
		Advertisement.result = ShowResult.Skipped;
		Play("click NextBtn", "wait 0.6", "click BuyBtnVideo", "wait 1");
		Assert.Equal(1, Lines("The Ad Is Skipped"));
		Assert.Equal(0, PlayerPrefs.GetInt("Bird2Locked"));
		Advertisement.result = ShowResult.Finished;
		Play("click BuyBtnVideo", "wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("Bird2Locked"));
		Assert.NotNull(Find("SelectBtn"));
	}

	[Fact]
	public void SelectingLoadsThePlayAreaButALockedBirdCannotBeSelected() {
		SelectionScreen(0);
		Play("click NextBtn", "wait 0.6", "click SelectBtn", "wait 1");
		// Bird2 is still locked, so SelectBtn is inactive and the click command itself reports it
		// missing.
		Assert.Equal(1, Lines("No active object SelectBtn"));
		Play("click PrevBtn", "wait 0.6", "click SelectBtn", "wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedBirdIs"));
		Assert.Equal(1, Lines("LoadLevel PlayArea"));
		Assert.NotNull(Find("TapToPlay"));
	}

	[Fact]
	public void TheRoundStaysFrozenUntilTheFirstTap() {
		Engine.Load("PlayArea");
		Play("wait 3");
		Assert.Equal(new Vector3(-1, 0, 0), Find("Bird").transform.position);
		Assert.Equal("Tap To Play", Find("TapToPlay").GetComponent<GUIText>().text);
		Assert.Null(Find("Pipes"));
		Play("tap", "wait 1");
		Assert.Null(Find("TapToPlay"));
		Assert.NotNull(Find("Pipes"));
	}

	[Fact]
	public void FlapsPushTheBirdUpAndAHitIgnoresInputThenLoadsRetry() {
		Engine.Load("PlayArea");
		// Space and then 0.3 s must lift the bird above y = 1; by 1.7 s it has hit something, and
		// after that space and tap give no flap sound.
		Play("space", "wait 0.3");
		Assert.True(Find("Bird").transform.position.y > 1);
		Assert.Equal(1, Lines("PlayOneShot Flap"));
		Play("wait 1.4");
		Assert.Equal(1, Lines("Vibrate"));
		Assert.Equal(1, Lines("PlayOneShot Hit"));
		Play("space", "tap");
		Assert.Equal(1, Lines("PlayOneShot Flap"));
		Play("wait 1.2");
		Assert.Equal(1, Lines("LoadLevel Retry"));
	}

	[Fact]
	public void PipePairsComeAfterOneSecondThenEveryOnePointEightAndMoveLeft() {
		Engine.Load("PlayArea");
		// Once space starts the round, no pair exists at 0.95 s but one does at 1.0 s, placed at
		// InstPos (4, 0).
		Play("space", "wait 0.95");
		Assert.Null(Find("Pipes"));
		Play("wait 0.05");
		Assert.Equal(new Vector3(4, 0, 0), Find("Pipes").transform.position);
		Play("space", "wait 1");
		// One second later it is near x = 1.5, so pipes move left at about 2.5 units a second.
		Assert.Equal(1.5f, Find("Pipes").transform.position.x, 0.1f);
		Play("space", "wait 0.75");
		// The second pair appears between 2.75 and 2.8 s, that is 1.8 s after the first.
		Assert.Equal(1, Count("Pipes"));
		Play("wait 0.05");
		Assert.Equal(2, Count("Pipes"));
	}

	[Fact]
	public void PassingGapsScoresAndEachTouchedCoinCountsOnce() {
		Engine.Load("PlayArea");
		for (int i = 0; i < 5; i++) {
			Play("space", "wait 1");
		}
		// Five flaps a second apart must pass two gaps and take two coins with no hit, and each
		// taken coin is gone, so Coins number two fewer than Pipes.
		Assert.Equal(2, PlayerPrefs.GetInt("Score"));
		Assert.Equal(1, Lines("AddScore2"));
		Assert.Equal(2, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(Count("Pipes") - 2, Count("Coin"));
		Assert.Equal(0, Lines("Vibrate"));
	}

	[Fact]
	public void EachRoundShowsOneFilledScrollingBackgroundAndRequestsAnAd() {
		// The interstitial is cleared first, so the final assertion shows that the round itself
		// requested a new one.
		MenuManager.interstitial = null;
		Engine.Load("PlayArea");
		Play("space", "wait 0.1");
		var backgrounds = Engine.objects.Where(o => o.name.StartsWith("Background") && o.activeInHierarchy).ToList();
		Assert.Single(backgrounds);
		// 6.25 by 10 is the stub camera's view: a height of 2 × 5 and a width of 10 × 800 / 1280.
		Assert.Equal(6.25f, backgrounds[0].transform.localScale.x, 3);
		Assert.Equal(10f, backgrounds[0].transform.localScale.y, 3);
		Material material = backgrounds[0].GetComponent<Renderer>().material;
		float offset = material.mainTextureOffset.x;
		Play("space", "wait 1");
		// The texture offset is expected to grow by 0.5 over one second of play.
		Assert.Equal(offset + 0.5f, material.mainTextureOffset.x, 0.02f);
		Assert.True(MenuManager.interstitial.IsLoaded());
	}

	[Fact]
	public void TheScoreScreenShowsTheScoresAndKeepsTheBest() {
		// A score of 5 beats the high score of 3, so both texts must read 5. At 0.7 s the score is
		// still hidden, and by 2.2 s it is shown with all four parts grown to 1.06.
		GameOver(5, 3);
		Play("wait 0.6");
		Assert.False(Find("Score").GetComponent<GUIText>().enabled);
		Play("wait 1.5");
		Assert.Equal("Score:5", Find("Score").GetComponent<GUIText>().text);
		Assert.Equal("HighScore:5", Find("HighScore").GetComponent<GUIText>().text);
		Assert.All(new[] { "ScoreObj", "HighScoreObj", "RetryBtn", "ShareBtn" }, name => Assert.Equal(1.06f, Find(name).transform.localScale.x, 3));
		// A lower score keeps the saved 9 as the high score.
		GameOver(2, 9);
		Assert.Equal("HighScore:9", Find("HighScore").GetComponent<GUIText>().text);
		Assert.Equal(9, PlayerPrefs.GetInt("HighScore"));
	}

	[Fact]
	public void TheInterstitialIsShownOnceAfterOnePointFifteenSeconds() {
		// No interstitial has shown at 1.1 s, and exactly one has by 4.1 s.
		GameOver(0, 0);
		Play("wait 1");
		Assert.Equal(0, Lines("Show interstitial"));
		Play("wait 3");
		Assert.Equal(1, Lines("Show interstitial"));
	}

	[Fact]
	public void OnlyASignedInPlayerReportsTheAchievementsOfTheBestScore() {
		// While signed out, nothing is reported. After sign-in, a best score of 60 reports four
		// achievements, with 60 among them but not 100.
		GameOver(0, 60);
		Assert.Equal(0, Lines("ReportProgress"));
		// Instance is fresh in every test, so the player stays signed out until this call.
		PlayGamesPlatform.Instance.Authenticate(success => { });
		GameOver(0, 60);
		Assert.Equal(4, Lines("ReportProgress"));
		Assert.Equal(0, Lines("ReportProgress ACHIEVEMENT_ID_100"));
		Assert.Equal(1, Lines("ReportProgress ACHIEVEMENT_ID_60"));
	}

	[Fact]
	public void AchievementAndLeaderboardButtonsSignInOnlyWhenNeeded() {
		GameOver(0, 10);
		// Two buttons used while signed out must trigger only one sign-in.
		Play("click AchievementBtn", "wait 0.6", "click LeaderBoardBtn", "wait 0.6");
		Assert.Equal(1, Lines("Signed in"));
		Assert.Equal(1, Lines("ShowAchievementsUI"));
		Assert.Equal(1, Lines("ShowLeaderboardUI LEADERBOARD_ID"));
	}

	[Fact]
	public void ShareStartsASendIntentForTheMessenger() {
		GameOver(0, 0);
		Play("click ShareBtn", "wait 0.6");
		Assert.Equal(1, Lines("startActivity android.content.Intent setAction(ACTION_SEND) setType(text/plain) setPackage(com.whatsapp) putExtra(EXTRA_TEXT, Play this game"));
	}

	[Fact]
	public void MoreGamesRetryAndHomeButtons() {
		GameOver(4, 4);
		Play("click MoreGamesBtn", "wait 0.6");
		// Only the start of the URL is checked.
		Assert.Equal(1, Lines("OpenURL https://play.google.com/store/apps/details?id="));
		Play("click RetryBtn", "wait 0.6");
		Assert.Equal(0, PlayerPrefs.GetInt("Score"));
		Assert.NotNull(Find("TapToPlay"));
		// After Retry, a round and then Home, the menu's 10.5 s must lead back to Test1.
		Play("space", "wait 3", "click HomeBtb", "wait 0.6", "wait 10.5");
		Assert.Equal(1, Lines("LoadLevel Menu"));
		Assert.Equal(1, Lines("LoadLevel Test1"));
	}
}
