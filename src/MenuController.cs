using UnityEngine;

public enum MenuContent { Hiden, Investment, Miner, Store, Social }

/// <summary>The bottom menus: at most one is open; Hiden means the main screen.</summary>
public class MenuController : MonoBehaviour
{
	public static MenuController Instance;
	public MenuContent CurrentMenu = MenuContent.Hiden;

	void Awake()
	{
		Instance = this;
	}

	public void ShowMenu(int menu)
	{
		CurrentMenu = (MenuContent)menu;
	}

	public void HideMenu()
	{
		CurrentMenu = MenuContent.Hiden;
	}

	public void RedirectToStore()
	{
		ShowMenu((int)MenuContent.Store);
	}
}
