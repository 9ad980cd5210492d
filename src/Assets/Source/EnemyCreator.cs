/*
 * Turns an enemy key string into a new enemy instance. MasterItemGenerator.GenerateEnemyFromString
 * is asked first, and a non-null result from it wins. Otherwise the exact, case-sensitive key is
 * matched against a fixed list. Keys up to "walrus" assign en and fall through the remaining
 * checks, while keys from "spitlizard" onward return at once. An unknown key returns the
 * generator's null.
 */
using UnityEngine;

public class EnemyCreator : FNode
{
    public EnemyCreator()
    {
    
    }

	/// <summary>
	/// Keys need not match class names: "qb" makes an AntQueen, "final" a General and
	/// "boss-goatskull" a SkullHelmetBoss.
	/// </summary>
	public static Enemy createEnemyByString(string str){
		Enemy en = MasterItemGenerator.GenerateEnemyFromString (str);
		if (en != null) {
			return en;
		}
		if (str == "spikeybot") {
			en = new Spikeybot(); 
		}
		if (str == "simplebot") {
			en = new SimpleBot(); 
		}
        if (str == "shootbot") {
            en = new ShootBot(); 
        }
        if (str == "rabiddog") {
            en = new RabidDog(); 
        }
        if (str == "boar") {
            en = new Boar(); 
        }
        if (str == "ram") {
            en = new Ram(); }

        if (str == "bat") {
            en = new Bat(); 
        }
        
        if (str == "boss-goatskull") {
            en = new SkullHelmetBoss();
        }
        if (str == "smallspider") {
            en = new SmallSpider();
        }
        if (str == "bigsnake") {
            en = new bigSnake();
        }
        if (str == "roller") {
            en = new rollerBot();
        }
        if (str == "snowgoat") {
            en = new SnowGoat();
        }
        if (str == "wisp") {
            en = new Wisp();
        }
		if (str == "rockmonster") {
			en = new RockMonster();
		}
		if (str == "frogdog") {
			en = new FrogDog();
		}
		if(str == "flatbug"){
			en = new FlatBug();
		}
		if(str == "blobert"){
			en = new Blobert();
		}
		// "bloblet" is also the key that Blobert lists in its splits.
		if(str == "bloblet"){
			en = new Bloblet();
		}
		if(str == "walrus"){
			en = new Walrus();
		}
		if (str == "spitlizard") {
			return new SpitLizard();
		}
		if(str=="bigdino"){
			return new BigDino();
		}
		if(str=="giantdino"){
			return new GiantDino();
		}
if(str=="ratter"){
			return new Ratter();
		}
if(str=="tremor"){
			return new Tremor();
		}
if(str=="qb"){
			return new AntQueen();
		}
        if (str == "scorpion") {
            return new Skorpion();
        }
        if (str == "vulture") {
            return new Vulture();
        }
        if (str == "stealthcat") {
            return new StealthCat();
        }

        if (str == "bish") {
            return new Bish();
        }
        if (str == "manta") {
            return new Manta();
        }
        if (str == "bigmech") {
            return new BigMech();
        }
        if (str == "abductor") {
            return new Abductor();
        }

	
		if (str == "final") {
			return new General();
		}
        if (str == "crazyfinal") {
            return new CrazyGeneral();
        }
		// Reached only by the earlier keys that assign en without returning, or when no key
		// matches.
		return en;
	}

}
