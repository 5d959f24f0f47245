using UnityEngine;

/// <summary>
/// Garage showcase that cycles through purchased cars, shows their stats and paint, and sets the
/// selected car.
/// </summary>
public class GarageMenu : MonoBehaviour {

	public MyBehaviour MyParent;
	public MenuManager menumanager;
	public CarsManager carmanager;
	public AudioManager audiomanager;
	public GameObject BackgroundSprites;
	public UILabel CarName_Label, CarScore_Label, CarPower_Label, CarWeight_Label, CarGrip_Label, CarGear_Label, Price;

	/// <summary>
	/// Index into carmanager.cars_specs and carmanager.Cars of the car on screen; the two arrays
	/// are assumed to be parallel.
	/// </summary>
	public int OnscreenCarId;			// use to display			// when scroll or presssnext
	public string CarName;						// when list car
	public GameObject OnScreenCar;

	public GameObject PurchaseButton,Pro_PurchaseButton, OwnedButton;
	public UILabel CarLevel_Label;

	bool carfound = false;
	public int SelectedCarId;
	public GameObject SelectCarButton, SelectedCarButton, CustomizeCarButton;
	public UILabel season;

	public GameData datamanager ;

	public Color[] Colors ;
	// sub menus
	public GameObject CustomizationMenu ;
	public GameObject CarShowCaseMenu ;
	public GameObject CarUpgradesMenu ;
	public GameObject MenuButtons ;
	public GameObject myCarDetails; 
	void OnEnable(){
	}
	/// <summary>
	/// Switches to the rig camera, hides every car, then shows the car currently selected in
	/// CarsManager.
	/// </summary>
	public void ShowGarageMenu()
	{
		audiomanager = GameObject.FindWithTag ("AudioManager").GetComponent<AudioManager>();
		BackgroundSprites.SetActive (false);
		menumanager.Menu_Cam.SetActive (false); menumanager.Rig_Cam.SetActive (true);
		for (int i = 0; i < carmanager.cars_specs.Length ; i++) {
			carmanager.Cars[i].SetActive(false);	// initially all cars hide
		}
		OnscreenCarId = carmanager.C_CarID;		// display selected car when menu diplayed , c_car id from carmanager
		CarName = carmanager.cars_specs[OnscreenCarId].myName;
		ShowCar(OnscreenCarId);
		MenuButtons.SetActive (true);
	}
	void ShowCar(int ID)
	{
		// The season label shows CarLevel, and the level label shows engineclass.
		season.text = string.Empty+carmanager.cars_specs[ID].CarLevel;
		CarLevel_Label.text = string.Empty + carmanager.cars_specs[ID].engineclass;

		carmanager.Dis_Cars ();					// disable all active cars
		carmanager.Cars [ID].SetActive (true);
		CarName = carmanager.cars_specs[ID].myName;
		CarName_Label.text = string.Empty+CarName;
		CarScore_Label.text = string.Empty+carmanager.cars_specs[ID].C_Car_Score;
		CarPower_Label.text = string.Empty+carmanager.cars_specs[ID].StockPower_Value;
		CarWeight_Label.text = string.Empty+carmanager.cars_specs[ID].StockeWeight_Value;
		CarGrip_Label.text = string.Empty+carmanager.cars_specs[ID].StockGrip_Value;
		CarGear_Label.text = string.Empty+carmanager.cars_specs[ID].StockGear_Value;
		SelectedCarId = ID;				// use to when select the car

		// Compares OnscreenCarId, not ID, with the selected car, so callers must set OnscreenCarId
		// before calling this.
		SelectedCarButton.SetActive(false);
		SelectCarButton.SetActive(false);
			if(OnscreenCarId==carmanager.C_CarID)
			{
				SelectCarButton.SetActive(false);
				SelectedCarButton.SetActive(true);
			}
			else
			{
				SelectedCarButton.SetActive(false);
				SelectCarButton.SetActive(true);
			}
		ShowCarVisuals(ID);
	}
	/// <summary>
	/// A vinyl index of 0 means no decal, so decal power is 0; any other index turns the decal on
	/// in its own vinyl colour.
	/// </summary>
	public void ShowCarVisuals(int ID)
	{
		int vinylIndex =  carmanager.cars_specs[ID].CurrentVinylIndex;
		Color vinylColor = Colors[carmanager.cars_specs[ID].VinylsColorID [vinylIndex]];

		carmanager.cars_specs[ID].mymaterial.color  = Colors[carmanager.cars_specs[ID].CarColorID];

		if (vinylIndex == 0) {
			carmanager.cars_specs [ID].mymaterial.SetFloat ("_decalPower", 0);
		} else {
			carmanager.cars_specs [ID].mymaterial.SetFloat ("_decalPower", 1);
			carmanager.cars_specs [ID].mymaterial.SetColor ("_DecalColor", vinylColor);
		}
		carmanager.cars_specs[ID].ShowTempTexture (carmanager.cars_specs [ID].myTextures [vinylIndex]);
	}
	/// <summary>
	/// Searches forward and wraps from the last car to index 0. At least one car must be purchased,
	/// or the loop never ends.
	/// </summary>
	public void NextCar()
	{
		int candidateId = OnscreenCarId + 1;
		while (! carfound) {
			if(candidateId == carmanager.cars_specs.Length)
				candidateId = 0;

			if(carmanager.cars_specs[candidateId].isPurchased)
			{
				OnscreenCarId = candidateId;
				// The loop ends at the bottom of this pass, after candidateId has already been moved
				// past the found car.
				carfound = true;								// loop will end immediately
			}
			candidateId ++;	// next car to find wether purchased or not
		}
		if (carfound) {

			// If the search lands back on the car already shown, nothing is redrawn.
			if(OnscreenCarId != SelectedCarId)				// when previous car is displayed
			{
				ShowCar(OnscreenCarId);
			}

			// The flag must be reset, or the next NextCar or PrevCar call would skip its search
			// loop entirely.
			carfound =  false;  // to run the loop now will be started next time
		}
	}
	/// <summary>
	/// Mirror of NextCar: it searches backward and wraps from index 0 to the last car.
	/// </summary>
	public void PrevCar()
	{
		int candidateId = OnscreenCarId - 1;
		while (! carfound) {
			if(candidateId < 0)
				candidateId = carmanager.cars_specs.Length -1 ;

			if(carmanager.cars_specs[candidateId].isPurchased)
			{
				OnscreenCarId = candidateId;
				carfound = true;								// loop will end immediately
			}
			candidateId --;
		}
		if (carfound) {

			if(OnscreenCarId != SelectedCarId) // all gone well and not selected car
			{
				ShowCar(OnscreenCarId);
			}
			
			carfound =  false;  // to run the loop now will be started next time
		}
	}
	public void CutomizeCar()
	{
		MyParent.MyContentsToDisplay = menumanager.CarCustomizeMenu;
		menumanager.currentmenuindex =  MenuIndex.atCust_frm_Grg;
		MyParent.DisplayContents ();
	}
	/// <summary>
	/// The caller must show the new choice, then reload saved data so the top bar reflects the new
	/// current car.
	/// </summary>
	public void SelectCar()	// not mean purchase , mean selection
	{
		carmanager.UpdateCar (OnscreenCarId);
		carmanager.ReadData ();
		
		SelectCarButton.SetActive (false);
		SelectedCarButton.SetActive (true);

		datamanager.UserPrefRead();
		menumanager.TopBar.GetComponent<TopBarBeahviour> ().ReadUserData ();

	}
	public void ShowCustomizationMenu()
	{
		CarShowCaseMenu.SetActive (false);
		CustomizationMenu.SetActive (true);
		MenuButtons.SetActive (false);

		menumanager.currentmenuindex = MenuIndex.atCustomizeMenu;
	}
	public void ShowUpgradesMenu()
	{
		CarShowCaseMenu.SetActive (false);
		CarUpgradesMenu.SetActive (true);

		menumanager.currentmenuindex = MenuIndex.atCarUpgradeMenu;
	}
}
