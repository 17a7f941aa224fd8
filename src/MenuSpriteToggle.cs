/*
 * Flips a menu sprite between two images on each MenuTouch and plays SE_Osinagaki through the
 * GameManager's audio manager.
 */
using UnityEngine;

public class MenuSpriteToggle : MonoBehaviour 
{
	private UISprite		uis;
	
	private bool			MenuType;
	
	private BassRoom		BR;
	
	public AudioClip		SE_Osinagaki;

	void Awake()
	{
		BR				= GameObject.FindGameObjectWithTag("GameManager").gameObject.GetComponent<BassRoom>();
		uis				= GetComponent<UISprite>();
		MenuType		= true;
	}
	
	void MenuTouch()
	{
		
		BR.GCgm.GCaudiomanager.PlaySE (SE_Osinagaki);
		
		// MenuType starts true in Awake, so the first touch shows stg00_bg2_zoom_menu2.
		MenuType		= !MenuType;
		
		uis.spriteName	= (MenuType)?"stg00_bg2_zoom_menu1":"stg00_bg2_zoom_menu2";
	}
	
}
