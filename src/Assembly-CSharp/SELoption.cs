using UnityEngine;

//one command button of a selected crewman's options (gather, guard, return, reload): clicking it sets use, which the crewman acts on
public class SELoption : CRobject
{
	public CRInfoObject hoverSprite;
	public bool use;
	public bool isGather;
	public bool isGuard;
	public bool isReturn;
	public bool isReload;

	public SELoption()
	{
		hoverSprite = new CRInfoObject();
		AddChild(hoverSprite);
	}

	private void setAs(string sprite, string info)
	{
		hoverSprite.setSprite(sprite);
		hoverSprite.hoverInfo = info;
		width = hoverSprite.width;
		height = hoverSprite.height;
	}

	public void setAsGather()
	{
		isGather = true;
		setAs("sel_gather", "Gather");
	}

	public void setAsGuard()
	{
		isGuard = true;
		setAs("sel_guard", "Guard");
	}

	public void setAsReturn()
	{
		isReturn = true;
		setAs("sel_return", "Return to ship");
	}

	public void setAsReload()
	{
		isReload = true;
		setAs("sel_reload", "Reload");
	}

	public void Update()
	{
		if (hoverSprite.boundingBox().Contains(GetLocalMousePosition()) && MouseManager.useLeft()) {
			use = true;
			CRSoundManager.playSoundEffect("select_option_b");
		}
	}
}
