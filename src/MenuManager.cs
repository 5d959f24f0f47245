using UnityEngine;

/// <summary>
/// Holds the menu scene's bars, menus, popups and cameras, and which menu is on screen.
/// </summary>
public class MenuManager : MonoBehaviour {

	public GameObject TopBar, Menues, Rig_Cam, Menu_Cam, UpgradeReqPopUp, ChangeCarPopUp ;
	public GameObject BossRaceMenu, RaceMenu, CarUpgradeMenu, GarageMenu, CarCustomizeMenu ;
	public MenuIndex currentmenuindex ;
}
