/*
 * Drives the example's menu scene through xUnit and checks what the menu scripts do to objects,
 * labels, PlayerPrefs and MissionManager's statics. PlayerPrefs, EngineLoop and MissionManager are
 * static and shared, so tests run one at a time and each starts from cleared prefs. A test saves
 * prefs before new MenuScene so the Awakes read them, shows or hides objects to set off OnEnable,
 * and moves the clock with EngineLoop.Advance to run coroutines.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the example's menu scene afresh: Alpha (season 1, score 20) is the current car
// unless C_CarID says otherwise, Beta is not purchased, Gamma is of season 2.
public class MenuTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this reset runs before every one; RaceType
	/// must be cleared because one test sets it to FirstRun.
	/// </summary>
	public MenuTests()
	{
		PlayerPrefs.DeleteAll();
		MissionManager.RaceType = null;
	}

	[Fact]
	public void SoundSettingsStartOnWhenUnsavedAndTweaksFlipAndSaveThem()
	{
		// With no saved keys both settings start on and are written as 1; the second scene comes
		// up with both off, because the tweaks' saved choice outlives the scene.
		AudioManager a = new MenuScene().audio;
		Assert.True(a.isFX && a.isMusic);
		Assert.Equal(1, PlayerPrefs.GetInt("isFX"));
		Assert.Equal(1, PlayerPrefs.GetInt("isMusic"));
		a.Music.Play();
		a.FxTweak();
		a.MusicTweak();
		Assert.False(a.isFX || a.isMusic || a.Music.isPlaying);

		a = new MenuScene().audio;
		Assert.False(a.isFX || a.isMusic);
		a.FxTweak();
		a.MusicTweak();
		Assert.True(a.isFX && a.isMusic && a.Music.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("isMusic"));
	}

	[Fact]
	public void PlaybackPlaysEachClipAfterItsDelayAndNothingWhileEffectsAreOff()
	{
		AudioManager a = new MenuScene().audio;
		a.PlayFX(2);
		Assert.Same(a.FxClips[2], a.Fx.clip);
		// Effect 3 is expected to play RaceNowAudio and leave Fx's clip as it was.
		a.PlayFX(3);
		Assert.True(a.RaceNowAudio.GetComponent<AudioSource>().isPlaying);
		Assert.Same(a.FxClips[2], a.Fx.clip);
		a.PlayFXDelay(4, 1);
		a.PlayCoins(2);
		// The clock reaches 0.5 s, then 1.5 s, then 2.5 s; the last clip set is 2 at 0.5 s, 4 at
		// 1.5 s and 5 at 2.5 s.
		EngineLoop.Advance(0.5f);
		Assert.Same(a.FxClips[2], a.Fx.clip);
		EngineLoop.Advance(1);
		Assert.Same(a.FxClips[4], a.Fx.clip);
		EngineLoop.Advance(1);
		Assert.Same(a.FxClips[5], a.Fx.clip);
		a.StopMusic();
		Assert.False(a.Music.isPlaying);
		a.PlayMusic();
		Assert.True(a.Music.isPlaying);

		a.FxTweak();
		// isPlaying here stays true from the earlier Play until Stop, so it is cleared first to
		// show that nothing plays with effects off.
		a.Fx.Stop();
		a.PlayFX(1);
		a.PlayCoins(0);
		EngineLoop.Advance(1);
		Assert.False(a.Fx.isPlaying);
	}

	[Fact]
	public void PanelsAnimateAndHideAfterEachEnableAndHideTheCamera()
	{
		MenuScene s = new MenuScene();
		GameObject anim = MenuScene.Find("AnimPanel"), notice = MenuScene.Find("NoticePanel");
		AnimDelay delay = anim.GetComponent<AnimDelay>();
		float hideAfter = notice.GetComponent<AutoDisable>().Delay;
		anim.SetActive(true);
		notice.SetActive(true);
		// Showing CamPanel hides Menu_Cam at once, before any clock step.
		MenuScene.Find("CamPanel").SetActive(true);
		Assert.False(s.menu.Menu_Cam.activeSelf);
		// AnimDelay's clip is checked at half of myDelay, when it must not play yet, and at all of
		// it, when it must play at AnimAppearSpeed.
		EngineLoop.Advance(delay.myDelay / 2);
		Assert.False(s.animation.IsPlaying(delay.MyAnim));
		EngineLoop.Advance(delay.myDelay / 2);
		Assert.True(s.animation.IsPlaying(delay.MyAnim));
		Assert.Equal(delay.AnimAppearSpeed, s.animation[delay.MyAnim].speed);

		// Hiding and showing the panel must restart its timer: a timer left over from the first
		// showing would have hidden the panel by the check below.
		notice.SetActive(false);
		notice.SetActive(true);
		EngineLoop.Advance(hideAfter - delay.myDelay / 2);
		Assert.True(notice.activeSelf);
		EngineLoop.Advance(delay.myDelay / 2);
		Assert.False(notice.activeSelf);
	}

	[Fact]
	public void OpeningTheBossMenuShowsTheOponentHisHardnessAndLocks()
	{
		// Season 2 with Gamma, score 35: entry 1's current opponent rides at 30, so the gap is -5,
		// DifficulityLevelCalculation gives 0, and only _0_lvl_hurdle shows.
		PlayerPrefs.SetInt("PlayerCurrentLevel", 2);
		PlayerPrefs.SetInt("C_CarID", 2);
		MenuScene s = new MenuScene();
		MyBossSpecifications level = s.boss.MyLevel_Details[1];
		s.cars.Cars[2].SetActive(true);
		s.menu.BossRaceMenu.SetActive(true);
		Assert.Equal(level.OponentsName[0], s.boss.OponentName.text);
		Assert.Equal("" + level.OponentRidelvl[0], s.boss.RideLevel.text);
		Assert.Equal("" + level.RaceReward[0], s.boss.RideScore.text);
		Assert.True(s.boss._0_lvl_hurdle.activeSelf);
		Assert.False(s.boss._1_lvl_hurdle.activeSelf || s.boss._3_lvl_hurdle.activeSelf);
		GameObject[] sprites = s.boss.OponentsSpriteHandler.LevelSprites, locks = s.boss.OponentsSpriteHandler.Locks;
		// Season 2 shows sprite set 1; with opponent 0 current, only locks past index 0 show, so
		// lock 1.
		Assert.True(sprites[1].activeSelf && locks[1].activeSelf);
		Assert.False(sprites[0].activeSelf || locks[0].activeSelf);
		Assert.DoesNotContain(s.cars.Cars, car => car.activeSelf);

		// Opponent 1 rides at 52: the gap of 17 gives (17 + 4) / 5 = 4, a band with no hurdle
		// object, so all four stay hidden; the menu is hidden and shown again to rerun its
		// OnEnable.
		level.CurrentOponent = 1;
		s.menu.BossRaceMenu.SetActive(false);
		s.menu.BossRaceMenu.SetActive(true);
		Assert.Equal(level.OponentsName[1], s.boss.OponentName.text);
		Assert.False(s.boss._0_lvl_hurdle.activeSelf || s.boss._1_lvl_hurdle.activeSelf || s.boss._2_lvl_hurdle.activeSelf || s.boss._3_lvl_hurdle.activeSelf);
	}

	[Fact]
	public void PlayBossRaceAsksForACarOfTheSeasonThenForAnUpgradeThenPlaysALoss()
	{
		// Gamma is of season 2 while the unsaved level reads 1, so the boss race asks for a season
		// 1 car.
		PlayerPrefs.SetInt("C_CarID", 2);
		MenuScene s = new MenuScene();
		s.menu.BossRaceMenu.SetActive(true);
		s.boss.PlayBossRace();
		Assert.True(s.menu.ChangeCarPopUp.activeSelf);
		Assert.Equal("1", s.boss.Season_Label.text);

		// UpdateCar only saves the id; ReadData loads it along with Alpha's score of 20, which is
		// 12 short of opponent 1's ride of 32 in season 1.
		s.cars.UpdateCar(0);
		s.cars.ReadData();
		s.boss.PlayBossRace();
		Assert.True(s.menu.UpgradeReqPopUp.activeSelf && s.menu.TopBar.activeSelf);
		s.boss.NoThanks();
		Assert.False(s.menu.UpgradeReqPopUp.activeSelf || s.menu.ChangeCarPopUp.activeSelf);
		MissionManager.isWin = true;
		s.boss.PlayBossRace();
		Assert.False(MissionManager.isWin);
		Assert.Equal(s.boss.MyLevel_Details[0].OponentRidelvl[1], MissionManager.EnemyCarScore);
		Assert.False(s.menu.TopBar.activeSelf || s.menu.Menues.activeSelf || s.menu.Menu_Cam.activeSelf);
	}

	[Fact]
	public void PlayBossRaceWinsWithoutUpgradeAndRaceAnywayLoses()
	{
		PlayerPrefs.SetInt("PlayerCurrentLevel", 2);
		PlayerPrefs.SetInt("C_CarID", 2);
		MenuScene s = new MenuScene();
		MyBossSpecifications level = s.boss.MyLevel_Details[1];
		CarSpecs car = s.cars.cars_specs[2];
		s.menu.BossRaceMenu.SetActive(true);
		s.boss.PlayBossRace();
		// Gamma's 35 beats the ride of 30, so the expected values are player 2, score 35, enemy
		// car 1, enemy score 30, reward 500, nitro 3 and vinyl reward 250.
		Assert.True(MissionManager.isWin);
		Assert.Equal((2, car.C_Car_Score, level.CarsId[0], level.OponentRidelvl[0], level.RaceReward[0], car.Turbo_Stage, car.RewardMoney[1]),
			(MissionManager.PlayerIndex, MissionManager.PlayerCarScore, MissionManager.EnemyIndex, MissionManager.EnemyCarScore,
			MissionManager.RaceReward, MissionManager.NitroStage, MissionManager.VinylReward));
		Assert.False(s.menu.TopBar.activeSelf || s.menu.Menues.activeSelf || s.menu.Menu_Cam.activeSelf);
		s.boss.RaceAnyway();
		Assert.False(MissionManager.isWin);
	}

	[Fact]
	public void StreetRankingAndMostWantedRacesSetAnEnemyNearTheCarAndItsReward()
	{
		PlayerPrefs.SetInt("C_CarID", 2);
		MenuScene s = new MenuScene();
		CarSpecs car = s.cars.cars_specs[2];
		bool won = false, lost = false;
		foreach (Action play in new Action[] { s.boss.PlayStreetRace, s.boss.PlayRankingRace, s.boss.PlayMostWanted })
		{
			// The enemy is random, so each race kind runs 100 times; Gamma's 35 allows enemy
			// scores from 25 to 44, with a reward of 1625 above 40 and 1525 otherwise, and over
			// the 300 runs both a win and a loss must turn up.
			for (int i = 0; i < 100; i++)
			{
				play();
				Assert.Equal((2, car.C_Car_Score, car.Turbo_Stage, car.RewardMoney[1]),
					(MissionManager.PlayerIndex, MissionManager.PlayerCarScore, MissionManager.NitroStage, MissionManager.VinylReward));
				Assert.InRange(MissionManager.EnemyCarScore, car.C_Car_Score - 10, car.C_Car_Score + 9);
				Assert.Equal(MissionManager.EnemyCarScore > car.C_Car_Score + 5 ? 1625 : 1525, MissionManager.RaceReward);
				won |= MissionManager.isWin;
				lost |= !MissionManager.isWin;
			}
		}
		Assert.True(won && lost);
	}

	[Fact]
	public void UpgradeCarAndGoToGarageSwitchMenus()
	{
		MenuScene s = new MenuScene();
		s.menu.RaceMenu.SetActive(true);
		s.menu.UpgradeReqPopUp.SetActive(true);
		s.boss.UpgradeCar();
		Assert.False(s.menu.RaceMenu.activeSelf || s.menu.UpgradeReqPopUp.activeSelf);
		Assert.True(s.menu.CarUpgradeMenu.activeSelf);
		Assert.Equal(MenuIndex.atUpg_frm_Race, s.menu.currentmenuindex);

		s.menu.BossRaceMenu.SetActive(true);
		s.menu.ChangeCarPopUp.SetActive(true);
		s.boss.GoToGarage();
		Assert.False(s.menu.BossRaceMenu.activeSelf || s.menu.ChangeCarPopUp.activeSelf || s.menu.Menu_Cam.activeSelf);
		Assert.True(s.menu.Rig_Cam.activeSelf && s.menu.GarageMenu.activeSelf);
		Assert.Equal(MenuIndex.atGrg_frm_BossRace, s.menu.currentmenuindex);
	}

	[Fact]
	public void ShowGarageMenuShowsTheCurrentCarItsStatsAndPaint()
	{
		PlayerPrefs.SetInt("C_CarID", 2);
		MenuScene s = new MenuScene();
		CarSpecs car = s.cars.cars_specs[2];
		s.menu.GarageMenu.SetActive(true);
		// For Gamma the body takes Colors[2], the decal colour is Colors[VinylsColorID[1]] =
		// Colors[3], and the decal texture is myTextures[1] because CurrentVinylIndex is 1; the
		// season label shows CarLevel 2 and CarLevel_Label shows Class C.
		s.garage.ShowGarageMenu();
		Assert.True(s.cars.Cars[2].activeSelf && s.menu.Rig_Cam.activeSelf && s.garage.SelectedCarButton.activeSelf);
		Assert.False(s.cars.Cars[0].activeSelf || s.menu.Menu_Cam.activeSelf || s.garage.SelectCarButton.activeSelf);
		Assert.Equal((car.myName, "" + car.StockPower_Value, "" + car.CarLevel, car.engineclass),
			(s.garage.CarName_Label.text, s.garage.CarPower_Label.text, s.garage.season.text, s.garage.CarLevel_Label.text));
		Assert.Equal(s.garage.Colors[car.CarColorID], car.mymaterial.color);
		Assert.Equal(s.garage.Colors[car.VinylsColorID[1]], car.mymaterial.GetColor("_DecalColor"));
		Assert.Equal(1, car.mymaterial.GetFloat("_decalPower"));
		Assert.Same(car.myTextures[1], car.mymaterial.GetTexture("_DecalTex"));
	}

	[Fact]
	public void NextAndPrevCarSkipCarsNotPurchasedAndWrapBothWays()
	{
		MenuScene s = new MenuScene();
		// From Alpha, Next skips unowned Beta to reach 2 and then wraps to 0; Prev wraps from 0 to
		// 2 and, skipping Beta, back to 0.
		s.garage.ShowGarageMenu();
		s.garage.NextCar();
		Assert.Equal(2, s.garage.OnscreenCarId);
		Assert.True(s.cars.Cars[2].activeSelf && s.garage.SelectCarButton.activeSelf);
		s.garage.NextCar();
		Assert.Equal(0, s.garage.OnscreenCarId);
		Assert.True(s.cars.Cars[0].activeSelf && s.garage.SelectedCarButton.activeSelf);
		s.garage.PrevCar();
		Assert.Equal(2, s.garage.OnscreenCarId);
		s.garage.PrevCar();
		Assert.Equal(0, s.garage.OnscreenCarId);
		Assert.True(s.cars.Cars[0].activeSelf);
	}

	[Fact]
	public void SelectCarSavesTheChoiceAndTheTopBarShowsIt()
	{
		MenuScene s = new MenuScene();
		s.garage.ShowGarageMenu();
		s.garage.NextCar();
		s.garage.SelectCar();
		Assert.Equal((2, s.cars.cars_specs[2].C_Car_Score), (s.cars.C_CarID, s.cars.C_CarScore));
		Assert.Equal(s.cars.cars_specs[2].myName, s.topBar.CarName_Label.text);
		Assert.True(s.garage.SelectedCarButton.activeSelf);
		// A fresh scene reads the saved id, because PlayerPrefs outlive the scene.
		Assert.Equal(2, new MenuScene().cars.C_CarID);
	}

	[Fact]
	public void GarageButtonsSwitchToCustomizationAndUpgradeMenus()
	{
		MenuScene s = new MenuScene();
		s.menu.GarageMenu.SetActive(true);
		s.garage.CutomizeCar();
		Assert.False(s.menu.GarageMenu.activeSelf);
		Assert.True(s.menu.CarCustomizeMenu.activeSelf);
		Assert.Equal(MenuIndex.atCust_frm_Grg, s.menu.currentmenuindex);

		s.garage.CarShowCaseMenu.SetActive(true);
		s.garage.MenuButtons.SetActive(true);
		s.garage.ShowCustomizationMenu();
		Assert.False(s.garage.CarShowCaseMenu.activeSelf || s.garage.MenuButtons.activeSelf);
		Assert.True(s.garage.CustomizationMenu.activeSelf);
		Assert.Equal(MenuIndex.atCustomizeMenu, s.menu.currentmenuindex);

		s.garage.CarShowCaseMenu.SetActive(true);
		s.garage.ShowUpgradesMenu();
		Assert.False(s.garage.CarShowCaseMenu.activeSelf);
		Assert.True(s.garage.CarUpgradesMenu.activeSelf);
		Assert.Equal(MenuIndex.atCarUpgradeMenu, s.menu.currentmenuindex);
	}

	[Fact]
	public void RaceCarTakesItsSavedPaintSavesMissingKeysAndKeepsItsOwnOnFirstRun()
	{
		// The keys are built from OldCarName Alpha: colour 2, vinyl 1 and that vinyl's colour 3.
		PlayerPrefs.SetInt("Car_Alpha_ColourId", 2);
		PlayerPrefs.SetInt("Car_Alpha_CurrentVinylID", 1);
		PlayerPrefs.SetInt("CarAlpha_Vinyl_1_ColourID", 3);
		GetCarVisuals car = new MenuScene().raceCar;
		Material body = car.GetComponent<ScrollCarEnv>().CarBody;
		Assert.Equal((car.colours[2], car.colours[3], 1f), (body.color, body.GetColor("_DecalColor"), body.GetFloat("_decalPower")));
		Assert.Same(car.myTextures[1], body.GetTexture("_DecalTex"));

		PlayerPrefs.DeleteAll();
		car = new MenuScene().raceCar;
		// With no keys the race car saves its own and paints with colour 0.
		Assert.True(PlayerPrefs.HasKey("Car_Alpha_ColourId") && PlayerPrefs.HasKey("Car_Alpha_CurrentVinylID"));
		Assert.Equal(car.colours[0], car.GetComponent<ScrollCarEnv>().CarBody.color);

		PlayerPrefs.DeleteAll();
		// On FirstRun nothing is saved and the body's colour stays unset, all zeros.
		MissionManager.RaceType = "FirstRun";
		car = new MenuScene().raceCar;
		Assert.False(PlayerPrefs.HasKey("Car_Alpha_ColourId"));
		Assert.Equal(default(Color), car.GetComponent<ScrollCarEnv>().CarBody.color);
	}

	[Theory]
	[InlineData(0, 0, false)]
	[InlineData(5, 1, true)]
	[InlineData(6, 2, true)]
	[InlineData(16, 4, true)]
	public void DifficultyRisesOneBandForEachFivePointsTheCarFallsShort(int gap, int band, bool upgrade)
	{
		// CarsManager sits on a hidden object, so its Awake, which indexes cars_specs, never runs;
		// cars_specs is null here.
		GameObject go = new GameObject("Cars");
		go.SetActive(false);
		MyBossSpecifications boss = new MyBossSpecifications { carsmanager = go.AddComponent<CarsManager>(), OponentRidelvl = new[] { 20 + gap } };
		boss.carsmanager.C_CarScore = 20;
		// Score 20 against a ride of 20 + gap: gap 0 gives 0 without an upgrade, 5 gives (5 + 4) /
		// 5 = 1, 6 gives 2 and 16 gives 4.
		Assert.Equal(band, boss.DifficulityLevelCalculation());
		Assert.Equal(upgrade, boss.isUpgradeReq);
	}
}
