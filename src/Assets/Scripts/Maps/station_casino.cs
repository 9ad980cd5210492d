/*
 * Sets up the casino level in its constructor. It uses a fixed map, music, moon and starport art,
 * and the atlas list, adds two star parallax layers and fills a 12-entry loot list. It sets noSave
 * but leaves usesFoW as PlanetMap sets it.
 */
using UnityEngine;

public class station_casino : PlanetMap
{
    public station_casino()
        : base()
    {
        this.backgroundstring = "title_stars1";
        mapToGenerate = "casino.tmx";
        musicString = "planet_tradeco";
        this.level = "casino";
        this.planetString = "planet_barren_smallmoon";
        this.stationString = "starport7";
        setAtlasesToUse("Atlases/", "tileset_warehouse");
        setAtlasesToUse("Atlases/", "titlegfx");
        setAtlasesToUse("Atlases/", "images_planetItems");
        setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        setAtlasesToUse("Backgrounds/", "humanparallax");
        setAtlasesToUse("Atlases/", "images_stationsitems");
        // The two star layers differ only in image name and the last argument, 0 versus 960.
        ParallaxNode p = new ParallaxNode("title_stars2", false, true, true, .05f, .9f, false, 0);
        this.parallaxLayers.addNodeToManager(p);
        ParallaxNode p2 = new ParallaxNode("title_stars3", false, true, true, .05f, .9f, false, 960);
        this.parallaxLayers.addNodeToManager(p2);
        // p was added first and gets followIndex 1; p2 was added second and gets 0.
        p.followIndex = 1;
        p2.followIndex = 0;
        noSave = true;
        saveString = "station_casino";
        // Only ammo and healthpack, six of each. There are no armor drops, unlike the other
        // station maps.
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
    }
}
