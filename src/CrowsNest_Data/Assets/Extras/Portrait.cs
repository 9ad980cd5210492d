/*
 * An animated portrait sprite. setupAnimations shows a standing sprite and fetches six idle and
 * four random frames from the atlas by numbered name. Each call to animate steps whichever
 * sequence is active, advancing a frame once a counter, grown by SettingsManager.modspeed times
 * deltaTime, reaches 6. When idle sits on its last frame, a roll passing 2 in 100 switches to the
 * random sequence, which then hands control back to idle.
 */
using UnityEngine;

public class Portrait : CRobject
{
	protected FAtlasElement[] idleAnim;
	
	protected FAtlasElement[] randomAnim;
	protected float frameCount;
	protected int idleFrames = 6;
	protected int randomFrames = 4;
	protected int frameIndex;
	public bool randomGo = false;
	
	public void setupAnimations(string sprite){
		setSprite(sprite + "_stand");
		idleAnim = new FAtlasElement[6];
		randomAnim = new FAtlasElement[4];
		for(int i =0; i < 6; i ++){
			idleAnim[i] = Futile.atlasManager.GetElementWithName(sprite + "_idle"+(i+1));
		}
		for(int i =0; i < 4; i ++ ){
			randomAnim[i] = Futile.atlasManager.GetElementWithName(sprite +"_random" +(i+1));
		}
	}
	/// <summary>
	/// Loads only six idle frames. randomAnim stays null unless set earlier, so idle never switches
	/// to the random sequence.
	/// </summary>
	public void setupSingleAnimation(string sprite){
		setSprite(sprite+"1");
		idleAnim = new FAtlasElement[6];
		for(int i =0; i < 6; i ++){
			idleAnim[i] = Futile.atlasManager.GetElementWithName(sprite+(i+1));
		}
	}
	
	
	
	
	public void animate(){
		if(!randomGo)
			this.idle();
		else
			random();
	}
	private void random(){
		if(this.frameIndex > 3) {frameIndex = 0;}
		if (this.frameCount >= 6.00)
		{
			// Starting from index 0, successive ticks show indices 1, 2 and 3. The tick after that
			// resets and returns to idle.
			if(this.frameIndex >= 3)
			{
				this.frameIndex = 0;
				frameCount = 0;
				randomGo = false;
				return;
			}
			this.frameIndex = (this.frameIndex +1) %this.randomFrames;
			this.setElement(this.randomAnim[this.frameIndex]);
			this.frameCount = 0;
		}
		this.frameCount += SettingsManager.modspeed * UnityEngine.Time.deltaTime;
	}
	public void idle(){
		
		if (this.frameCount >= 6.00)
		{
			// Index 5 is the last idle frame. Range(0,100) gives 0 to 99, so the roll passes only
			// on 98 or 99.
			if(this.frameIndex >= 5 && UnityEngine.Random.Range(0,100) > 97 && this.randomAnim != null)
			{
				this.randomGo = true;
				this.frameIndex = 0;
				this.frameCount = 0;
				
				return;
			}
			this.frameIndex = (this.frameIndex +1) %this.idleFrames;
			this.setElement(this.idleAnim[this.frameIndex]);
			this.frameCount = 0;
		}
		this.frameCount += SettingsManager.modspeed * UnityEngine.Time.deltaTime;
	}
}
