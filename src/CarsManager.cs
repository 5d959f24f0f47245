using UnityEngine;

/// <summary>
/// Holds every car's specs and model, parallel arrays, and the current car, kept in PlayerPrefs.
/// </summary>
public class CarsManager : MonoBehaviour {

	public CarSpecs[] cars_specs ;
	public GameObject[] Cars ;
	public int C_CarID ;
	public int C_CarScore ;

	void Awake()
	{
		ReadData ();
	}
	public void Dis_Cars()
	{
		for (int i = 0; i < Cars.Length; i++) {
			Cars[i].SetActive(false);
		}
	}
	public void UpdateCar(int id)
	{
		PlayerPrefs.SetInt ("C_CarID", id);
	}
	public void ReadData()
	{
		C_CarID = PlayerPrefs.GetInt ("C_CarID");
		C_CarScore = cars_specs[C_CarID].C_Car_Score;
	}
}
