using UnityEngine;

[System.Serializable]
public class CarSpecs {

	public string myName, engineclass ;
	public int CarLevel, C_Car_Score, StockPower_Value, StockeWeight_Value, StockGrip_Value, StockGear_Value ;
	public int Turbo_Stage, CurrentVinylIndex, CarColorID ;
	public int[] RewardMoney, VinylsColorID ;
	public bool isPurchased ;
	public Material mymaterial ;
	public Texture[] myTextures ;

	/// <summary>
	/// Puts the texture on the car's material as its decal, as GetCarVisuals does with a saved vinyl.
	/// </summary>
	public void ShowTempTexture(Texture t)
	{
		mymaterial.SetTexture ("_DecalMask", t);
		mymaterial.SetTexture ("_DecalTex", t);
	}
}
