using UnityEngine;

/// <summary>
/// Shows the player's level and the current car's name.
/// </summary>
public class TopBarBeahviour : MonoBehaviour {

	public GameData datamanager ;
	public CarsManager carsmanager ;
	public UILabel PlayerLevel_Label, CarName_Label ;

	void Start()
	{
		ReadUserData ();
	}
	public void ReadUserData()
	{
		PlayerLevel_Label.text = string.Empty + datamanager.PlayerCurrentLevel;
		CarName_Label.text = carsmanager.cars_specs[carsmanager.C_CarID].myName;
	}
}
