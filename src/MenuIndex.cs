/// <summary>
/// Values MenuManager.currentmenuindex takes; the tests expect each after a menu switch.
/// </summary>
public enum MenuIndex {
	atUpg_frm_Race, atGrg_frm_BossRace, atCust_frm_Grg, atCustomizeMenu, atCarUpgradeMenu
}
