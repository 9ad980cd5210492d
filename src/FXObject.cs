/*
 * Plays short frame-by-frame sprite effects, such as explosions, projectiles and status flashes,
 * as a display node that holds one sprite. A caller first picks an effect, either through a setup
 * method or through SetByString. The setup creates the sprite, adds it as a child and fills the
 * frames array by atlas element name. The caller then calls animate once per update until
 * isComplete turns true. animate and reset share frameCount, frameIndex and endAnimByFrame, and
 * reset rewinds them so the same effect can play again. The other members touch sprite or frames,
 * so they need a setup to have run first.
 */
using UnityEngine;
/// <summary>
/// Derives from FContainer, so the effect is placed and faded as one node (reset writes x and y,
/// setAnimation writes alpha) while the animated sprite sits inside it as a child.
/// </summary>
public class FXObject : FContainer
{
	
	/// <summary>
	/// Becomes true on the first timed step after endAnimByFrame has reached zero, which is one
	/// step after the last frame change. animate never clears it; only reset does.
	/// </summary>
	public bool isComplete;
	
	/// <summary>
	/// The one sprite whose element animate swaps. Each setup method points this field at a
	/// brand-new sprite and adds that sprite as a child, so run only one setup per object.
	/// </summary>
	private FSprite sprite;
	
	/// <summary>
	/// Set to true by the explosion, item, station, resource, broken-equipment and death setups.
	/// reset leaves it unchanged, and animate does not look at it.
	/// </summary>
	public bool usesAdditive;
	
	/*PUBLIC*/ public int endAnimByFrame;
	/// <summary>
	/// Copy of the step budget taken at setup time, so reset can restore endAnimByFrame after
	/// animate has counted it down to zero. The public fields above and below hold the remaining
	/// budget, the frame total, the time accumulator and the current slot in frames.
	/// </summary>
	private int endAnimByFrameOrig;
	/*PUBLIC*/ public int numFrames;
	/*PUBLIC*/ public float frameCount;
	/*PUBLIC*/ public int frameIndex;
	
	/// <summary>
	/// Atlas elements in play order, with a length equal to numFrames. animate indexes it by
	/// frameIndex, so a name listed twice holds a picture for an extra step or repeats a cycle.
	/// </summary>
	private FAtlasElement[] frames;
	
	
	
	
	/// <summary>
	/// Rewinds a configured effect to its first frame at the container origin and restores the step
	/// budget, so animate plays it again from the start. It reads frames[0] and writes sprite, so a
	/// setup must come first. Alpha, color, usesAdditive and the child list stay as they were.
	/// </summary>
	public void reset()
	{
		frameCount = 0;
		frameIndex = 0;
		x = 0;
		y = 0;
		sprite.element = frames[0];
		isComplete = false;
		endAnimByFrame = endAnimByFrameOrig;
	}
	
	/// <summary>
	/// Leaves the effect empty: sprite and frames stay null until a setup method runs, so animate,
	/// reset, getHeight and the color and alpha setters must wait until then.
	/// </summary>
	public FXObject () : base()
	{
	}
	
	/// <summary>
	/// Returns the height of the current sprite, which follows whichever frame element is showing.
	/// Needs a setup first.
	/// </summary>
	public float getHeight()
	{
		return sprite.height;
	}
	
	/// <summary>
	/// Advances the effect by one update. frameCount gathers scaled time, and a step is taken only
	/// once it reaches 6. The counter then drops back to 0, discarding any overshoot. The step
	/// either shows the next frame while the budget lasts or, once the budget is spent, sets
	/// isComplete. Because the check runs before time is added, the first call after setup or reset
	/// never steps. Example: if each call adds 2, calls one to three bring frameCount to 2, 4 and
	/// 6, and the fourth call shows frames[1].
	/// </summary>
	public void animate()
	{
		// The threshold of 6 is the time per frame, in units of modspeed times deltaTime; changing
		// it changes the pace of every effect at once.
		if(frameCount >= 6)
		{
			frameCount = 0;
			// With the usual budget of numFrames minus one, slots 1 through the last are each
			// shown once and the next step sets isComplete. For five frames and a budget of 4, the
			// steps show slots 1, 2, 3 and 4, and the fifth step completes.
			if(endAnimByFrame > 0)
			{
				// The modulo keeps the index inside frames when the budget is at least numFrames.
				// With 3 frames and a budget of 3, the steps show slots 1, 2 and then 0.
				frameIndex = (frameIndex+1)%numFrames;
				sprite.element = frames[frameIndex];
				endAnimByFrame--;
			}
			else
			if(!isComplete)
				isComplete = true;			
		}
		// Multiplying by Time.deltaTime ties the pace to elapsed seconds rather than to the number
		// of calls, and SettingsManager.modspeed scales that pace further.
		frameCount += SettingsManager.modspeed * Time.deltaTime;
		// Redraw is requested on every call, whether or not this call changed the element.
		if(sprite != null)
			sprite.Redraw(false,false);
	}
	
	/// <summary>
	/// Picks a setup method from an exact, case-sensitive key, so an effect can be named by a
	/// string. Only the thirteen keys below are known. Any other string, null included, matches
	/// nothing and leaves the object unconfigured, with sprite and frames still null.
	/// </summary>
	public void SetByString(string str)
	{
		// Keys do not always match the method or image names. threexshots2space runs
		// callthreexshots2SPACE, which loads the projectile images, and empexplode runs
		// calleffectEMPExplode, which loads the staticexplode images.
		if(str == "projectilemedium")
			callprojectilesMedium();
		else if(str == "threexshots2space")
			callthreexshots2SPACE();
		else if(str == "projectileanoa")
			callProjectileAnoa();
		else if(str == "15mmarray")
			Call15mmarray();
		else if(str == "nano")
			callNano();
		else if(str == "kurshalaser")
			callkurshaLaser();
		else if(str == "spacesmalllaser")
			calleffectspaceSmallLaser();
		else if(str == "empexplode")
			calleffectEMPExplode();
		else if(str == "nukeexplode")
			CallNukeExplode();
		else if(str == "kaidunmissile")
			kaidunMissile();
		else if(str == "smallmissileexplodespace")
			callSmallMissleExplodeSPACE();
		else if(str == "signaljameffect")
			callSignalJamEffect();
		else if(str == "largemissileexplodespace")
			callLargeMissleExplodeSPACE();
		
	}
	
	/// <summary>
	/// Five gotoEffect frames with a budget of 4, so the steps show slots 1 to 4 and then complete.
	/// The hand-written setups share this shape: a new sprite on the first picture, the frame count
	/// and budget, the array filled by name, then AddChild.
	/// </summary>
	public void callGOTO()
	{
		sprite = new FSprite("gotoEffect1");
		numFrames = 5;
		endAnimByFrame = endAnimByFrameOrig = 4;
		sprite.alpha = 1;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("gotoEffect1");
		frames[1] = Futile.atlasManager.GetElementWithName("gotoEffect2");
		frames[2] = Futile.atlasManager.GetElementWithName("gotoEffect3");
		frames[3] = Futile.atlasManager.GetElementWithName("gotoEffect4");
		frames[4] = Futile.atlasManager.GetElementWithName("gotoEffect5");
		AddChild(sprite);
	}
	/// <summary>
	/// Six effect_unlock frames with a budget of 5, so each picture shows once before isComplete.
	/// </summary>
	public void callUnlock()
	{
		sprite = new FSprite("effect_unlock1");
		numFrames = 6;
		endAnimByFrame = endAnimByFrameOrig = 5;
		sprite.alpha = 1;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("effect_unlock1");
		frames[1] = Futile.atlasManager.GetElementWithName("effect_unlock2");
		frames[2] = Futile.atlasManager.GetElementWithName("effect_unlock3");
		frames[3] = Futile.atlasManager.GetElementWithName("effect_unlock4");
		frames[4] = Futile.atlasManager.GetElementWithName("effect_unlock5");
		frames[5] = Futile.atlasManager.GetElementWithName("effect_unlock6");
		AddChild(sprite);
	}
	/// <summary>
	/// Four bling frames with a budget of 3. The whole effect takes four timed steps: three frame
	/// changes and the completing step.
	/// </summary>
	public void callBling()
	{
		sprite = new FSprite("bling1");
		numFrames = 4;
		endAnimByFrame = endAnimByFrameOrig = 3;
		sprite.alpha = 1;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("bling1");
		frames[1] = Futile.atlasManager.GetElementWithName("bling2");
		frames[2] = Futile.atlasManager.GetElementWithName("bling3");
		frames[3] = Futile.atlasManager.GetElementWithName("bling4");
		AddChild(sprite);
	}
	
	/// <summary>
	/// The one-line setups go through setAnimation, which derives the names from a prefix and a
	/// count. This one loads deadexplode_small1 to deadexplode_small5 with a budget of 4.
	/// </summary>
	public void CallSmallDeadExplode()
	{
		setAnimation("deadexplode_small",5,1);
	}
	public void CallMediumDeadExplode()
	{
		setAnimation("deadexplode_med",5,1);
	}
	public void CallPlanetTarget()
	{
		setAnimation("ptarget",5,1);
	}
	/// <summary>
	/// Eight attackanim frames, so seven frame changes come before the completing step.
	/// CallSelectUse below has the same length with the useanim names.
	/// </summary>
	public void CallSelectAttack()
	{
		setAnimation("attackanim",8,1);
	}
	public void CallSelectUse()
	{
		setAnimation("useanim",8,1);
	}
	public void CallElectricEffect()
	{
		setAnimation("electric",6,1);
	}
	
	public void CallLittleShieldEffect()
	{
		setAnimation("littleshield",6,1);
	}
	/// <summary>
	/// Loads the sfexplode prefix; the method name and the image names differ here.
	/// </summary>
	public void CallGBExlode()
	{
		setAnimation("sfexplode",5,1);
	}
	/// <summary>
	/// Reached both directly and through the nukeexplode key in SetByString. It has seven frames
	/// with a budget of 6.
	/// </summary>
	public void CallNukeExplode()
	{
		setAnimation("nukeexplode",7,1);
	}
	
	/// <summary>
	/// The five tactexpl setups differ only in their prefix; each plays four frames with a budget
	/// of 3.
	/// </summary>
	public void CallTactExplodeSmall()
	{
		setAnimation("tactexpl_small",4,1);
	}
	public void CallTactExplodeMedium()
	{
		setAnimation("tactexpl_medium",4,1);
	}
	public void CallTactExplodeBig()
	{
		setAnimation("tactexpl_big",4,1);
	}
	public void CallTactExplodeHuge()
	{
		setAnimation("tactexpl_huge",4,1);
	}
	public void CallTactExplodeNuke()
	{
		setAnimation("tactexpl_nuke",4,1);
	}
	
	/// <summary>
	/// Eight shieldeffect frames, which makes it one of the longer prefix-based effects, at seven
	/// frame changes.
	/// </summary>
	public void CallShieldEffect()
	{
		setAnimation("shieldeffect",8,1);
	}
	public void CallBubbleAnim()
	{
		setAnimation("bubbleanim",4,1);
	}
	
	/// <summary>
	/// Reached from SetByString through the 15mmarray key; it loads 15mmarray1 to 15mmarray6.
	/// </summary>
	public void Call15mmarray()
	{
		setAnimation("15mmarray",6,1);
	}
	/// <summary>
	/// Reached from SetByString through the nano key; it loads effect_nano1 to effect_nano6.
	/// </summary>
	public void callNano()
	{
		setAnimation("effect_nano",6,1);
	}
	
	/// <summary>
	/// Shared setup for prefix-named effects. It creates the sprite on prefix plus 1, stores
	/// framess as numFrames with a budget of framess minus one, and looks up prefix plus 1 through
	/// prefix plus framess. Unlike the hand-written setups, it sets alpha on this container rather
	/// than on the sprite, and it never sets usesAdditive. A framess of zero or less leaves the
	/// array empty and the budget negative, so animate sets isComplete on its first step without
	/// changing frame.
	/// </summary>
	private void setAnimation(string ssprite, int framess,float a)
	{
		sprite = new FSprite(ssprite+"1");
		alpha = a;
		numFrames = framess;
		endAnimByFrame = endAnimByFrameOrig = framess-1;
		frames = new FAtlasElement[framess];
		for(int i = 0; i < framess; i++)
		{
			// j turns the zero-based slot into the one-based name suffix: slot 0 loads prefix1 and
			// slot 4 loads prefix5.
			int j = i+1;
			frames[i] = Futile.atlasManager.GetElementWithName(ssprite+j);
		}
		AddChild(sprite);
	}
	
	/// <summary>
	/// Two muzzle frames with a budget of 1: one frame change, then completion on the next step.
	/// </summary>
	public void callMuzzle()
	{
		sprite = new FSprite("muzzle1");
		numFrames = 2;
		endAnimByFrame = endAnimByFrameOrig = 1;
		sprite.alpha = 1;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("muzzle1");
		frames[1] = Futile.atlasManager.GetElementWithName("muzzle2");
		AddChild(sprite);
	}		
	
	/// <summary>
	/// Three dust frames with a budget of 2, so it completes after the third timed step.
	/// </summary>
	public void callWallDust()
	{
		sprite = new FSprite("dust1");
		numFrames = 3;
		endAnimByFrame = endAnimByFrameOrig = 2;
		sprite.alpha = 1;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("dust1");
		frames[1] = Futile.atlasManager.GetElementWithName("dust2");
		frames[2] = Futile.atlasManager.GetElementWithName("dust3");
		AddChild(sprite);
	}
	
	/// <summary>
	/// Tints the sprite only, not the container. A later setup call would put a fresh, untinted
	/// sprite in the field, so call this after the setup.
	/// </summary>
	public void setColor(UnityEngine.Color color)
	{
		sprite.color = color;
	}
	/// <summary>
	/// Sets the sprite's own alpha, which is separate from the container alpha that setAnimation
	/// writes.
	/// </summary>
	public void setAlpha(float a)
	{
		sprite.alpha = a;
	}
	
	/// <summary>
	/// The list skips hugeexplode2 and names hugeexplode6 twice. With a budget of 5, slots 1 to 5
	/// are each reached once, so the last picture holds for two steps.
	/// </summary>
	public void callHugeExplode()
	{
		sprite = new FSprite("hugeexplode1");
		numFrames = 6;
		endAnimByFrame = endAnimByFrameOrig = 5;
		sprite.alpha = 1;
		usesAdditive = true;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("hugeexplode1");
		frames[1] = Futile.atlasManager.GetElementWithName("hugeexplode3");
		frames[2] = Futile.atlasManager.GetElementWithName("hugeexplode4");
		frames[3] = Futile.atlasManager.GetElementWithName("hugeexplode5");
		frames[4] = Futile.atlasManager.GetElementWithName("hugeexplode6");
		frames[5] = Futile.atlasManager.GetElementWithName("hugeexplode6");
		AddChild(sprite);
	}
	
	/// <summary>
	/// Same layout as callHugeExplode: effect_brokeequip2 is not listed, and the sixth picture
	/// fills the last two slots.
	/// </summary>
	public void callEffectBrokeEquip()
	{
		sprite = new FSprite("effect_brokeequip1");
		numFrames = 6;
		endAnimByFrame = endAnimByFrameOrig = 5;
		sprite.alpha = 1;
		usesAdditive = true;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("effect_brokeequip1");
		frames[1] = Futile.atlasManager.GetElementWithName("effect_brokeequip3");
		frames[2] = Futile.atlasManager.GetElementWithName("effect_brokeequip4");
		frames[3] = Futile.atlasManager.GetElementWithName("effect_brokeequip5");
		frames[4] = Futile.atlasManager.GetElementWithName("effect_brokeequip6");
		frames[5] = Futile.atlasManager.GetElementWithName("effect_brokeequip6");
		AddChild(sprite);
	}
	
	/// <summary>
	/// Sixteen slots are filled, but the budget is 5, so animate reaches slots 1 to 5 and then
	/// completes. Slots 6 to 15 name the same picture as slot 5.
	/// </summary>
	public void callDeathGasp()
	{
		sprite = new FSprite("effect_dead1");
		numFrames = 16;
		endAnimByFrame = endAnimByFrameOrig = 5;
		sprite.alpha = 1;
		usesAdditive = true;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("effect_dead1");
		frames[1] = Futile.atlasManager.GetElementWithName("effect_dead3");
		frames[2] = Futile.atlasManager.GetElementWithName("effect_dead4");
		frames[3] = Futile.atlasManager.GetElementWithName("effect_dead5");
		frames[4] = Futile.atlasManager.GetElementWithName("effect_dead6");
		frames[5] = Futile.atlasManager.GetElementWithName("effect_dead6");
		frames[6] = Futile.atlasManager.GetElementWithName("effect_dead6");
		frames[7] = Futile.atlasManager.GetElementWithName("effect_dead6");
		frames[8] = Futile.atlasManager.GetElementWithName("effect_dead6");
		frames[9] = Futile.atlasManager.GetElementWithName("effect_dead6");
		frames[10] = Futile.atlasManager.GetElementWithName("effect_dead6");
		frames[11] = Futile.atlasManager.GetElementWithName("effect_dead6");
		frames[12] = Futile.atlasManager.GetElementWithName("effect_dead6");
		frames[13] = Futile.atlasManager.GetElementWithName("effect_dead6");
		frames[14] = Futile.atlasManager.GetElementWithName("effect_dead6");
		frames[15] = Futile.atlasManager.GetElementWithName("effect_dead6");
		AddChild(sprite);
	}
	
	/// <summary>
	/// Five tinyexplode frames with a budget of 4, plus the additive flag.
	/// </summary>
	public void callTinyExplode()
	{
		sprite = new FSprite("tinyexplode1");
		numFrames = 5;
		endAnimByFrame = endAnimByFrameOrig = 4;
		sprite.alpha = 1;
		usesAdditive = true;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("tinyexplode1");
		frames[1] = Futile.atlasManager.GetElementWithName("tinyexplode2");
		frames[2] = Futile.atlasManager.GetElementWithName("tinyexplode3");
		frames[3] = Futile.atlasManager.GetElementWithName("tinyexplode4");
		frames[4] = Futile.atlasManager.GetElementWithName("tinyexplode5");
		AddChild(sprite);
	}
	
	/// <summary>
	/// Six smallexplode frames with a budget of 5: one pass through every picture, then completion.
	/// </summary>
	public void callSmallExplode()
	{
		sprite = new FSprite("smallexplode1");
		numFrames = 6;
		endAnimByFrame = endAnimByFrameOrig = 5;
		sprite.alpha = 1;
		usesAdditive = true;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("smallexplode1");
		frames[1] = Futile.atlasManager.GetElementWithName("smallexplode2");
		frames[2] = Futile.atlasManager.GetElementWithName("smallexplode3");
		frames[3] = Futile.atlasManager.GetElementWithName("smallexplode4");
		frames[4] = Futile.atlasManager.GetElementWithName("smallexplode5");
		frames[5] = Futile.atlasManager.GetElementWithName("smallexplode6");
		AddChild(sprite);
	}
	/// <summary>
	/// Same one-pass pattern as callSmallExplode, using the effect_getitem names.
	/// </summary>
	public void callGetItemEffect()
	{
		sprite = new FSprite("effect_getitem1");
		numFrames = 6;
		endAnimByFrame = endAnimByFrameOrig = 5;
		sprite.alpha = 1;
		usesAdditive = true;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("effect_getitem1");
		frames[1] = Futile.atlasManager.GetElementWithName("effect_getitem2");
		frames[2] = Futile.atlasManager.GetElementWithName("effect_getitem3");
		frames[3] = Futile.atlasManager.GetElementWithName("effect_getitem4");
		frames[4] = Futile.atlasManager.GetElementWithName("effect_getitem5");
		frames[5] = Futile.atlasManager.GetElementWithName("effect_getitem6");
		AddChild(sprite);
	}
	
	/// <summary>
	/// Same one-pass pattern, using the effect_usestation names.
	/// </summary>
	public void callUseStationEffect()
	{
		sprite = new FSprite("effect_usestation1");
		numFrames = 6;
		endAnimByFrame = endAnimByFrameOrig = 5;
		sprite.alpha = 1;
		usesAdditive = true;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("effect_usestation1");
		frames[1] = Futile.atlasManager.GetElementWithName("effect_usestation2");
		frames[2] = Futile.atlasManager.GetElementWithName("effect_usestation3");
		frames[3] = Futile.atlasManager.GetElementWithName("effect_usestation4");
		frames[4] = Futile.atlasManager.GetElementWithName("effect_usestation5");
		frames[5] = Futile.atlasManager.GetElementWithName("effect_usestation6");
		AddChild(sprite);
	}
	/// <summary>
	/// Same one-pass pattern, using the effect_useresource names.
	/// </summary>
	public void callUseResourceEffect()
	{
		sprite = new FSprite("effect_useresource1");
		numFrames = 6;
		endAnimByFrame = endAnimByFrameOrig = 5;
		sprite.alpha = 1;
		usesAdditive = true;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("effect_useresource1");
		frames[1] = Futile.atlasManager.GetElementWithName("effect_useresource2");
		frames[2] = Futile.atlasManager.GetElementWithName("effect_useresource3");
		frames[3] = Futile.atlasManager.GetElementWithName("effect_useresource4");
		frames[4] = Futile.atlasManager.GetElementWithName("effect_useresource5");
		frames[5] = Futile.atlasManager.GetElementWithName("effect_useresource6");
		AddChild(sprite);
	}
	/// <summary>
	/// Sets usesAdditive before the frame fields rather than after; the order does not matter,
	/// because setup does not read the flag.
	/// </summary>
	public void callMediumExplode()
	{
		sprite = new FSprite("mediumexplode1");
		usesAdditive = true;
		numFrames = 6;
		endAnimByFrame = endAnimByFrameOrig = 5;
		sprite.alpha = 1;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("mediumexplode1");
		frames[1] = Futile.atlasManager.GetElementWithName("mediumexplode2");
		frames[2] = Futile.atlasManager.GetElementWithName("mediumexplode3");
		frames[3] = Futile.atlasManager.GetElementWithName("mediumexplode4");
		frames[4] = Futile.atlasManager.GetElementWithName("mediumexplode5");
		frames[5] = Futile.atlasManager.GetElementWithName("mediumexplode6");
		AddChild(sprite);
	}
	
	
	/// <summary>
	/// Same layout as callMediumExplode, using the bigexplode names.
	/// </summary>
	public void callBigExplode()
	{
		sprite = new FSprite("bigexplode1");
		usesAdditive = true;
		numFrames = 6;
		endAnimByFrame = endAnimByFrameOrig = 5;
		sprite.alpha = 1;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("bigexplode1");
		frames[1] = Futile.atlasManager.GetElementWithName("bigexplode2");
		frames[2] = Futile.atlasManager.GetElementWithName("bigexplode3");
		frames[3] = Futile.atlasManager.GetElementWithName("bigexplode4");
		frames[4] = Futile.atlasManager.GetElementWithName("bigexplode5");
		frames[5] = Futile.atlasManager.GetElementWithName("bigexplode6");
		AddChild(sprite);
	}
	
	/// <summary>
	/// The budget of 3 equals the frame count, so the steps show slots 1 and 2, then wrap to 0,
	/// ending on redhitfx1 before completion. No sprite alpha is set here, so the sprite keeps its
	/// default.
	/// </summary>
	public void callRedHitGFX()
	{
		sprite = new FSprite("redhitfx1");
		numFrames = 3;
		endAnimByFrame = endAnimByFrameOrig = 3;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("redhitfx1");
		frames[1] = Futile.atlasManager.GetElementWithName("redhitfx2");
		frames[2] = Futile.atlasManager.GetElementWithName("redhitfx3");
		AddChild(sprite);
	}
	
	/// <summary>
	/// Seven scanEffect frames with a budget of 6, so it is one pass that ends on scanEffect7. Like
	/// callRedHitGFX, it leaves the sprite alpha at its default.
	/// </summary>
	public void callScanEffect()
	{
		sprite = new FSprite("scanEffect1");
		numFrames = 7;
		endAnimByFrame = endAnimByFrameOrig = 6;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("scanEffect1");
		frames[1] = Futile.atlasManager.GetElementWithName("scanEffect2");
		frames[2] = Futile.atlasManager.GetElementWithName("scanEffect3");
		frames[3] = Futile.atlasManager.GetElementWithName("scanEffect4");
		frames[4] = Futile.atlasManager.GetElementWithName("scanEffect5");
		frames[5] = Futile.atlasManager.GetElementWithName("scanEffect6");
		frames[6] = Futile.atlasManager.GetElementWithName("scanEffect7");
		AddChild(sprite);
	}	
	
	/// <summary>
	/// The sprite starts on effect_explosion1, which is not in the list; the list runs from
	/// effect_explosion2 to effect_explosion6. Five frames with a budget of 5 show slots 1 to 4 and
	/// then 0, so by suffix the sequence is 1, 3, 4, 5, 6, 2. After reset, the start is
	/// effect_explosion2.
	/// </summary>
	public void callWhiteExplosion()
	{
		sprite = new FSprite("effect_explosion1");
		sprite.alpha = 1;
		numFrames = 5;
		endAnimByFrame = endAnimByFrameOrig = 5;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("effect_explosion2");
		frames[1] = Futile.atlasManager.GetElementWithName("effect_explosion3");
		frames[2] = Futile.atlasManager.GetElementWithName("effect_explosion4");
		frames[3] = Futile.atlasManager.GetElementWithName("effect_explosion5");
		frames[4] = Futile.atlasManager.GetElementWithName("effect_explosion6");
		AddChild(sprite);
	}	
	
	/// <summary>
	/// The six heal pictures are listed twice to give two cycles. The budget of 12 equals
	/// numFrames, so eleven steps reach the last slot and the twelfth wraps to slot 0, ending on
	/// effect_heal1.
	/// </summary>
	public void callHealEffect()
	{
		sprite = new FSprite("effect_heal1");
		sprite.alpha = 1;
		numFrames = 12;
		endAnimByFrame = endAnimByFrameOrig = 12;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("effect_heal1");
		frames[1] = Futile.atlasManager.GetElementWithName("effect_heal2");
		frames[2] = Futile.atlasManager.GetElementWithName("effect_heal3");
		frames[3] = Futile.atlasManager.GetElementWithName("effect_heal4");
		frames[4] = Futile.atlasManager.GetElementWithName("effect_heal5");
		frames[5] = Futile.atlasManager.GetElementWithName("effect_heal6");
		frames[6] = Futile.atlasManager.GetElementWithName("effect_heal1");
		frames[7] = Futile.atlasManager.GetElementWithName("effect_heal2");
		frames[8] = Futile.atlasManager.GetElementWithName("effect_heal3");
		frames[9] = Futile.atlasManager.GetElementWithName("effect_heal4");
		frames[10] = Futile.atlasManager.GetElementWithName("effect_heal5");
		frames[11] = Futile.atlasManager.GetElementWithName("effect_heal6");
		AddChild(sprite);
	}
	/// <summary>
	/// Six levelup frames with a budget of 5: one pass, ending on levelup6.
	/// </summary>
	public void callLevelUpEffect()
	{
		sprite = new FSprite("levelup1");
		sprite.alpha = 1;
		numFrames = 6;
		endAnimByFrame = endAnimByFrameOrig = 5;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("levelup1");
		frames[1] = Futile.atlasManager.GetElementWithName("levelup2");
		frames[2] = Futile.atlasManager.GetElementWithName("levelup3");
		frames[3] = Futile.atlasManager.GetElementWithName("levelup4");
		frames[4] = Futile.atlasManager.GetElementWithName("levelup5");
		frames[5] = Futile.atlasManager.GetElementWithName("levelup6");
		AddChild(sprite);
	}
	
	/// <summary>
	/// Reached through the signaljameffect key. The budget of 6 over six frames wraps the final
	/// step back to ewearone1 before completion.
	/// </summary>
	public void callSignalJamEffect()
	{
		sprite = new FSprite("ewearone1");
		sprite.alpha = 1;
		numFrames = 6;
		endAnimByFrame = endAnimByFrameOrig = 6;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("ewearone1");
		frames[1] = Futile.atlasManager.GetElementWithName("ewearone2");
		frames[2] = Futile.atlasManager.GetElementWithName("ewearone3");
		frames[3] = Futile.atlasManager.GetElementWithName("ewearone4");
		frames[4] = Futile.atlasManager.GetElementWithName("ewearone5");
		frames[5] = Futile.atlasManager.GetElementWithName("ewearone6");
		AddChild(sprite);
	}
	
	/// <summary>
	/// Six needleheal frames with a budget of 5: one pass, ending on the sixth picture.
	/// </summary>
	public void callHealEffectINVSTATUS()
	{
		sprite = new FSprite("effect_inventory_needleheal1");
		sprite.alpha = 1;
		numFrames = 6;
		endAnimByFrame = endAnimByFrameOrig = 5;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("effect_inventory_needleheal1");
		frames[1] = Futile.atlasManager.GetElementWithName("effect_inventory_needleheal2");
		frames[2] = Futile.atlasManager.GetElementWithName("effect_inventory_needleheal3");
		frames[3] = Futile.atlasManager.GetElementWithName("effect_inventory_needleheal4");
		frames[4] = Futile.atlasManager.GetElementWithName("effect_inventory_needleheal5");
		frames[5] = Futile.atlasManager.GetElementWithName("effect_inventory_needleheal6");
		AddChild(sprite);
	}
	/// <summary>
	/// Three pictures listed twice, so one pass through the six slots plays the short sequence two
	/// times.
	/// </summary>
	public void callEquipEffectINVSTATUS()
	{
		sprite = new FSprite("effect_inventory_equip1");
		sprite.alpha = 1;
		numFrames = 6;
		endAnimByFrame = endAnimByFrameOrig = 5;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("effect_inventory_equip1");
		frames[1] = Futile.atlasManager.GetElementWithName("effect_inventory_equip2");
		frames[2] = Futile.atlasManager.GetElementWithName("effect_inventory_equip3");
		frames[3] = Futile.atlasManager.GetElementWithName("effect_inventory_equip1");
		frames[4] = Futile.atlasManager.GetElementWithName("effect_inventory_equip2");
		frames[5] = Futile.atlasManager.GetElementWithName("effect_inventory_equip3");
		AddChild(sprite);
	}
	
	
	/// <summary>
	/// Reached through the smallmissileexplodespace key. The budget of 6 over six frames makes the
	/// last step wrap to the first picture.
	/// </summary>
	public void callSmallMissleExplodeSPACE()
	{
		sprite = new FSprite("effect_space_smallexplode1");
		sprite.alpha = 1;
		numFrames = 6;
		endAnimByFrame = endAnimByFrameOrig = 6;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("effect_space_smallexplode1");
		frames[1] = Futile.atlasManager.GetElementWithName("effect_space_smallexplode2");
		frames[2] = Futile.atlasManager.GetElementWithName("effect_space_smallexplode3");
		frames[3] = Futile.atlasManager.GetElementWithName("effect_space_smallexplode4");
		frames[4] = Futile.atlasManager.GetElementWithName("effect_space_smallexplode5");
		frames[5] = Futile.atlasManager.GetElementWithName("effect_space_smallexplode6");
		AddChild(sprite);
	}	
	/// <summary>
	/// Reached through the kaidunmissile key; five smallmissileblue frames with a budget of 4.
	/// </summary>
	public void kaidunMissile()
	{
		sprite = new FSprite("smallmissileblue1");
		sprite.alpha = 1;
		numFrames = 5;
		endAnimByFrame = endAnimByFrameOrig = 4;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("smallmissileblue1");
		frames[1] = Futile.atlasManager.GetElementWithName("smallmissileblue2");
		frames[2] = Futile.atlasManager.GetElementWithName("smallmissileblue3");
		frames[3] = Futile.atlasManager.GetElementWithName("smallmissileblue4");
		frames[4] = Futile.atlasManager.GetElementWithName("smallmissileblue5");
		AddChild(sprite);
	}
	/// <summary>
	/// Reached through the projectilemedium key. The budget of 6 over six frames ends on
	/// projectiletwo1 after the wrap.
	/// </summary>
	public void callprojectilesMedium()
	{
		sprite = new FSprite("projectiletwo1");
		sprite.alpha = 1;
		numFrames = 6;
		endAnimByFrame = endAnimByFrameOrig = 6;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("projectiletwo1");
		frames[1] = Futile.atlasManager.GetElementWithName("projectiletwo2");
		frames[2] = Futile.atlasManager.GetElementWithName("projectiletwo3");
		frames[3] = Futile.atlasManager.GetElementWithName("projectiletwo4");
		frames[4] = Futile.atlasManager.GetElementWithName("projectiletwo5");
		frames[5] = Futile.atlasManager.GetElementWithName("projectiletwo6");
		AddChild(sprite);
	}
	
	/// <summary>
	/// Reached through the projectileanoa key; six frames with a budget of 5, ending on
	/// anoaprojectile6.
	/// </summary>
	public void callProjectileAnoa()
	{
		sprite = new FSprite("anoaprojectile1");
		sprite.alpha = 1;
		numFrames = 6;
		endAnimByFrame = endAnimByFrameOrig = 5;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("anoaprojectile1");
		frames[1] = Futile.atlasManager.GetElementWithName("anoaprojectile2");
		frames[2] = Futile.atlasManager.GetElementWithName("anoaprojectile3");
		frames[3] = Futile.atlasManager.GetElementWithName("anoaprojectile4");
		frames[4] = Futile.atlasManager.GetElementWithName("anoaprojectile5");
		frames[5] = Futile.atlasManager.GetElementWithName("anoaprojectile6");
		AddChild(sprite);
	}
	/// <summary>
	/// Reached through the largemissileexplodespace key. The budget of 6 over six frames wraps back
	/// to the first picture on the last step.
	/// </summary>
	public void callLargeMissleExplodeSPACE()
	{
		sprite = new FSprite("effect_space_bigExplode1");
		sprite.alpha = 1;
		numFrames = 6;
		endAnimByFrame = endAnimByFrameOrig = 6;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("effect_space_bigExplode1");
		frames[1] = Futile.atlasManager.GetElementWithName("effect_space_bigExplode2");
		frames[2] = Futile.atlasManager.GetElementWithName("effect_space_bigExplode3");
		frames[3] = Futile.atlasManager.GetElementWithName("effect_space_bigExplode4");
		frames[4] = Futile.atlasManager.GetElementWithName("effect_space_bigExplode5");
		frames[5] = Futile.atlasManager.GetElementWithName("effect_space_bigExplode6");
		AddChild(sprite);
	}
	/// <summary>
	/// Not among the SetByString keys; six frames with a budget of 6, so its last step wraps to the
	/// first picture.
	/// </summary>
	public void callthreexshotsSPACE()
	{
		sprite = new FSprite("effect_space_threexshots1");
		sprite.alpha = 1;
		numFrames = 6;
		endAnimByFrame = endAnimByFrameOrig = 6;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("effect_space_threexshots1");
		frames[1] = Futile.atlasManager.GetElementWithName("effect_space_threexshots2");
		frames[2] = Futile.atlasManager.GetElementWithName("effect_space_threexshots3");
		frames[3] = Futile.atlasManager.GetElementWithName("effect_space_threexshots4");
		frames[4] = Futile.atlasManager.GetElementWithName("effect_space_threexshots5");
		frames[5] = Futile.atlasManager.GetElementWithName("effect_space_threexshots6");
		AddChild(sprite);
	}
	/// <summary>
	/// Despite its name, it loads the projectile1 to projectile6 images, with a budget of 5.
	/// </summary>
	public void callthreexshots2SPACE()
	{
		sprite = new FSprite("projectile1");
		sprite.alpha = 1;
		numFrames = 6;
		endAnimByFrame = endAnimByFrameOrig = 5;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("projectile1");
		frames[1] = Futile.atlasManager.GetElementWithName("projectile2");
		frames[2] = Futile.atlasManager.GetElementWithName("projectile3");
		frames[3] = Futile.atlasManager.GetElementWithName("projectile4");
		frames[4] = Futile.atlasManager.GetElementWithName("projectile5");
		frames[5] = Futile.atlasManager.GetElementWithName("projectile6");
		AddChild(sprite);
	}
	
	/// <summary>
	/// Four metalexplode frames with a budget of 4, so the fourth step shows metalexplode1 again
	/// before completion.
	/// </summary>
	public void callmetalxplodeSPACE()
	{
		sprite = new FSprite("metalexplode1");
		sprite.alpha = 1;
		numFrames = 4;
		endAnimByFrame = endAnimByFrameOrig = 4;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("metalexplode1");
		frames[1] = Futile.atlasManager.GetElementWithName("metalexplode2");
		frames[2] = Futile.atlasManager.GetElementWithName("metalexplode3");
		frames[3] = Futile.atlasManager.GetElementWithName("metalexplode4");
		AddChild(sprite);
	}	
	
	/// <summary>
	/// Four spark-explosion frames with a budget of 4, wrapping to the first picture on the last
	/// step.
	/// </summary>
	public void callstaticexplodeSPACE()
	{
		sprite = new FSprite("effect_space_sparkexplosion1");
		sprite.alpha = 1;
		numFrames = 4;
		endAnimByFrame = endAnimByFrameOrig = 4;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("effect_space_sparkexplosion1");
		frames[1] = Futile.atlasManager.GetElementWithName("effect_space_sparkexplosion2");
		frames[2] = Futile.atlasManager.GetElementWithName("effect_space_sparkexplosion3");
		frames[3] = Futile.atlasManager.GetElementWithName("effect_space_sparkexplosion4");
		AddChild(sprite);
	}	
	
	/// <summary>
	/// Five gunmeterreload frames with a budget of 4: one pass, ending on the fifth picture.
	/// </summary>
	public void callreloadGun()
	{
		sprite = new FSprite("gunmeterreload1");
		sprite.alpha = 1;
		numFrames = 5;
		endAnimByFrame = endAnimByFrameOrig = 4;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("gunmeterreload1");
		frames[1] = Futile.atlasManager.GetElementWithName("gunmeterreload2");
		frames[2] = Futile.atlasManager.GetElementWithName("gunmeterreload3");
		frames[3] = Futile.atlasManager.GetElementWithName("gunmeterreload4");
		frames[4] = Futile.atlasManager.GetElementWithName("gunmeterreload5");
		AddChild(sprite);
	}	
	
	/// <summary>
	/// Five hphudheal frames with a budget of 4, the same timing as callreloadGun.
	/// </summary>
	public void callreloadHP()
	{
		sprite = new FSprite("hphudheal1");
		sprite.alpha = 1;
		numFrames = 5;
		endAnimByFrame = endAnimByFrameOrig = 4;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("hphudheal1");
		frames[1] = Futile.atlasManager.GetElementWithName("hphudheal2");
		frames[2] = Futile.atlasManager.GetElementWithName("hphudheal3");
		frames[3] = Futile.atlasManager.GetElementWithName("hphudheal4");
		frames[4] = Futile.atlasManager.GetElementWithName("hphudheal5");
		AddChild(sprite);
	}	
	
	/// <summary>
	/// Five invader-effect frames with a budget of 4: one pass.
	/// </summary>
	public void callinvadereffectSPACE()
	{
		sprite = new FSprite("effect_space_invaderEffect1");
		sprite.alpha = 1;
		numFrames = 5;
		endAnimByFrame = endAnimByFrameOrig = 4;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("effect_space_invaderEffect1");
		frames[1] = Futile.atlasManager.GetElementWithName("effect_space_invaderEffect2");
		frames[2] = Futile.atlasManager.GetElementWithName("effect_space_invaderEffect3");
		frames[3] = Futile.atlasManager.GetElementWithName("effect_space_invaderEffect4");
		frames[4] = Futile.atlasManager.GetElementWithName("effect_space_invaderEffect5");
		AddChild(sprite);
	}	
	
	/// <summary>
	/// Five destroyed frames with a budget of 5, so the fifth step wraps to destroyed1.
	/// </summary>
	public void callDestroyedeffectSPACE()
	{
		sprite = new FSprite("destroyed1");
		sprite.alpha = 1;
		numFrames = 5;
		endAnimByFrame = endAnimByFrameOrig = 5;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("destroyed1");
		frames[1] = Futile.atlasManager.GetElementWithName("destroyed2");
		frames[2] = Futile.atlasManager.GetElementWithName("destroyed3");
		frames[3] = Futile.atlasManager.GetElementWithName("destroyed4");
		frames[4] = Futile.atlasManager.GetElementWithName("destroyed5");
		AddChild(sprite);
	}
	
	/// <summary>
	/// Four launchFX frames with a budget of 4, ending on launchFX1 after the wrap.
	/// </summary>
	public void callLaunchFX()
	{
		sprite = new FSprite("launchFX1");
		sprite.alpha = 1;
		numFrames = 4;
		endAnimByFrame = endAnimByFrameOrig = 4;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("launchFX1");
		frames[1] = Futile.atlasManager.GetElementWithName("launchFX2");
		frames[2] = Futile.atlasManager.GetElementWithName("launchFX3");
		frames[3] = Futile.atlasManager.GetElementWithName("launchFX4");
		AddChild(sprite);
	}	
	
	/// <summary>
	/// Reached through the kurshalaser key; five frames with a budget of 4.
	/// </summary>
	public void callkurshaLaser()
	{
		sprite = new FSprite("kurshalaser1");
		sprite.alpha = 1;
		numFrames = 5;
		endAnimByFrame = endAnimByFrameOrig = 4;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("kurshalaser1");
		frames[1] = Futile.atlasManager.GetElementWithName("kurshalaser2");
		frames[2] = Futile.atlasManager.GetElementWithName("kurshalaser3");
		frames[3] = Futile.atlasManager.GetElementWithName("kurshalaser4");
		frames[4] = Futile.atlasManager.GetElementWithName("kurshalaser5");
		AddChild(sprite);
	}
	
	/// <summary>
	/// Reached through the spacesmalllaser key; it loads laser11 to laser15 in order, with a budget
	/// of 4.
	/// </summary>
	public void calleffectspaceSmallLaser()
	{
		sprite = new FSprite("laser11");
		sprite.alpha = 1;
		numFrames = 5;
		endAnimByFrame = endAnimByFrameOrig = 4;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("laser11");
		frames[1] = Futile.atlasManager.GetElementWithName("laser12");
		frames[2] = Futile.atlasManager.GetElementWithName("laser13");
		frames[3] = Futile.atlasManager.GetElementWithName("laser14");
		frames[4] = Futile.atlasManager.GetElementWithName("laser15");
		AddChild(sprite);
	}
	/// <summary>
	/// Reached through the empexplode key. Four staticexplode frames with a budget of 4 wrap to the
	/// first picture on the final step.
	/// </summary>
	public void calleffectEMPExplode()
	{
		sprite = new FSprite("staticexplode1");
		sprite.alpha = 1;
		numFrames = 4;
		endAnimByFrame = endAnimByFrameOrig = 4;
		frames = new FAtlasElement[numFrames];
		frames[0] = Futile.atlasManager.GetElementWithName("staticexplode1");
		frames[1] = Futile.atlasManager.GetElementWithName("staticexplode2");
		frames[2] = Futile.atlasManager.GetElementWithName("staticexplode3");
		frames[3] = Futile.atlasManager.GetElementWithName("staticexplode4");
		AddChild(sprite);
	}
	
}
