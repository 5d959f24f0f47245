[System.Serializable]
public class MyBossSpecifications {

	public int CurrentOponent ;
	public string[] OponentsName, OponentsRideName, OponentsProfession, OponentsDriveStyle, OponentsStrenght ;
	public int[] OponentRidelvl, OponentsAge, RaceReward, CarsId ;
	public bool isUpgradeReq ;
	public CarsManager carsmanager ;

	/// <summary>
	/// 0 when the current car's score reaches the opponent's ride level, else one step for each
	/// 5 points (or part) that it falls short; an upgrade is needed whenever it falls short.
	/// </summary>
	public int DifficulityLevelCalculation()
	{
		int gap = OponentRidelvl[CurrentOponent] - carsmanager.C_CarScore;
		isUpgradeReq = gap > 0;
		if (gap <= 0) {
			return 0;
		}
		return (gap + 4) / 5;
	}
}
