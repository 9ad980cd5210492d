/*
 * Projectile that moves horizontally with a slow vertical drift, can leave smoke puffs and can
 * carry its own copy of a status condition. The constructor adds a faint, enlarged copy of the
 * sprite behind the main one. Callers set the direction flags, speed, range and yPath, then call
 * moveBullet each frame, and bulletRect gives the hit box. Position builds up in movement and is
 * copied to x and y, so movement must hold the launch point before the first move.
 */
using UnityEngine;

public class Bullet:CRobject
	{
		
		

		public bool shotLeft = false;
		public bool shotRight = false;
		public bool smokes = false;
		public FSprite secondSprite;
		public float endAt;
		public float range;
		public StatusCondition condition;
		public bool hasCondition;
		public float yPath;
		public bool generatesExplosion;
		public bool done;
	
		public Vector2 movement = new Vector2(0,0);
		public float speed = 12f;
		public float smokeCooldown = 0.5f;
		
		public Bullet(string str)
		{
			// con picks a random variant: Range(0,5) yields 0 to 4, which maps to con1 through
			// con5.
			if (str == "con")
			{
				int num = 1;
				int rand = UnityEngine.Random.Range(0,5);
				if(rand <= 0)
				{
					num=1;
				}
				else if(rand == 1)
				{
					num = 2;
				}
				else if(rand == 2)
				{
					num = 3;
				}
				else if(rand == 3)
				{
					num = 4;
				}
				else if(rand >= 4)
				{
					num = 5;
				}
				str = str+num;
			}
			this.setSprite(str);
			this.secondSprite = new FSprite(str);
			this.secondSprite.scale = 1.2f;
			this.AddChild(this.secondSprite);
			this.secondSprite.MoveToBack();
			this.secondSprite.alpha = 0.1f;
		}

		public void setCondition(StatusCondition c)
		{
			this.hasCondition = true;
			// Each listed field goes into a new StatusCondition, so the bullet keeps its own
			// instance rather than c.
			var copy = new StatusCondition();
			copy.cooldown = c.cooldown;
			copy.halfSpeed = c.halfSpeed;
			copy.cantMove = c.cantMove;
			copy.isPoison = c.isPoison;
			copy.amount = c.amount;
			copy.iconString = c.iconString;
			copy.effect = c.effect;
			copy.slowsAttack = c.slowsAttack;
			copy.effectSound = c.effectSound;
			copy.effectSprite = c.effectSprite;
			copy.posIsMid = c.posIsMid;
			copy.posIsBottom = c.posIsBottom;
			copy.name = c.name;
			copy.conditionCooldown = c.conditionCooldown;
			copy.conditionCooldownOG = c.conditionCooldownOG;
			
			this.condition = copy;
			
		}
		
		public void moveBullet()
		{
			if(shotLeft)
			{
				this.movement.x = this.movement.x - speed*SettingsManager.modspeed*UnityEngine.Time.deltaTime;
				if(this.scaleX!=1f)
				{
					this.scaleX = 1f;
				}
			}
			if(shotRight)
			{
				this.movement.x = this.movement.x + speed*SettingsManager.modspeed*UnityEngine.Time.deltaTime;
				if(this.scaleX!=-1f)
				{
					this.scaleX = -1f;
				}
			}
			
				
			// Drift per step is yPath divided by range/16: yPath 8 with range 128 adds 1 for each
			// unit of modspeed times deltaTime.
			this.movement.y = this.movement.y+((this.yPath/(this.range/16))*SettingsManager.modspeed*UnityEngine.Time.deltaTime);
			
			this.x=this.movement.x;
			this.y=this.movement.y;
			if(smokes && this.container != null)
			{
				// From its reset value of 0.5, the timer needs 5 units of modspeed times deltaTime
				// before each puff.
				smokeCooldown -= 0.1f*SettingsManager.modspeed*UnityEngine.Time.deltaTime;
				if(smokeCooldown <= 0f)
				{
					this.smokeCooldown = 0.5f;
					Vector2 pos=this.GetPosition();
					if(shotLeft)
					{
						pos.x=pos.x+1;
					}
					else
					{
						pos.x-=1;
					}
					SpecialFX.generateSmokePuff(GetPosition(),pos,1.5f,this.container,0f,0f);
				}
			}
			
		}
		
		public Rect bulletRect()
		{
			float useX = this.x;
			float useY = this.y;
			float useW = this.width-2f;
			float useH = this.height-2f;
			if(useW <= 2f)
			{
				useW = 2f;
			}
			if(useH <= 2f)
			{
				useH = 2f;
			}
			return new Rect(useX,useY,useW,useH);
		}
	}
