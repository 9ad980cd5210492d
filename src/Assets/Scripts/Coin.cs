//a coin dropped on a planet; picking it up adds its value to the money
public class Coin:DroppableItem
	{
		public int value;
		private string coinSprite;
		private int frame = 1;
		private int frameTimer;
		
		public Coin()
		{
			this.SetAsCopper();
			this.name = "coin";
			this.setExplodeVector();
		}
		
		public void SetAsCopper()
		{
			this.SetCoin("ccoin", "coin_copper", 1);
		}
		
		public void SetAsSilver()
		{
			this.SetCoin("scoin", "coin_silver", 5);
		}
		
		public void SetAsGold()
		{
			this.SetCoin("gcoin", "coin_gold", 10);
		}
		
		private void SetCoin(string save, string sprite, int amount)
		{
			this.saveString = save;
			this.coinSprite = sprite;
			this.value = amount;
			this.frame = 1;
			this.setSprite(sprite + this.frame);
		}
		
		//spins through the four frames of the coin
		public void animate()
		{
			this.frameTimer++;
			if(this.frameTimer >= 6)
			{
				this.frameTimer = 0;
				this.frame = this.frame % 4 + 1;
				this.setElement(this.coinSprite + this.frame);
			}
		}
	}
