/*
 * Sets up the heavy horned lizard. Stats and flags come first, then a single sprite with stand,
 * shoot and six run frames, then a SmallBite that is strengthened through getGun once swapGun has
 * installed it.
 */
using UnityEngine;

public class BigDino : Enemy
{
    public BigDino () {
		this.usesBlood=true;
        looksAround = true;
        debrisAmount = 10;
        spriteIsTall = true;
        canMove = true;
        canChase = true;
		canShoot = true;
        quality = 10;
        isSingleSprite = true;
		health = 10;
		// hpOriginal copies the starting health, so it must follow the health assignment.
		hpOriginal = health;
        runSpeed = .9f;
        ignoreKnockback = true;

        attackStandCooldown = 2f;
        attackStandCooldownOG = 2f;


        setSprite("enemy_bigdino_stand");
        setIsVisible(false);


        singleSprite = new CrewSpriteSegment();
		singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_bigdino_stand");
		singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_bigdino_standshoot");
		singleSprite.setSprite("enemy_bigdino_stand");
        singleSprite.standing();
        this.AddChild(singleSprite);
        singleSprite.run = new FAtlasElement[6];
        for (int i = 0; i < 6; i++)
        {
			int z = i + 1;
            singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_bigdino_run" + z);
        }
        spriteIsGiant = true;
        wanders = true;
        healthbar.y = height / 2 + 1 + healthbar.height / 2;

        this.swapGun(new SmallBite());
        // getGun returns the new SmallBite just passed to swapGun, so these tweaks change only
        // this enemy's bite.
        this.getGun().power = 2;
        this.getGun().knockBackAmount = 5;

		detailString = "There are very few animals beyond the careful watch of the Anoa. The Horned Lizard obeys no one."; 
        Awareness = 128;

        // Half the sprite's width and height, read only after the frames have been loaded.
        adjX = singleSprite.width / 2;
        adjY = singleSprite.height / 2;

    }
}
