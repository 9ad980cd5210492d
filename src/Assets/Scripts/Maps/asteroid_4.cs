using UnityEngine;

/// <summary>
/// Small barren moon asteroid map with a starfield background, two scrolling star parallax layers,
/// and a spacesuit armor set among its ammo and healthpack loot.
/// </summary>
public class asteroid_4 : PlanetMap
{
    public asteroid_4()
        : base()
    {
        this.backgroundstring = "title_stars1";
        mapToGenerate = "asteroid_4.tmx";
        musicString = "planet_soundscape1";
        this.level = "asteroid_4";
        this.planetString = "planet_barren_smallmoon";
        this.stationString = "";
        setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        setAtlasesToUse("Atlases/", "tileset_exteris");
        setAtlasesToUse("Atlases/", "images_planetItems");
        setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        setAtlasesToUse("Backgrounds/", "humanparallax");
        setAtlasesToUse("Atlases/", "images_stationsitems");
        ParallaxNode p = new ParallaxNode("title_stars2", false, true, true, .05f, .9f, false, 0);
        this.parallaxLayers.addNodeToManager(p);
        // The two star layers share every setting except the last argument, 0 and 960; p then gets
        // followIndex 1 and p2 gets 0, the reverse of the order they are added in.
        ParallaxNode p2 = new ParallaxNode("title_stars3", false, true, true, .05f, .9f, false, 960);
        this.parallaxLayers.addNodeToManager(p2);
        p.followIndex = 1;
        p2.followIndex = 0;
        saveString = "asteroidFour";
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("drop_spacesuit_head");
        lootList.Add("drop_spacesuit_chest");
        lootList.Add("drop_spacesuit_legs");
    }
}
