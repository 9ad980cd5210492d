/*
 * Base for items that burst out, bounce and wait to be picked up. A subclass sets its sprite and
 * names, then calls setExplodeVector to roll a random launch vector or CancelExplode to skip it.
 * Repeated explode calls spend the vector, and finishedExplode becomes true once both axes are
 * done.
 */
using System;

public class DroppableItem:CRactor
	{
		protected string itemToGenerate;
		protected UnityEngine.Vector2 explodeVector;
		public string saveString;
		private bool finishedXExplode;
		private bool finishedYExplode;
		public bool snagged;
		public bool isUnique;
		public bool givesQuestItem;
	    public int questItem = 99;
		public bool canBePickedUp;
		public bool adjustPLanetLevel;
		public int level;
		public string name;
		public bool isStarmap;
		public bool initalAreaCheck;
		public bool isKey;
		public bool justData;
		public string str;
		public UnityEngine.Vector2 oPos;
		public float bounceAmount;
		public bool isObjective;
	
		
		 
		
		 
		public DroppableItem()
		{
		}
		
		
		
		public void SetupFromItem(CRInventoryItem item)
		{
			this.setSprite(item.getSpriteString());
			this.scale = .5f;
			this.width/=2f;
			this.height/=2f;
			this.name=item.itemName;
			this.itemToGenerate = item.saveName;
			this.setExplodeVector();
			this.saveString="*"+item.saveName;
			this.setupOutline();
			this.setOutlineColor(UnityEngine.Color.yellow);	
		}
		
		public void setXvecTo(float i)
		{
			this.explodeVector.x = i;
		}
		
		public void setYvecTo(float i)
		{
			this.explodeVector.y = i;
			
			
		}
		
		
		
		
		
		public bool finishedExplode()
		{
			if(this.finishedYExplode && this.finishedXExplode)
			{
				return true;
			}
			return false;
		}
		
		public void explode()
		{
			this.checkForHOverHIghlight();
			// initalAreaCheck is set only at the end of explode, so the first call applies no
			// horizontal drift.
			if(this.finishedXExplode==false && this.initalAreaCheck)
			{
				this.xspeed = 3f;
				this.desiredPosition.x+=this.explodeVector.x/10f;
			}
			if(this.explodeVector.x > 0f)
			{
				// The remaining x shrinks by a tenth per call, or a fifth on the ground: 50
				// becomes 45, then 40.5, and so on until it is at most 1.
				int val = 10;
				if(this.onGround)
				{
					val = 5;
				}
				this.explodeVector.x-=this.explodeVector.x/val;
				if(this.explodeVector.x <= 1f)
				{
					this.finishedXExplode = true;
				}
			}
			else if(this.explodeVector.x < 0f)
			{
				this.explodeVector.x-=this.explodeVector.x/10f;
				if(this.explodeVector.x >= -1f)
				{
					this.finishedXExplode = true;
					this.xspeed = 0f;
				}
			}
			
			
			if(this.explodeVector.y > 0f)
			{
				if(this.onCeiling==true)
				{
					this.explodeVector.y = 0f;
					if(this.explodeVector.x!=0f)
					{
						this.explodeVector.x = this.explodeVector.x/2f;
					}
					return;
				}
				// The kick adds at most 10 to yspeed per call. setExplodeVector yields 2 to 4, so
				// one call spends it.
				float expled = this.explodeVector.y;
				if(expled > 10f)
				{
					expled = 10f;
				}
				this.yspeed+=expled;
				this.finishedYExplode = true;
				this.explodeVector.y -=expled;
			}
			else if(this.onGround==true && this.bounceAmount >= 1f)
			{
				this.yspeed = 0f;
				// Each landing relaunches at two thirds of bounceAmount: 3 gives yspeed 2 and
				// leaves 1.8, then 1.2 leaves 1.08, then 0.72 leaves 0.648, which is below 1 and
				// ends the bounces.
				float bounce = (this.bounceAmount/3)*2;
				if(bounce > 10f)
				{
					this.yspeed+=10f;
					this.bounceAmount-=6f;
				}
				else
				{
					this.yspeed+=bounce;
					this.bounceAmount-=(bounce/10)*6;
				}
				this.onGround = false;
			}
			this.initalAreaCheck = true;
	
		}
		
		public void CancelExplode()
		{
			this.onGround = true;
			this.explodeVector = UnityEngine.Vector2.zero;
			this.finishedXExplode = true;
			this.finishedYExplode = true;
		}
		
		protected void setExplodeVector()
		{
			
			int oppyY = 40+UnityEngine.Random.Range(1,25);
			// Integer division: an oppyY of 41 to 64 gives a ppY of 2, 3 or 4, for example 50 / 16
			// = 3.
			float ppY = oppyY / 16;
			float ppX = 10 + UnityEngine.Random.Range(1,80);
			if(UnityEngine.Random.Range(0,100)>50)
			{
				ppX*=-1;
			}
			
			this.explodeVector = new UnityEngine.Vector2(ppX,ppY);
			this.bounceAmount = this.explodeVector.y;
			
		}
		
		public string getItemToGenerate()
		{
			return this.itemToGenerate;
		}
		
	}
