/*
 * When the object starts, applies the car's saved body colour and vinyl decal to its body
 * material, unless MissionManager.RaceType is "FirstRun". The material comes from
 * ScrollCarEnv.CarBody and the car name from FF_DragCarController.OldCarName, so both components
 * must be on the same GameObject.
 */
using UnityEngine;

public class GetCarVisuals : MonoBehaviour {


	string CarName;
	public int CarColorID ;
	public int CurrentVinylIndex;
	public int VinylColorID;
	
	public Material mymaterial ;
	public Color[] colours ;
	public Texture[] myTextures ;
	public Texture CurrentTexture ;


	// Use this for initialization
	void Start () {
		mymaterial = gameObject.GetComponent<ScrollCarEnv> ().CarBody;
		if (MissionManager.RaceType !="FirstRun") {
			CarName = gameObject.GetComponent<FF_DragCarController>().OldCarName;

			// A missing colour or vinyl key is written as 0 and then read back, so both indices
			// default to 0.
			if(PlayerPrefs.HasKey("Car_"+CarName+"_ColourId"))
			{
				CarColorID  = PlayerPrefs.GetInt("Car_"+CarName+"_ColourId") ;
			}
			else
			{
				PlayerPrefs.SetInt("Car_"+CarName+"_ColourId", 0) ;
				CarColorID = PlayerPrefs.GetInt("Car_"+CarName+"_ColourId") ;
			}

			/// Vinyl ID
			if(PlayerPrefs.HasKey("Car_"+CarName+"_CurrentVinylID"))
			{
				CurrentVinylIndex  = PlayerPrefs.GetInt("Car_"+CarName+"_CurrentVinylID") ;
			}
			else
			{
				PlayerPrefs.SetInt("Car_"+CarName+"_CurrentVinylID", 0) ;
				CurrentVinylIndex =  PlayerPrefs.GetInt("Car_"+CarName+"_CurrentVinylID") ;
			}
			VinylColorID = PlayerPrefs.GetInt ("Car"+CarName+"_Vinyl_"+CurrentVinylIndex+"_ColourID");
			if (CurrentVinylIndex == 0) {
				CurrentTexture = myTextures[0];
				mymaterial.SetTexture ("_DecalMask", null);
				mymaterial.SetTexture ("_DecalTex",null);
				mymaterial.SetFloat ("_decalPower", 0);
			} else {
				CurrentTexture =  myTextures[1];
				mymaterial.SetTexture ("_DecalMask",CurrentTexture);
				mymaterial.SetTexture ("_DecalTex", CurrentTexture);
				mymaterial.SetFloat ("_decalPower", 1);
			}
			// These lines run for every vinyl index and set both decal slots to
			// myTextures[CurrentVinylIndex]. Of the branch above, only the _decalPower value keeps
			// its effect.
			CurrentTexture =  myTextures[CurrentVinylIndex];
			mymaterial.SetTexture ("_DecalMask",CurrentTexture);
			mymaterial.SetTexture ("_DecalTex", CurrentTexture);
			// colours must have entries at both VinylColorID and CarColorID.
			mymaterial.SetColor("_DecalColor", colours[VinylColorID]);
			mymaterial.color = colours[CarColorID];
		}
	}
}
