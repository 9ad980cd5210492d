/*
 * Builds one body-part sprite of a crew member, holding a single atlas frame for each static pose
 * and frame arrays for animated actions. CloneFromOtherComponent copies another segment by looking
 * up each of its frames again by name in Futile's atlas manager, then copies sort order and the
 * part and armor fields. The pose and animation methods set the shown element and call Redraw, but
 * some static poses skip both when that frame is already showing.
 */
using UnityEngine;

public class CrewSpriteSegment:CRobject
{
	public FAtlasElement stand;
	public FAtlasElement standturned;
	public FAtlasElement jump;
	public FAtlasElement[] run;
	public FAtlasElement shootgun;
	public FAtlasElement shootrifle;
	public FAtlasElement[] shootrunrifle;
	public FAtlasElement[] shootrungun;
	public FAtlasElement[] use;
	public FAtlasElement[] climb;
	public FAtlasElement[] punch;
	public FAtlasElement[] dead;
	public bool isEquipped;
	public bool isTorso;
	public bool isLegs;
	public bool isHead;
	public int armorValue;
	public int armorValueOrig;
	public bool isArmor;
	public string colorName;


	/// <summary>
	/// Every new segment starts on a fixed default sprite name until setSprite or cloning replaces
	/// it.
	/// </summary>
	public CrewSpriteSegment()
	{
		setSprite("human_hair_brown_stand");
	}

	/// <summary>
	/// A frame or array that is null on the source leaves this instance's own value unchanged
	/// rather than clearing it.
	/// </summary>
	public void CloneFromOtherComponent(CrewSpriteSegment component)
	{
		setSprite(component.getSpriteString());
		if(component.stand!=null)
		{
		    this.stand=Futile.atlasManager.GetElementWithName(component.stand.name);
		}
		if(component.standturned!=null)
		{
		    this.standturned=Futile.atlasManager.GetElementWithName(component.standturned.name);
		}
		if(component.jump!=null)
		{
		    this.jump=Futile.atlasManager.GetElementWithName(component.jump.name);
		}
		if(component.shootgun!=null)
		{
		    this.shootgun=Futile.atlasManager.GetElementWithName(component.shootgun.name);
		}
		if(component.shootrifle!=null)
		{
		    this.shootrifle=Futile.atlasManager.GetElementWithName(component.shootrifle.name);
		}

		if(component.run!=null)
		{
		    // A fresh array the size of the source's is filled by name lookup. Each entry of a
		    // non-null source array must itself be non-null, since its name is read.
		    this.run=new FAtlasElement[component.run.Length];
		    for(int i=0;i<component.run.Length;i++)
		    {
				this.run[i]=Futile.atlasManager.GetElementWithName(component.run[i].name);
		    }
		}
		if(component.shootrunrifle!=null)
		{
			this.shootrunrifle=new FAtlasElement[component.shootrunrifle.Length];
			for(int i=0;i<component.shootrunrifle.Length;i++)
			{
				this.shootrunrifle[i]=Futile.atlasManager.GetElementWithName(component.shootrunrifle[i].name);
			}
		}
		if(component.shootrungun!=null)
		{
			this.shootrungun=new FAtlasElement[component.shootrungun.Length];
			for(int i=0;i<component.shootrungun.Length;i++)
			{
				this.shootrungun[i]=Futile.atlasManager.GetElementWithName(component.shootrungun[i].name);
			}
		}
	    if(component.use!=null)
		{
		    this.use=new FAtlasElement[component.use.Length];
		    for(int i=0;i<component.use.Length;i++)
		    {
				this.use[i]=Futile.atlasManager.GetElementWithName(component.use[i].name);
		    }
		}
	    if(component.climb!=null)
			{
			    this.climb=new FAtlasElement[component.climb.Length];
			    for(int i=0;i<component.climb.Length;i++)
			    {
					this.climb[i]=Futile.atlasManager.GetElementWithName(component.climb[i].name);
			    }
			}
	    if(component.punch!=null)
		{
		    this.punch=new FAtlasElement[component.punch.Length];
		    for(int i=0;i<component.punch.Length;i++)
		    {
				this.punch[i]=Futile.atlasManager.GetElementWithName(component.punch[i].name);
		    }
		}
	    if(component.dead!=null)
		{
		    this.dead=new FAtlasElement[component.dead.Length];
		    for(int i=0;i<component.dead.Length;i++)
		    {
				this.dead[i]=Futile.atlasManager.GetElementWithName(component.dead[i].name);
		    }
		}
		// The sort value is copied so the clone keeps the source's draw ordering.
		this.sortZ=component.sortZ;

		isTorso=component.isTorso;
		isLegs=component.isLegs;
		isHead=component.isHead;
		armorValue=component.armorValue;
		armorValueOrig=component.armorValueOrig;
		isArmor=component.isArmor;
	}

	/// <summary>
	/// It switches and redraws only when the frame differs, so calling it on every update costs
	/// nothing after the first call.
	/// </summary>
	public void standing()
	{
		if(this.getElement()!=stand)
		{
			this.setElement(stand);
			Redraw(false,false);
		}
	}

	/// <summary>
	/// Unlike standing, this sets the element without calling Redraw.
	/// </summary>
	public void standingturned()
	{
		this.setElement(standturned);
	}

	/// <summary>
	/// This always sets the frame and redraws, even when the jump frame is already shown.
	/// </summary>
	public void jumping()
	{
		this.setElement(jump);
		Redraw(false,false);
	}

	public void shootagun()
	{
		if(this.getElement()!=shootgun)
		{
		    this.setElement(shootgun);
		    Redraw(false,false);
		}
	}

	public void shootarifle()
	{
		if(this.getElement()!=shootrifle)
		{
		    this.setElement(shootrifle);
		    Redraw(false,false);
		}
	}

	/// <summary>
	/// frameIndex must be a valid index into run, because an out-of-range value throws
	/// IndexOutOfRangeException.
	/// </summary>
	public void runanim(int frameIndex)
	{
	    setElement(run[frameIndex]);
	    Redraw(false,false);
	}

	/// <summary>
	/// A missing array or a too-high index is ignored. With 3 punch frames, index 3 keeps the
	/// current element and skips Redraw.
	/// </summary>
	public void punchanim(int frameIndex)
	{
		if(punch!=null && frameIndex<punch.Length)
		{
		    setElement(punch[frameIndex]);
		    Redraw(false,false);
		}
	}

	public void useanim(int frameIndex)
	{
	    setElement(use[frameIndex]);
	    Redraw(false,false);
	}


	/// <summary>
	/// The last climb frame is never chosen. With 4 frames, indices 0 to 2 set a frame, while index
	/// 3 keeps the previous frame but still redraws.
	/// </summary>
	public void climbanim(int frameIndex)
	{
		if(frameIndex<climb.Length-1)
		{
		    setElement(climb[frameIndex]);
		}
		Redraw(false,false);
	}

	/// <summary>
	/// As with run, the index must lie within dead's bounds.
	/// </summary>
	public void deadanim(int frameIndex)
	{
	    setElement(dead[frameIndex]);
	    Redraw(false,false);
	}

	/// <summary>
	/// shootrunrifle must be non-null and frameIndex within its length.
	/// </summary>
	public void shootrifleandrunanim(int frameIndex)
	{
		setElement(shootrunrifle[frameIndex]);
		Redraw(false,false);
	}

	public void shootgunandrunanim(int frameIndex)
	{
		setElement(shootrungun[frameIndex]);
		Redraw(false,false);
	}
}
