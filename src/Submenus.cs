/// <summary>
/// Four race kinds, numbered 0 to 3 in the order listed.
/// </summary>
public enum Submenus {
	BossRace, StreetRace, RankingRace, MostWanted
}
