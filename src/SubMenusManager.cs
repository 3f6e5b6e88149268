/*
 * Scene singleton keeping the HUD object passed to SetHud.
 */
using UnityEngine;

public class SubMenusManager : SingeltonBase<SubMenusManager>
{
	public GameObject hud;

	public void SetHud(GameObject hud)
	{
		this.hud = hud;
	}
}
