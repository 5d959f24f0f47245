/*
 * Fills the boss-race panel for the player's current level and opponent, and fills
 * MissionManager's static race fields before the menus and cameras are switched off. OnEnable must
 * run before PlayBossRace, RaceAnyway or Play, because it sets PlayerLevel, CurrentOponent and
 * level from MyLevel_Details. The boss path sends the player to a change-car or upgrade popup when
 * the selected car does not fit. NoThanks sets isNoUpgrade, so a later PlayBossRace on an
 * upgrade-required level starts as a loss. Street, ranking and most-wanted races share one
 * randomized setup with a fixed win chance.
 */
using UnityEngine;



public class BossRaceSubMenuBehaviour : MonoBehaviour {

	public Submenus submenus;
	public MenuManager menumanager;
	public GameData  datamanager;
	public CarsManager carsmanager ;
	public OponentsManager levelsmanager;
	public int PlayerLevel ;
	public int CurrentOponent ;
	/// <summary>
	/// One entry per player level, indexed by PlayerLevel - 1; each holds per-opponent arrays that
	/// are read with CurrentOponent.
	/// </summary>
	public MyBossSpecifications[] MyLevel_Details ;
	GameObject LeveltoRead;
	public GameObject _0_lvl_hurdle ;
	public GameObject _1_lvl_hurdle, _2_lvl_hurdle, _3_lvl_hurdle;
	public GameObject _1_Fight, _2_Fight, _3_Fight;
	public UILabel OponentName, RideName, RideLevel, Age, Profession, DriveStyle, Strength, ChallengeString, RideScore ;
	public bool isWin ;
	/// <summary>
	/// Set by NoThanks and cleared on each OnEnable. While it is set, a boss race that needs an
	/// upgrade starts as a loss instead of opening the upgrade popup.
	/// </summary>
	public bool isNoUpgrade ;

	MyBossSpecifications level ;
	public OponentLockBehaviour OponentsSpriteHandler;
	int HardnessLvl;
	void OnEnable()
	{
		Debug.Log ("Boss Script");
		isNoUpgrade = false ;
		PlayerLevel = datamanager.PlayerCurrentLevel;
		// PlayerLevel must be from 1 to MyLevel_Details.Length, or this index throws.
		CurrentOponent = MyLevel_Details[PlayerLevel-1].CurrentOponent;
		level = MyLevel_Details [PlayerLevel - 1];

		OponentsSpriteHandler.Enablehandler (PlayerLevel, CurrentOponent);
		HardnessLvl = level.DifficulityLevelCalculation ();
		// before enabling the boss race
		carsmanager.Dis_Cars ();
		// Only the BossRace value of submenus fills the labels, and any other value leaves them as
		// they were.
		switch(submenus)
		{
		case Submenus.BossRace : 
			OponentName.text = level.OponentsName[CurrentOponent];
			// Adding the value to string.Empty turns numeric fields into label text.
			RideName.text = string.Empty+level.OponentsRideName[CurrentOponent]; RideLevel.text = string.Empty+level.OponentRidelvl[CurrentOponent];
			Age.text = string.Empty+level.OponentsAge[CurrentOponent]; Profession.text = string.Empty+level.OponentsProfession[CurrentOponent];
			DriveStyle.text = string.Empty+level.OponentsDriveStyle[CurrentOponent]; 
			Strength.text = string.Empty+level.OponentsStrenght[CurrentOponent] ;
			RideScore.text = string.Empty+ level.RaceReward[CurrentOponent];
			// deactivating all hurdle/difficulty symbols
			_0_lvl_hurdle.SetActive(false);_1_lvl_hurdle.SetActive(false);
			_2_lvl_hurdle.SetActive(false);_3_lvl_hurdle.SetActive(false);
			
			// Only hardness values 0 to 3 light a symbol, and any other value leaves all four
			// hidden.
			switch(HardnessLvl)
			{
			case 0 : 
				_0_lvl_hurdle.SetActive(true) ;
				break ;
			case 1 : 
				_1_lvl_hurdle.SetActive(true) ;
				break ;
			case 2 : 
				 _2_lvl_hurdle.SetActive(true);
				break;
			case 3 : 
				 _3_lvl_hurdle.SetActive(true);
				break;
			}
			break;
		}
	}	
	/// <summary>
	/// Copies the player car, opponent and reward values into MissionManager's static fields, then
	/// hides the top bar, menus and both cameras. The vinyl reward is read from the selected car's
	/// RewardMoney at its CurrentVinylIndex, so that array must reach that index.
	/// </summary>
	void Play(bool win)
	{
		MissionManager.PlayerIndex = carsmanager.C_CarID;
		MissionManager.PlayerCarScore = carsmanager.C_CarScore;
		MissionManager.EnemyIndex = level.CarsId[CurrentOponent];
		MissionManager.EnemyCarScore = level.OponentRidelvl[CurrentOponent]  ;
		MissionManager.RaceReward = level.RaceReward[CurrentOponent];
		MissionManager.isWin = win ;
		CarSpecs c = carsmanager.cars_specs [carsmanager.C_CarID];
		MissionManager.NitroStage = c.Turbo_Stage ;
		MissionManager.VinylReward = c.RewardMoney[c.CurrentVinylIndex];
		
		menumanager.TopBar.SetActive (false);
		menumanager.Menues.SetActive(false);
		menumanager.Rig_Cam.SetActive(false) ;
		menumanager.Menu_Cam.SetActive(false) ;
	}
	public void PlayBossRace()
	{
		level.DifficulityLevelCalculation ();
		// Each case needs the selected car's CarLevel to equal PlayerLevel, and a PlayerLevel
		// outside 1 to 5 matches no case, so nothing happens. In a matching case, a level with no
		// upgrade requirement starts a win, a declined upgrade (isNoUpgrade) starts a loss, and
		// otherwise the upgrade popup opens.
		switch (PlayerLevel) {
		case 1: // 0
			if (carsmanager.cars_specs [carsmanager.C_CarID].CarLevel == 1) {
				if (!level.isUpgradeReq) {
					Play (true);
				} else if (isNoUpgrade) {
					Play (false);
				} else {
					// pm upgrade
					menumanager.UpgradeReqPopUp.SetActive (true);
				}
			} else {
				// car not from same season
				menumanager.ChangeCarPopUp.SetActive(true);
				// Shows the season the player must pick a car from. For example, PlayerLevel 1
				// shows "1".
				Season_Label.text = "1" ;

			}
			break;
		case 2 : //1
			if (carsmanager.cars_specs [carsmanager.C_CarID].CarLevel == 2) {
				if (!level.isUpgradeReq) {
					Play (true);
				} else if (isNoUpgrade) {
					Play (false);
				} else {
					// pm upgrade
					menumanager.UpgradeReqPopUp.SetActive (true);
				}
			} else {
				// car not from same season
				menumanager.ChangeCarPopUp.SetActive(true);
				Season_Label.text = "2" ;
			}
			break;
		case 3 : // 2
			if (carsmanager.cars_specs [carsmanager.C_CarID].CarLevel == 3) {
				if (!level.isUpgradeReq) {
					Play (true);
				} else if (isNoUpgrade) {
					Play (false);
				} else {
					// pm upgrade
					menumanager.UpgradeReqPopUp.SetActive (true);
				}
			} else {
				// car not from same season
				menumanager.ChangeCarPopUp.SetActive(true);
				Season_Label.text = "3" ;
			}
			break;
		case 4 : //3
			if (carsmanager.cars_specs [carsmanager.C_CarID].CarLevel == 4) {
				if (!level.isUpgradeReq) {
					Play (true);
				} else if (isNoUpgrade) {
					Play (false);
				} else {
					// pm upgrade
					menumanager.UpgradeReqPopUp.SetActive (true);
				}
			} else {
				// car not from same season
				menumanager.ChangeCarPopUp.SetActive(true);
				Season_Label.text = "4" ;
			}
			break;
		case 5 : // 4
			if (carsmanager.cars_specs [carsmanager.C_CarID].CarLevel == 5) {
				if (!level.isUpgradeReq) {
					Play (true);
				} else if (isNoUpgrade) {
					Play (false);
				} else {
					// pm upgrade
					menumanager.UpgradeReqPopUp.SetActive (true);
				}
			} else {
				// car not from same season
				menumanager.ChangeCarPopUp.SetActive(true);
				Season_Label.text = "5" ;
			}
			break;
		}
	}
	/// <summary>
	/// Unlike the boss race, this neither reads MyLevel_Details nor sets EnemyIndex; the opponent
	/// score, result and reward all come from the player's car and random rolls.
	/// </summary>
	public void PlayStreetRace()
	{
		MissionManager.PlayerIndex = carsmanager.C_CarID;
		MissionManager.PlayerCarScore = carsmanager.C_CarScore;

		switch (datamanager.PlayerCurrentLevel) {
		case 1:
			MissionManager.EnemyCarScore = Random.Range (0, 5);
			break;
		case 2: 
			MissionManager.EnemyCarScore = Random.Range (5,10);
			break;
		case 3: 
			MissionManager.EnemyCarScore = Random.Range (10,15);
			break;
		}
		// Random.Range with ints leaves out the upper bound, so the enemy score runs from
		// C_CarScore - 10 to C_CarScore + 9. For a car score of 20, that is 10 to 29.
		int enemyScore = Random.Range(carsmanager.C_CarScore-10,carsmanager.C_CarScore+10);            
		MissionManager.EnemyCarScore = enemyScore;
		// winRoll runs from 1 to 10, and the race is a win unless it lands on 3, 5 or 7, so 7 of
		// the 10 values win.
		int winRoll =  Random.Range(1,11);
		
		if(winRoll != 3 && winRoll != 5 && winRoll != 7)
		{
			isWin = true ;
		}
		else
		{
			isWin = false ;
		}
		MissionManager.isWin = isWin ;

		CarSpecs c = carsmanager.cars_specs [carsmanager.C_CarID];
		MissionManager.NitroStage = c.Turbo_Stage ;

		// The higher reward goes only to a player more than 5 points behind. With a car score of
		// 20, an enemy score of 26 gives 20 < 21 and pays 1625, while 25 gives 20 < 20, which is
		// false, and pays 1525.
		if (carsmanager.C_CarScore < enemyScore - 5) {
			MissionManager.RaceReward = 1625;
		} else {
			MissionManager.RaceReward = 1525;
		}
		
		MissionManager.VinylReward = c.RewardMoney[c.CurrentVinylIndex];
	}
	/// <summary>
	/// Runs the same steps as PlayStreetRace, including the 7-in-10 win chance and the 1625/1525
	/// reward split.
	/// </summary>
	public void PlayRankingRace()
	{
		MissionManager.PlayerIndex = carsmanager.C_CarID;
		MissionManager.PlayerCarScore = carsmanager.C_CarScore;
		
		switch (datamanager.PlayerCurrentLevel) {
		case 1:
			MissionManager.EnemyCarScore = Random.Range (0, 5);
			break;
		case 2: 
			MissionManager.EnemyCarScore = Random.Range (5,10);
			break;
		case 3: 
			MissionManager.EnemyCarScore = Random.Range (10,15);
			break;
		}
		int enemyScore = Random.Range(carsmanager.C_CarScore-10,carsmanager.C_CarScore+10);            
		MissionManager.EnemyCarScore = enemyScore;
		int winRoll =  Random.Range(1,11);
		
		if(winRoll != 3 && winRoll != 5 && winRoll != 7)
		{
			isWin = true ;
		}
		else
		{
			isWin = false ;
		}
		MissionManager.isWin = isWin ;
		
		CarSpecs c = carsmanager.cars_specs [carsmanager.C_CarID];
		MissionManager.NitroStage = c.Turbo_Stage ;
		
		if (carsmanager.C_CarScore < enemyScore - 5) {
			MissionManager.RaceReward = 1625;
		} else {
			MissionManager.RaceReward = 1525;
		}
		
		MissionManager.VinylReward = c.RewardMoney[c.CurrentVinylIndex];
	}
	/// <summary>
	/// Runs the same steps as PlayStreetRace and PlayRankingRace, so a change to one of the three
	/// setups must be copied to the other two.
	/// </summary>
	public void PlayMostWanted()
	{
		MissionManager.PlayerIndex = carsmanager.C_CarID;
		MissionManager.PlayerCarScore = carsmanager.C_CarScore;
		
		switch (datamanager.PlayerCurrentLevel) {
		case 1:
			MissionManager.EnemyCarScore = Random.Range (0, 5);
			break;
		case 2: 
			MissionManager.EnemyCarScore = Random.Range (5,10);
			break;
		case 3: 
			MissionManager.EnemyCarScore = Random.Range (10,15);
			break;
		}
		int enemyScore = Random.Range(carsmanager.C_CarScore-10,carsmanager.C_CarScore+10);            
		MissionManager.EnemyCarScore = enemyScore;
		int winRoll =  Random.Range(1,11);
		
		if(winRoll != 3 && winRoll != 5 && winRoll != 7)
		{
			isWin = true ;
		}
		else
		{
			isWin = false ;
		}
		MissionManager.isWin = isWin ;
		
		CarSpecs c = carsmanager.cars_specs [carsmanager.C_CarID];
		MissionManager.NitroStage = c.Turbo_Stage ;
		
		if (carsmanager.C_CarScore < enemyScore - 5) {
			MissionManager.RaceReward = 1625;
		} else {
			MissionManager.RaceReward = 1525;
		}
		
		MissionManager.VinylReward = c.RewardMoney[c.CurrentVinylIndex];
	}

	/// <summary>
	/// PlayBossRace fills this with the season number needed for the current level when the
	/// selected car belongs to another season.
	/// </summary>
	[Header("Change Car PopUp")]
	[Space(10)]
	public UILabel Season_Label ;
	/// <summary>
	/// Closes both popups and sets isNoUpgrade, so the next PlayBossRace on an upgrade-required
	/// level starts the race as a loss. The flag stays until OnEnable runs again.
	/// </summary>
	public void NoThanks()
	{
		isNoUpgrade = true ;
		menumanager.UpgradeReqPopUp.SetActive (false) ;
		menumanager.ChangeCarPopUp.SetActive (false);
	}
	/// <summary>
	/// Works like Play(false) but first closes the upgrade popup. It reads level and
	/// CurrentOponent, so OnEnable must have run.
	/// </summary>
	public void RaceAnyway()
	{
		menumanager.UpgradeReqPopUp.SetActive (false) ;
		MissionManager.PlayerIndex = carsmanager.C_CarID;
		MissionManager.PlayerCarScore = carsmanager.C_CarScore;
		MissionManager.EnemyIndex = level.CarsId[CurrentOponent];
		MissionManager.EnemyCarScore = level.OponentRidelvl[CurrentOponent]  ;
		MissionManager.RaceReward = level.RaceReward[CurrentOponent];
		isWin = false ;
		MissionManager.isWin = isWin ;
		CarSpecs c = carsmanager.cars_specs [carsmanager.C_CarID];
		MissionManager.NitroStage = c.Turbo_Stage ;
		MissionManager.VinylReward = c.RewardMoney[c.CurrentVinylIndex];
		
		menumanager.TopBar.SetActive (false);
		menumanager.Menues.SetActive(false);
		menumanager.Rig_Cam.SetActive(false) ;
		menumanager.Menu_Cam.SetActive(false) ;
	}
	/// <summary>
	/// Moves from the boss menu to the car upgrade menu, shown through the race menu's MyBehaviour.
	/// isToDisplay is set before DisplayContents is called with the upgrade menu.
	/// </summary>
	public void UpgradeCar()
	{
		menumanager.UpgradeReqPopUp.SetActive(false);
		menumanager.BossRaceMenu.SetActive(false);
		menumanager.RaceMenu.GetComponent<MyBehaviour> ().isToDisplay = true;
		menumanager.RaceMenu.GetComponent<MyBehaviour> ().DisplayContents (menumanager.CarUpgradeMenu);
		menumanager.currentmenuindex =  MenuIndex.atUpg_frm_Race;
		// direct from race menu to upgrades menu

	}
	/// <summary>
	/// Swaps the menu camera for the rig camera before opening the garage, and records that the
	/// garage was entered from the boss race.
	/// </summary>
	public void GoToGarage()
	{
		menumanager.ChangeCarPopUp.SetActive(false);
		menumanager.BossRaceMenu.SetActive(false);
		menumanager.Menu_Cam.SetActive (false);
		menumanager.Rig_Cam.SetActive (true);
		menumanager.GarageMenu.SetActive(true);
		menumanager.currentmenuindex = MenuIndex.atGrg_frm_BossRace;
	}
	
}
